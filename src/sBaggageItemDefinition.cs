/*
 * Plain data record for one baggage item definition, holding its materials, difficulty, box names,
 * name, id, log type, layer count and box sprites.
 */
using UnityEngine;

public class sBaggageItemDefinition
{
    public eBaggageMaterial[] m_aMaterials;

    public eBagItemDifficulty m_Difficulty;

    public string[] m_apszBoxNames;

    public string m_pszName;

    public int m_Id;
    public eLogEntryType m_Type;

    public int m_nLayers;

    public Sprite[] m_ahBoxes;


    /// <summary>
    /// Stores the arrays by reference, not copies; m_Id, m_Type, m_nLayers and m_ahBoxes keep their
    /// default values unless assigned directly.
    /// </summary>
    public sBaggageItemDefinition(eBaggageMaterial[] aMaterials, eBagItemDifficulty Difficulty,
                                  string[] apszBoxNames, string pszName)
    {
        m_aMaterials = aMaterials;
        m_Difficulty = Difficulty;
        m_apszBoxNames = apszBoxNames;
        m_pszName = pszName;
    }
}
