/*
 * Wraps one menu element as a plate GameObject with a child sprite image, plus an AngleRect used
 * for hit tests. A MenuPage calls OnInit once with layout data, then forwards touch, tick and
 * render calls. The base class only reacts to touch end, reporting the item id to its page when
 * the release lands inside the rect. Subclasses override the empty virtual hooks to add behaviour.
 */
using UnityEngine;

/******************************************************/

public class MenuItem
{
    /// <summary>
    /// Back-reference set by MenuPage.AddMenuItem; while it is null, OnTouchEnd reports nothing.
    /// </summary>
    public MenuPage                     m_Page;

    protected int                       m_id;
    protected Color                     m_color;
    protected bool                      m_bDropShadow;
    protected bool                      m_bRender;
    /// <summary>
    /// Defaults to false, so a MenuPage captures this item only on a touch begin, not when a moving
    /// touch slides onto it.
    /// </summary>
    protected bool                      m_bSelectalbleByMove;
    /// <summary>
    /// Zero means no analytics event is sent on release.
    /// </summary>
    protected int                       m_AnalyticsButtonId;

    protected Sprite                    m_hGfx;
    protected GameObject                m_Plate;
    protected GameObject                m_Image;

    /// <summary>
    /// Hit-test rectangle, kept in step with m_vecPos by OnInit, OnPageEnter and SetPosition.
    /// </summary>
    protected AngleRect                 m_rect = new AngleRect();
    protected Vector2                   m_vecPos = new Vector2();

    public MenuItem()
    {
        m_Page = null;
        m_id = 0;
        m_color = new Color(1f, 1f, 1f, 1f);
        m_bDropShadow = false;
        m_bRender = true;
        m_bSelectalbleByMove = false;
    }

    public virtual bool isInteractive()
    {
        return true;
    }
    
    public bool isSelectableByMove()
    {
        return m_bSelectalbleByMove;
    }

    /// <summary>
    /// Builds the plate and image, then sizes the rect. A width or height of 0 in UserData means
    /// use the sprite's own size at scale 1; otherwise the image is scaled to fit. Example: a
    /// 64-pixel-wide sprite with width 128 gives an x scale of 128/64 = 2 and a 128-wide rect.
    /// </summary>
    public virtual bool OnInit(MenuItemBaseData UserData)
    {
        m_Plate = new GameObject("MenuItem");
        Vector3 vPos = m_Plate.transform.localPosition;
        vPos.x = UserData.x;
        vPos.y = UserData.y;
        m_Plate.transform.localPosition = vPos; 

        m_hGfx = UserData.hBox;
        
        m_Image = new GameObject("Image");
        m_Image.AddComponent<SpriteRenderer>();
        m_Image.GetComponent<SpriteRenderer>().sprite = UserData.hBox;
        m_Image.GetComponent<SpriteRenderer>().flipY = true;
        m_Image.GetComponent<SpriteRenderer>().sortingOrder = UserData.sortOrder;
        // Passing false keeps the image at the plate's origin, so moving the plate moves the
        // image.
        m_Image.transform.SetParent(m_Plate.transform, false);

        m_vecPos.x = UserData.x;
        m_vecPos.y = UserData.y;
        m_id = UserData.itemId;
        m_AnalyticsButtonId = UserData.m_AnalyticsButtonId;

        int width   = (UserData.width == 0) ? (int)(UserData.hBox.rect.width) : UserData.width;
        int height  = (UserData.height == 0) ? (int)(UserData.hBox.rect.height) : UserData.height;

        // The rect is built at (x,y) here and then placed at the target position below, with zero
        // angle.
        SetRect(UserData.x, UserData.y, width, height);
        vPos = m_Image.transform.localScale;

        vPos.x = ( UserData.width == 0 || UserData.hBox == null ) ? 1f : ( width / UserData.hBox.rect.width );
        vPos.y = ( UserData.height == 0 || UserData.hBox == null ) ? 1f : ( height / UserData.hBox.rect.height );

        m_Image.transform.localScale = vPos;

        GetRect().SetAngle(0);
        GetRect().SetPos(GetTargetPos());

        m_bDropShadow = UserData.bDropShadow;
        
        SetColorARGB(UserData.color);

        return true;
    }

    /// <summary>
    /// Called by MenuPage.OnPageEnter for rendered items; puts the rect back at the stored position
    /// with no rotation.
    /// </summary>
    public virtual bool OnPageEnter()
    {
        GetRect().SetAngle(0);
        GetRect().SetPos(GetTargetPos());
        return true;
    }

    public virtual void OnTick(float rTimeStep)
    {
        // Nothing
    }

    public virtual void OnRender()
    {
        // Nothing
    }

    public virtual void Reset()
    {
        // Nothing 
    }

    public virtual void OnTouchBegin(int x, int y)
    {
        // Nothing
    }

    public virtual void OnTouchMove(int x, int y)
    {
        // Nothing
    }

    /// <summary>
    /// Calls the page's OnTouchEnd with this item's id only when the release point is inside the
    /// rect and the item belongs to a page. MenuPage sends (-100,-100) when a held touch leaves the
    /// item, which is reported only if the rect contains that point.
    /// </summary>
    public virtual void OnTouchEnd(int x, int y)
    {
        if (m_Page != null && GetRect().isPointInside(x,y))
        {
            if (m_AnalyticsButtonId != 0)
            {
                Analytics.getInstance().buttonPress(m_AnalyticsButtonId);
            }
            m_Page.OnTouchEnd(m_id);        
        }
    }

    public virtual bool isPointInside(int x, int y)
    {
        return GetRect().isPointInside(x,y);
    }

    public Vector2 GetTargetPos()
    {
        return m_vecPos;
    }

    public float GetTargetAngle()
    {
        return 0; 
    }
    
    public Sprite GetImage()
    {
        return m_Image.GetComponent<SpriteRenderer>().sprite;
    }

    public void SetImage( Sprite hImg )
    { 
        m_Image.GetComponent<SpriteRenderer>().sprite = hImg;
    }

    public MenuPage GetPage()
    {   
        return m_Page;
    }

    public GameObject GetPlate()
    {
        return m_Plate;
    }

    public int GetID()
    {
        return m_id;
    }

    public AngleRect GetRect()
    {
        return m_rect;
    }

    /// <summary>
    /// Updates the stored position, the hit rect and the plate; the image follows because it is a
    /// child of the plate.
    /// </summary>
    public virtual void SetPosition( int x, int y )
    {
        m_vecPos.x = x;
        m_vecPos.y = y;

        GetRect().SetPos( m_vecPos );
        Vector3 vPos = m_Plate.transform.localPosition;
        vPos.x = x;
        vPos.y = y;
        m_Plate.transform.localPosition = vPos;
    }

    public void SetRect(int x, int y,int w, int h, float fAngle = 0)
    {  
        m_rect.SetRect(new Rect(x,y,w,h), fAngle);
    }

    public void SetColorARGB( Color color )
    {
        m_color = color;
        m_Image.GetComponent<SpriteRenderer>().color = color; 
    }

    public void SetRender( bool bRender )
    {
        m_bRender = bRender;
    }

    public bool doRender()
    {
        return m_bRender;
    }

    /// <summary>
    /// Doubles the rect's y extent and truncates the result to int.
    /// </summary>
    public int GetHeight()
    {
        return (int)(GetRect().GetExt().y * 2);
    }

    /// <summary>
    /// Replaces both the id reported to the page and the analytics id.
    /// </summary>
    public void SetId( int id, int analyticsId )
    {
        m_id = id;
        m_AnalyticsButtonId = analyticsId;
    }

    public virtual void SetDisabled( bool bDisabled )
    {

    }
}
