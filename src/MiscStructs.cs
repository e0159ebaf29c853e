using UnityEngine;

/// <summary>
/// One possible move out of a grid slot.
/// </summary>
public struct sPassengerGridState
{
    public ePassengerGridSlots slotId;
    public ePassengerAnims animId;
    public float speedX;
    public float speedY;

    public sPassengerGridState(ePassengerGridSlots id, ePassengerAnims anim, float spdx, float spdy)
    {
        slotId = id;
        animId = anim;
        speedX = spdx;
        speedY = spdy;
    }
}

public struct sPassengerGridSlot
{
    public bool fastTrackSlot;
    public int x;
    public int y;
    public int iOrder;

    /// <summary>
    /// Outgoing moves from this slot; each entry names a target slot, the animation to play and the
    /// x/y speed to use on the way there.
    /// </summary>
    public sPassengerGridState[] nextSlot;

    public sPassengerGridSlot(bool bFast, int x, int y, int iOrder, sPassengerGridState[] aNext)
    {
        fastTrackSlot = bFast;
        this.x = x;
        this.y = y;
        this.iOrder = iOrder;
        nextSlot = aNext;
    }
}


public class sPassengerDefinition
{
    public string m_BoxBaseName;
    public string[] m_aFrameNames;

    public ePassengerDifficulty m_Difficulty;
    public eBaggageType m_BagType;
    public ePassengerType m_Type;

    /// <summary>
    /// Min/max item counts are set as given; nothing here checks that min does not exceed max.
    /// </summary>
    public int m_MinLegalItems;
    public int m_MaxLegalItems;
    public int m_MinIllegalItems;
    public int m_MaxIllegalItems;
    public float m_IllegalItemProbability;

    public eSounds m_BaseSoundFxId;
    public bool m_bIsSim;

    /// <summary>
    /// Sprites start unset; the constructor stores only frame names.
    /// </summary>
    public Sprite[] m_aFrames;

    public sPassengerDefinition(string boxname, string[] aFrameNames, ePassengerDifficulty eDiff, eBaggageType eBag, ePassengerType eType, int minLegal, int maxLegal, int minIllegal, int maxIllegal, float fIllegalProb, eSounds sfx, bool bSim)
    {
        m_BoxBaseName = boxname;
        m_aFrameNames = aFrameNames;
        m_Difficulty = eDiff;
        m_BagType = eBag;
        m_Type = eType;
        m_MinLegalItems = minLegal;
        m_MaxLegalItems = maxLegal;
        m_MinIllegalItems = minIllegal;
        m_MaxIllegalItems = maxIllegal;
        m_IllegalItemProbability = fIllegalProb;
        m_BaseSoundFxId = sfx;
        m_bIsSim = bSim;
    }

}

/// <summary>
/// The traveller kinds a level may draw from.
/// </summary>
public class sPassengerLevelDefinition
{
    /// <summary>
    /// Count is stored apart from the array and the constructor does not check it against the array
    /// length, so callers must keep the two in step.
    /// </summary>
    public int m_nPassengerDefinitions;
    public sPassengerDefinition[] m_aPassengerDefinitions;

    public sPassengerLevelDefinition(int n, sPassengerDefinition[] aDefs)
    {
        m_nPassengerDefinitions = n;
        m_aPassengerDefinitions = aDefs;
    }
}
