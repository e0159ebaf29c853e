/*
 * Plain data types describing the sim levels. An sGameLevel pairs an airport and a day count with
 * an array of sGameDay entries. Each day holds speed and passenger-time modifiers, an aircraft
 * count and size range, per-category item limits and optional challenge settings.
 */
using UnityEngine;

public struct sGameDay
{
	/// <summary>
	/// Short form for ordinary days: it sets no challenge, a cap of 4 security stars, a null name
	/// and label, and zero item counts.
	/// </summary>
	public sGameDay(float sm, float ptm, int[] apd, int nair, eAirCraftType small, eAirCraftType big, int[] amaxlegel, int[] amaxillegal)
	{
		m_SpeedModifier = sm;
		m_PassengerTimeModifier = ptm;
		// Arrays are stored by reference, so copies of this struct share them, and a changed array
		// element shows in every copy.
		m_aPassengerDifficulty = apd;
		m_nAirCrafts = nair;
		m_SmallestAirCraftType = small;
		m_BiggestAirCraftType = big;
		m_aMaxLegalItems = amaxlegel;
		m_aMaxIllegalItems = amaxillegal;
		m_eSimChallenge = eSimChallenge.SCI_NONE;
		m_nMaxSecurityStars = 4;
		m_pszName = null;
		m_pszButtonLabel = null;
		m_nIllegalItems = 0;
		m_ItemRemoved = 0;
		m_ItemAdded = 0;
	}

	/// <summary>
	/// Full form, used when a day carries a challenge, a star cap, a name, a button label or item
	/// counts.
	/// </summary>
	public sGameDay(float sm, float ptm, int[] apd, int nair, eAirCraftType small, eAirCraftType big, int[] amaxlegel, int[] amaxillegal, eSimChallenge sim, int stars, string name, string label, int nillegal, int remove, int add)
	{
		m_SpeedModifier = sm;
		m_PassengerTimeModifier = ptm;
		m_aPassengerDifficulty = apd;
		m_nAirCrafts = nair;
		m_SmallestAirCraftType = small;
		m_BiggestAirCraftType = big;
		m_aMaxLegalItems = amaxlegel;
		m_aMaxIllegalItems = amaxillegal;
		m_eSimChallenge = sim;
		m_nMaxSecurityStars = stars;
		m_pszName = name;
		m_pszButtonLabel = label;
		m_nIllegalItems = nillegal;
		m_ItemRemoved = remove;
		m_ItemAdded = add;

    }




    public float									m_SpeedModifier;
    public float									m_PassengerTimeModifier;
    public int[]									m_aPassengerDifficulty;
    public int										m_nAirCrafts;
    public eAirCraftType							m_SmallestAirCraftType;
    public eAirCraftType							m_BiggestAirCraftType;
    public int[]									m_aMaxLegalItems;
    public int[]									m_aMaxIllegalItems;
    public eSimChallenge							m_eSimChallenge;
    public int										m_nMaxSecurityStars;
    public string									m_pszName;
    public string									m_pszButtonLabel;

    public int										m_nIllegalItems;
    public int										m_ItemRemoved;
    public int										m_ItemAdded;
};

public struct sGameLevel
{
	/// <summary>
	/// m_nDays is kept apart from aDays.Length, and nothing here checks that the two agree.
	/// </summary>
	public sGameLevel( int days, eAirports eAirport, sGameDay[] aDays )
	{
		m_nDays = days;
		m_Airport = eAirport;
		m_aDays = aDays;
	}

    public int								m_nDays;
    public eAirports						m_Airport;
    public sGameDay[]						m_aDays;
};
