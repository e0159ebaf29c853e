using UnityEngine;

/// <summary>
/// GameMaster's side of the upgrades in play: what IngameMenu's buttons start and stop, and what
/// the scanner, the belt, the bags and the queue read back.
/// </summary>
public partial class GameMaster
{
	private int							m_iActiveUpgrades = 0;

	public int GetActiveUpgrades()						{ return m_iActiveUpgrades; }
	public ePowerUps GetChallengePowerupInSlot(int iSlot)	{ return GetChallengeMission().m_aUpgrades[iSlot]; }
	public float GetChallengePowerupDuration(int iSlot)	{ return 0; }
	public float GetUpgradeRechange()					{ return 1; }
	public int GetUpgradeRechargeLimiter()				{ return 0; }
	public void StartBooster()							{ }
	public void StopBooster()							{ }
	public bool isBooster()								{ return false; }
	public void StartBooster2()							{ }
	public void StopBooster2()							{ }
	public bool isBooster2()							{ return false; }
	public void StartHoldingPen()						{ }
	public void StartIrradiator()						{ }
	public void StopIrradiator()						{ }
	public bool isIrradiator()							{ return false; }
	public void StartLuggageLightener()					{ }
	public void StopLuggageLightener()					{ }
	public bool isLuggageLightener()					{ return false; }
	public void StartSmartXRay()						{ }
	public void StopSmartXRay()							{ }
	public bool isSmartXRay()							{ return false; }
	public void StartSuperXRay()						{ }
	public void StopSuperXRay()							{ }
	public bool isSuperXRay()							{ return false; }
	public void StartTimeWarp()							{ }
	public void StopTimeWarp()							{ }
	public bool isTimeWarp()							{ return false; }
	public void StartTurboSpeed()						{ }
	public void StopTurboSpeed()						{ }
	public void StartUltimateXRay()						{ }
	public void StopUltimateXRay()						{ }
	public bool isUltimateXRay()						{ return false; }
	public void StartUltraXRay()						{ }
	public void StopUltraXRay()							{ }
	public bool isUltraXRay()							{ return false; }
}
