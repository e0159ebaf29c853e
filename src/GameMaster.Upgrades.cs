using UnityEngine;

/// <summary>
/// GameMaster's side of the upgrades in play: what IngameMenu's buttons start and stop, and what
/// the scanner, the belt, the bags and the queue read back.
/// </summary>
public partial class GameMaster
{
	/// <summary>
	/// One bit a running upgrade, 1 << (int)ePowerUps; the scanner stamps it on each bag.
	/// </summary>
	private int							m_iActiveUpgrades = 0;
	private int							m_iUpgradeRechargeLimiter = 0;

	public int GetActiveUpgrades()						{ return m_iActiveUpgrades; }
	public ePowerUps GetChallengePowerupInSlot(int iSlot)	{ return GetChallengeMission().m_aUpgrades[iSlot]; }
	public float GetChallengePowerupDuration(int iSlot)	{ return GetChallengeMission().m_aUpgradeDurations[iSlot]; }
	public int GetUpgradeRechargeLimiter()				{ return m_iUpgradeRechargeLimiter; }

	/// <summary>
	/// The rate a button recharges at when its active time ends: 2x with one booster on, 4x with
	/// both. A challenge with a limiter allows that many recharges in all; then none recharges.
	/// </summary>
	public float GetUpgradeRechange()
	{
		if (m_bChallenge && GetChallengeMission().m_UpgradeLimiter > 0)
		{
			if (m_iUpgradeRechargeLimiter == 0)
				return 0;
			m_iUpgradeRechargeLimiter--;
		}
		return (isBooster() ? 2.0f : 1.0f) * (isBooster2() ? 2.0f : 1.0f);
	}

	/// <summary>
	/// Stops every upgrade and its button, and fills a challenge's limiter; a day calls it when it
	/// starts and when it ends.
	/// </summary>
	public void ResetUpgrades()
	{
		IngameMenu.s_Instance.ResetButtons();
		m_iUpgradeRechargeLimiter = m_bChallenge ? GetChallengeMission().m_UpgradeLimiter : 0;
	}

	private bool isUpgrade(ePowerUps eId)				{ return (m_iActiveUpgrades & (1 << (int)eId)) != 0; }

	private void StartUpgrade(ePowerUps eId, eSounds eLoop)
	{
		m_iActiveUpgrades |= 1 << (int)eId;
		PlaySoundFx(eLoop);
	}

	private void StopUpgrade(ePowerUps eId, eSounds eLoop)
	{
		m_iActiveUpgrades &= ~(1 << (int)eId);
		StopSoundFx(eLoop);
	}

	/// <summary>
	/// The turbo and the ultra x-ray run the belt and the scanner twice as fast, the ultimate x-ray
	/// three times, on top of the day's own speed.
	/// </summary>
	private void SetUpgradeSpeed()
	{
		float fSpeed = isUltimateXRay() ? 3.0f : (isUpgrade(ePowerUps.IID_SPEEDUP) || isUltraXRay() ? 2.0f : 1.0f);
		m_Convey.SetSpeedMulti(fSpeed);
		m_Scanner.SetSpeedMultiplier(fSpeed * (m_bChallenge ? GetChallengeMission().m_SpeedModifier : GetCurrentGameDay().m_SpeedModifier));
	}

	public void StartBooster()							{ StartUpgrade(ePowerUps.IID_RECHARGE, eSounds.GMS_RECHARGE_1_LOOP); }
	public void StopBooster()							{ StopUpgrade(ePowerUps.IID_RECHARGE, eSounds.GMS_RECHARGE_1_LOOP); }
	public bool isBooster()								{ return isUpgrade(ePowerUps.IID_RECHARGE); }
	public void StartBooster2()							{ StartUpgrade(ePowerUps.IID_RECHARGE_ROBOT, eSounds.GMS_RECHARGE_2_LOOP); }
	public void StopBooster2()							{ StopUpgrade(ePowerUps.IID_RECHARGE_ROBOT, eSounds.GMS_RECHARGE_2_LOOP); }
	public bool isBooster2()							{ return isUpgrade(ePowerUps.IID_RECHARGE_ROBOT); }
	public void StartHoldingPen()						{ m_Queue.StartHoldingPen(); }
	public void StartIrradiator()						{ StartUpgrade(ePowerUps.IID_JAM, eSounds.GMS_IRRADIATOR_LOOP); }
	public void StopIrradiator()						{ StopUpgrade(ePowerUps.IID_JAM, eSounds.GMS_IRRADIATOR_LOOP); }
	public bool isIrradiator()							{ return isUpgrade(ePowerUps.IID_JAM); }

	/// <summary>
	/// The lightener takes half the harmless items out of the bags in line, once as it starts.
	/// </summary>
	public void StartLuggageLightener()
	{
		m_iActiveUpgrades |= 1 << (int)ePowerUps.IID_BAGLIGHTENER;
		m_Queue.LightenLuggage();
		m_Convey.LightenLuggage();
		PlaySoundFx(eSounds.GMS_LUGGAGE_LIGHTENER);
	}

	public void StopLuggageLightener()					{ m_iActiveUpgrades &= ~(1 << (int)ePowerUps.IID_BAGLIGHTENER); }
	public bool isLuggageLightener()					{ return isUpgrade(ePowerUps.IID_BAGLIGHTENER); }
	public void StartSmartXRay()						{ StartUpgrade(ePowerUps.IID_SMART_XRAY, eSounds.GMS_SMART_LOOP); }
	public void StopSmartXRay()							{ StopUpgrade(ePowerUps.IID_SMART_XRAY, eSounds.GMS_SMART_LOOP); }
	public bool isSmartXRay()							{ return isUpgrade(ePowerUps.IID_SMART_XRAY); }
	public void StartSuperXRay()						{ StartUpgrade(ePowerUps.IID_XRAY, eSounds.GMS_SUPER_LOOP); }
	public void StopSuperXRay()							{ StopUpgrade(ePowerUps.IID_XRAY, eSounds.GMS_SUPER_LOOP); }
	public bool isSuperXRay()							{ return isUpgrade(ePowerUps.IID_XRAY); }

	/// <summary>
	/// Time warp runs the whole game at half speed; taps are timed in real time.
	/// </summary>
	public void StartTimeWarp()							{ StartUpgrade(ePowerUps.IID_TIMEWARP, eSounds.GMS_TIMEWARP_LOOP); Time.timeScale = 0.5f; }
	public void StopTimeWarp()							{ StopUpgrade(ePowerUps.IID_TIMEWARP, eSounds.GMS_TIMEWARP_LOOP); Time.timeScale = 1.0f; }
	public bool isTimeWarp()							{ return isUpgrade(ePowerUps.IID_TIMEWARP); }
	public void StartTurboSpeed()						{ StartUpgrade(ePowerUps.IID_SPEEDUP, eSounds.GMS_TURBO_LOOP); SetUpgradeSpeed(); }
	public void StopTurboSpeed()						{ StopUpgrade(ePowerUps.IID_SPEEDUP, eSounds.GMS_TURBO_LOOP); SetUpgradeSpeed(); }
	public void StartUltimateXRay()						{ StartUpgrade(ePowerUps.IID_ULTIMATE_XRAY, eSounds.GMS_ULTIMATE_LOOP); SetUpgradeSpeed(); }
	public void StopUltimateXRay()						{ StopUpgrade(ePowerUps.IID_ULTIMATE_XRAY, eSounds.GMS_ULTIMATE_LOOP); SetUpgradeSpeed(); }
	public bool isUltimateXRay()						{ return isUpgrade(ePowerUps.IID_ULTIMATE_XRAY); }
	public void StartUltraXRay()						{ StartUpgrade(ePowerUps.IID_ULTRA_XRAY, eSounds.GMS_ULTRA_LOOP); SetUpgradeSpeed(); }
	public void StopUltraXRay()							{ StopUpgrade(ePowerUps.IID_ULTRA_XRAY, eSounds.GMS_ULTRA_LOOP); SetUpgradeSpeed(); }
	public bool isUltraXRay()							{ return isUpgrade(ePowerUps.IID_ULTRA_XRAY); }
}
