/*
 * Plain data holders that describe bag types. Each bag definition holds its layers (a material and
 * a box sprite name for each), the names of its open and closed frames, a passenger type, item id
 * tables, inner bounds and a rotation limit. The constructors store every array as passed, with no
 * copy or validation. The sprite fields m_hBox, m_ahOpen and m_ahClosed are not set by any
 * constructor and start as null.
 */
using UnityEngine;

public class sBagDefLayer
{
    public eBaggageMaterial m_Material;
    public string m_BoxName;
    public Sprite m_hBox;

    public sBagDefLayer( eBaggageMaterial eMaterial, string boxName )
    {
        m_Material = eMaterial;
        m_BoxName = boxName;
    }
}

public class sBagDef
{
    public int m_nLayers;
    public string m_BoxNamePrefix;
    public string m_OpenFrameName;
    public string m_ClosedFrameName;
    public ePassengerType m_ePassengerType;
    public sBagDefLayer[] m_aLayers;
    public int[] m_anLegalItems;
    public int[][] m_aLegalItems;
    public int[] m_anIllegalItems;
    public int[][] m_aIllegalItems;
    public int[] m_anRareItems;
    public int[][] m_aRareItems;
    /// <summary>
    /// These are rectangular count tables paired with three-level jagged id lists. Their sizes are
    /// not checked against each other here.
    /// </summary>
    public int[,] m_anAirportSpecialLegalItems;
    public int[][][] m_aaAirportSpecialLegalItems;
    public int[,] m_anAirportSpecialIllegalItems;
    public int[][][] m_aaAirportSpecialIllegalItems;
    public int m_InnerLeft;
    public int m_InnerTop;
    public int m_InnerRight;
    public int m_InnerBottom;
    public int m_LimitRotation;
    public Sprite[] m_ahOpen;
    public Sprite[] m_ahClosed;


    /// <summary>
    /// Stores each argument unchanged in its field. The caller must keep nLayers consistent with
    /// aLayers, because nothing here compares them.
    /// </summary>
    public sBagDef( int nLayers, string BoxNamePrefix, string OpenFrameName, string ClosedFrameName, ePassengerType ePassengerType, sBagDefLayer[] aLayers, int[] anLegalItems, int[][] aLegalItems, int[] anIllegalItems, int[][] aIllegalItems, int[] anRareItems, int[][] aRareItems, int[,] anAirportSpecialLegalItems, int[][][] aaAirportSpecialLegalItems, int[,] anAirportSpecialIllegalItems, int[][][] aaAirportSpecialIllegalItems, int InnerLeft, int InnerTop, int InnerRight, int InnerBottom, int LimitRotation )
    {
        m_nLayers = nLayers;
        m_BoxNamePrefix = BoxNamePrefix;
        m_OpenFrameName = OpenFrameName;
        m_ClosedFrameName = ClosedFrameName;
        m_ePassengerType = ePassengerType;
        m_aLayers = aLayers;
        m_anLegalItems = anLegalItems;
        m_aLegalItems = aLegalItems;
        m_anIllegalItems = anIllegalItems;
        m_aIllegalItems = aIllegalItems;
        m_anRareItems = anRareItems;
        m_aRareItems = aRareItems;
        m_anAirportSpecialLegalItems = anAirportSpecialLegalItems;
        m_aaAirportSpecialLegalItems = aaAirportSpecialLegalItems;
        m_anAirportSpecialIllegalItems = anAirportSpecialIllegalItems;
        m_aaAirportSpecialIllegalItems = aaAirportSpecialIllegalItems;
        m_InnerLeft = InnerLeft;
        m_InnerTop = InnerTop;
        m_InnerRight = InnerRight;
        m_InnerBottom = InnerBottom;
        m_LimitRotation = LimitRotation;
    }
}
