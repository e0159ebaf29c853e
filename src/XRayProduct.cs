/// <summary>
/// One bucks pack offered in the store: the bucks it gives, its button text, its store product id
/// and the analytics button id reported when it is bought.
/// </summary>
public class XRayProduct
{
    public int m_Bucks;
    public string m_szDescription;
    public string m_szId;
    public int m_AnalyticsId;

    public XRayProduct(int bucks, string description, string storeId, int analyticsId)
    {
        m_Bucks = bucks;
        m_szDescription = description;
        m_szId = storeId;
        m_AnalyticsId = analyticsId;
    }
}
