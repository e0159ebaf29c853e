using UnityEngine;

/// <summary>
/// GameMaster's side of the X-ray shop: the owner's upgrades, the four equipped slots, the
/// machines (style packs) and the airports. A new player owns style pack 0 and nothing else; each
/// purchase takes its price from the Wallet (the shop checks the bucks first).
/// </summary>
public partial class GameMaster
{
	private bool[]						m_abHavePowerup = new bool[13];
	private ePowerUps[]					m_aPowerupSlots = new ePowerUps[] { ePowerUps.IID_NONE, ePowerUps.IID_NONE, ePowerUps.IID_NONE, ePowerUps.IID_NONE };
	private bool[]						m_abHaveStylePack = new bool[] { true, false, false, false, false, false };
	private bool[]						m_abHaveAirport = new bool[(int)eAirports.NUM_AIRPORTS];
	private int							m_iCurrentStylePack = 0;
	/// <summary>
	/// A challenge's own style pack (sChallengeMission.m_iStylePack), played instead of the owner's
	/// m_iCurrentStylePack, which is kept as it is; -1 for none. RestoreStylePack clears it.
	/// </summary>
	private int							m_iChallengeStylePack = -1;

	public bool HavePowerup(ePowerUps eId)				{ return m_abHavePowerup[(int)eId]; }
	public void BoughtPowerup(ePowerUps eId, int iPrice)	{ m_abHavePowerup[(int)eId] = true; m_Wallet.AddBucks(-iPrice); }
	public ePowerUps GetPowerupInSlot(int iSlot)		{ return m_aPowerupSlots[iSlot]; }
	public void PutPowerupInSlot(int iSlot, ePowerUps eId)	{ m_aPowerupSlots[iSlot] = eId; }
	public bool HaveStylePack(int iStylePack)			{ return m_abHaveStylePack[iStylePack]; }
	public void BoughtStylePack(int iStylePack, int iPrice)	{ m_abHaveStylePack[iStylePack] = true; m_Wallet.AddBucks(-iPrice); }
	public int GetCurrentStylePack()					{ return m_iChallengeStylePack >= 0 ? m_iChallengeStylePack : m_iCurrentStylePack; }
	public void SetCurrentStylePack(int iStylePack)		{ m_iCurrentStylePack = iStylePack; }
	public void RestoreStylePack()						{ m_iChallengeStylePack = -1; }

	/// <summary>
	/// Takes the shop's airport number, one less than the airport id. The shop sells no career
	/// airport (numbers 0..2, the airports of career levels 1..3): each comes with its rank.
	/// </summary>
	public bool HaveAirport(int iAirport)				{ return m_abHaveAirport[iAirport] || (iAirport < 3 && GetCareerLevel() > iAirport); }
	public void BoughtAirport(int iAirport, int iPrice)	{ m_abHaveAirport[iAirport] = true; m_Wallet.AddBucks(-iPrice); }
}
