/*
 * Plain data holders describing a challenge mission and the passengers queued in it. The
 * constructors only copy their arguments into public fields, with no checks or defaults.
 */
using UnityEngine;

public class sChallengeMissionPassenger
{
		public eCMPassengerDiff			m_Difficulty;
		public int						m_Type;
		public int						m_QueueSlot;

		public eCMPassengerBehaviour	m_Special;
		public eCMPassengerIllegalItems	m_eIllegalItems;

		/// <summary>
		/// Sets difficulty, type, queue slot, behaviour and illegal items directly from the
		/// arguments.
		/// </summary>
		public sChallengeMissionPassenger(eCMPassengerDiff eDiff, int Type, int Slot, eCMPassengerBehaviour eSpecial, eCMPassengerIllegalItems eIllegalItems)
		{
				m_Difficulty = eDiff;
				m_Type = Type;
				m_QueueSlot = Slot;
				m_Special = eSpecial;
				m_eIllegalItems = eIllegalItems;
		}

		/// <summary>
		/// Leaves every field at its default value.
		/// </summary>
		public sChallengeMissionPassenger()
		{
		}
}

public class sChallengeMission
{
		public float					m_SpeedModifier;
		public float					m_PassengerTimeModifier;

		public int[]					m_aPassengerDifficulty;

		public int						m_nAircrafts;
		public eAirCraftType 			m_SmallestAirCraftType;
		public eAirCraftType 			m_BiggestAirCraftType;
		public eAirCraftType[]			m_aAircrafts;

		public int[]					m_aMaxLegalItems;
		public int[]					m_aMaxIllegalItems;

		public ePowerUps[]				m_aUpgrades;

		public float[]					m_aUpgradeDurations;

		public int						m_UpgradeLimiter;
		public int						m_MaxSecurityBreaches;

		public eCMStyle					m_Type;
		public int						m_iStylePack;

		public string					m_pszDescription;

		public int						m_PerfectOnTimeBonus;

		public sChallengeMissionPassenger[]	m_aPassengers;

		/// <summary>
		/// Array arguments are kept by reference, not copied, so later changes to the caller's
		/// arrays show up in this mission.
		/// </summary>
		public sChallengeMission(float fSpeedModifier, float fPassengerTimeModifier, int[] aPassengerDifficulty, int nAircrafts, 
				eAirCraftType eSmallestAirCraft, eAirCraftType eBiggestAirCraft, eAirCraftType[] aeAirCrafts, int[] aMaxLegalItems, 
				int[] aMaxIllegalItems, ePowerUps[] aUpgrades, float[] aUpgradeDurations, int UpgradeLimiter, int MaxSecurityBreaches, 
				eCMStyle Type, int iStylePack, string pszDescription, int PerfectOnTimeBonus, sChallengeMissionPassenger[] aPassengers)
		{
				m_SpeedModifier = fSpeedModifier;
				m_PassengerTimeModifier = fPassengerTimeModifier;

				m_aPassengerDifficulty = aPassengerDifficulty;
				m_nAircrafts = nAircrafts;
				m_SmallestAirCraftType = eSmallestAirCraft;
				m_BiggestAirCraftType = eBiggestAirCraft;
				m_aAircrafts = aeAirCrafts;
				m_aMaxLegalItems = aMaxLegalItems;
				m_aMaxIllegalItems = aMaxIllegalItems;
				m_aUpgrades = aUpgrades;
				m_aUpgradeDurations = aUpgradeDurations;
				m_UpgradeLimiter = UpgradeLimiter;
				m_MaxSecurityBreaches = MaxSecurityBreaches;
				m_Type = Type;
				m_iStylePack = iStylePack;
				m_pszDescription = pszDescription;
				m_PerfectOnTimeBonus = PerfectOnTimeBonus;
				m_aPassengers = aPassengers;
		}
}
