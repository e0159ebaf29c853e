using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GameMaster's running day: the career levels and challenges, the rules that the game's objects
/// call and scoring.
/// </summary>
public partial class GameMaster
{
	/// <summary>
	/// A flight's time is this many seconds a seat, times the day's passenger time modifier; the
	/// departure time bonus is 100 points a second left.
	/// </summary>
	private const float					FLIGHT_TIME_PER_SEAT = 15.0f;
	private const int					ELITE_LEVEL = 4;

	private int							m_iCurrentLevel = 0;
	private int							m_iCurrentDay = 0;
	private int							m_iCurrentAirportId = 0;
	private int							m_iCareerLevel = 0;
	private int							m_iCareerDay = 0;
	private bool						m_bChallenge = false;
	private bool						m_bReplay = false;
	private bool						m_bDayRunning = false;
	private int							m_iStartDayFrame = 0;
	private bool						m_bGuardsPlaced = false;
	private int							m_iScore = 0;
	private int							m_iHighScore = 0;
	private int							m_iRating = 3;
	private int[,]						m_aChallengeRatings = new int[(int)eAirports.NUM_AIRPORTS, 10];
	private int							m_nPassengersProcessed = 0;
	private int							m_nIllegalItemsConfiscated = 0;
	private int							m_nRareItemsFound = 0;
	private int							m_iFoundRareItemId = -1;
	private int							m_nFlights = 0;
	private int							m_nTotalFlights = 0;
	private int							m_nSecurityBreaches = 0;
	private bool						m_bSecurityBreach = false;
	private float						m_fSecurityBreachTimer = 0;
	private int							m_iStreakBonus = 1;
	private float						m_fFlightTime = 1;
	private float						m_fLevelTime = 0;
	private float						m_fGameTime = 0;
	private string						m_pszDayEnd = null;
	private float						m_fDayEndTimer = 0;
	private float						m_fJusticeTimer = 0;
	private bool[]						m_abAchievements = new bool[(int)eAchievements.NUM_ACHIEVEMENTS];
	private Baggage						m_BagOfTheDay = null;
	private int							m_iChallengePassenger = 0;

	/// <summary>
	/// Runs the day's objects, in the order their data passes on: the touches, the in-game menu,
	/// the queue, belt, scanner, guards, aircraft, Hud and bonus button, then the day's end.
	/// Nothing runs while the game is paused or no day runs.
	/// </summary>
	private void TickDay(float fTimeStep, List<TouchEvent> lTouches)
	{
		// The container that StartDay shows runs its objects' Start before the next frame; the
		// guards' Init and the bonus button need it.
		// A page set over the gameplay view hides it: a pause menu's quit or restart over a day
		// still running, which is torn down, or the lab's pages after its day-complete overlay.
		if (m_GameContainer.activeSelf && m_MenuManager.GetCurrentPage() != null && m_MenuManager.GetState() == eWipeState.WS_IDLE)
		{
			if (m_bDayRunning)
				AbortDay();
			m_GameContainer.SetActive(false);
		}
		if (!m_bDayRunning || m_bPaused || Time.frameCount == m_iStartDayFrame)
			return;

		// A lost day shows the Hud's times-up or the breach a moment before the results.
		if (m_pszDayEnd != null)
		{
			m_Hud.Tick(fTimeStep);
			m_fDayEndTimer -= fTimeStep;
			if (m_fDayEndTimer <= 0)
				EndDay(m_pszDayEnd);
			return;
		}

		if (!m_bGuardsPlaced)
		{
			int vw = GetViewWidth() >> 1;
			int vh = GetViewHeight() >> 1;
			m_aGuards[(int)eGuardNames.GUARD_START].Init(eGuardMode.GM_WATCHQUEUE, new Vector3(vw - 200, vh - 208));
			m_aGuards[(int)eGuardNames.GUARD_CHECK].Init(eGuardMode.GM_WATCHSCANNER, new Vector3(vw + 40, vh - 208));
			m_aGuards[(int)eGuardNames.GUARD_END].Init(eGuardMode.GM_WATCHEND, new Vector3(vw + 200, vh - 176));
			m_bGuardsPlaced = true;
			if (m_bSimulatorMode)
				StartSimDay();
		}

		if (m_MenuManager.GetOverlayPage() == null && m_MenuManager.GetTutorialPage() == null && m_MenuManager.GetState() == eWipeState.WS_IDLE)
		{
			m_Scanner.OnTouch(fTimeStep, lTouches);
			m_Queue.OnTouch(fTimeStep, lTouches);
			m_BonusButton.OnTouch(fTimeStep, lTouches);
		}
		IngameMenu.s_Instance.OnTick(fTimeStep);

		m_fGameTime += fTimeStep;
		if (m_AirCraft.isReady())
		{
			m_fLevelTime -= fTimeStep;
			m_AirCraft.SetRenderOnTime(false);
		}
		if (m_bSecurityBreach)
		{
			m_fSecurityBreachTimer -= fTimeStep;
			if (m_fSecurityBreachTimer <= 0)
				SecurityBreach(false, false, false);
		}
		if (m_fJusticeTimer > 0)
			m_fJusticeTimer -= fTimeStep;

		m_Queue.Tick(fTimeStep);
		m_Convey.Tick(fTimeStep);
		m_Scanner.Tick(fTimeStep, fTimeStep);
		m_Scanner.TickInfoScreen(fTimeStep);
		for (int i = 0; i < m_aGuards.Length; i++)
			m_aGuards[i].Tick(fTimeStep);
		m_AirCraft.Tick(fTimeStep);
		m_AirCraft.RenderOnTime();
		m_Hud.SetCurrentTime(m_fLevelTime / m_fFlightTime);
		m_Hud.SetFlightInfo(m_nFlights, GetNumAirCrafts());
		m_Hud.Tick(fTimeStep);
		m_BonusButton.Tick(fTimeStep);

		if (m_AirCraft.GetState() == eAirCraftState.ACS_DONE)
			EndDay("COMPLETED");
		else if (m_fLevelTime <= 0)
			LoseDay("OUT_OF_TIME");
		else if (m_nSecurityBreaches >= GetMaxSecurityBreaches())
			LoseDay("SECURITY_BREACH");
	}

	public void StartDay(int iLevel, int iDay, bool bChallenge, bool bReplay)
	{
		m_iCurrentLevel = iLevel;
		m_iCurrentDay = iDay;
		m_bChallenge = bChallenge;
		m_bReplay = bReplay;
		m_iChallengePassenger = 0;
		m_iScore = 0;
		m_iRating = 3;
		m_nPassengersProcessed = 0;
		m_nIllegalItemsConfiscated = 0;
		m_nRareItemsFound = 0;
		m_iFoundRareItemId = -1;
		m_nFalsePositives = 0;
		m_nIllegalItemsMissed = 0;
		m_nFlights = 0;
		m_nTotalFlights = 0;
		m_nSecurityBreaches = 0;
		m_bSecurityBreach = false;
		m_iStreakBonus = 1;
		m_fGameTime = 0;
		m_fLevelTime = 0;
		m_pszDayEnd = null;
		m_fJusticeTimer = 0;
		m_BagOfTheDay = null;
		m_bGuardsPlaced = false;
		m_iStartDayFrame = Time.frameCount;
		m_bDayRunning = true;
		m_GameContainer.SetActive(true);
		ResetUpgrades();

		m_Scanner.ReSet();
		m_Scanner.SetSpeedMultiplier(m_bChallenge ? GetChallengeMission().m_SpeedModifier : GetCurrentGameDay().m_SpeedModifier);
		m_Convey.ReSet();
		m_Hud.ReSet();
		m_Queue.StartDay(m_iCurrentLevel > 0, m_bChallenge ? GetChallengeMission().m_PassengerTimeModifier : GetCurrentGameDay().m_PassengerTimeModifier);
		m_AirCraft.Init(m_bChallenge ? GetChallengeMission().m_SmallestAirCraftType : GetCurrentGameDay().m_SmallestAirCraftType,
						m_bChallenge ? GetChallengeMission().m_BiggestAirCraftType : GetCurrentGameDay().m_BiggestAirCraftType);
		Analytics.getInstance().startDay(GetActiveUpgrades());
		PlayMusic(GetCurrentAirport().m_pszMusic);
		PlaySoundFx(eSounds.GMS_CONVEYORBELT_LOOP);
	}

	/// <summary>
	/// Tears down a day that was left from the pause menu: the passengers, bags, belt, scanner,
	/// Hud, upgrades and the in-game page go.
	/// </summary>
	private void AbortDay()
	{
		m_bDayRunning = false;
		m_bPaused = false;
		ResetUpgrades();
		StopAllLoopingSfx();
		m_Queue.ReSet();
		m_Convey.ReSet();
		m_Scanner.ReSet();
		m_Hud.ReSet();
		m_MenuManager.SetStaticPage(null);
	}

	/// <summary>
	/// Stops the day on a loss; the Hud and the results follow a moment later.
	/// </summary>
	private void LoseDay(string pszStatus)
	{
		m_pszDayEnd = pszStatus;
		m_fDayEndTimer = 2.0f;
		PlaySoundFx(eSounds.GMS_GAMEOVER);
	}

	/// <summary>
	/// Ends the day with one of the statuses that the analytics report names: COMPLETED,
	/// OUT_OF_TIME, SECURITY_BREACH or FALSE_POSITIVE. A career day goes to the results (and a
	/// completed one moves the career on), a lab day to SimDayCompleteMenu.
	/// </summary>
	private void EndDay(string pszStatus)
	{
		bool bCompleted = pszStatus == "COMPLETED";

		m_bDayRunning = false;
		ResetUpgrades();
		StopAllLoopingSfx();
		m_MenuManager.SetStaticPage(null);

		if (m_bSimulatorMode)
		{
			switch (pszStatus)
			{
			case "COMPLETED":		SimDayCompleteMenu.s_Instance.SuccessCondition(); break;
			case "OUT_OF_TIME":		SimDayCompleteMenu.s_Instance.OutOfTimeCondition(); break;
			case "SECURITY_BREACH":	SimDayCompleteMenu.s_Instance.SecurityBreachCondition(); break;
			default:				SimDayCompleteMenu.s_Instance.FalsePositiveCondition(); break;
			}
			EndSimDay(bCompleted);
			return;
		}

		Analytics.getInstance().reportDayStatistics(m_iCurrentDay, pszStatus, m_iCareerLevel, GetGameTime());
		m_Wallet.AddBucks(m_iScore);
		if (m_iScore > m_iHighScore)
			m_iHighScore = m_iScore;

		if (bCompleted)
		{
			PlaySoundFx(eSounds.GMS_DAY_COMPLETE);
			ResultsScreen.s_Instance.NextDayCondition();
			if (m_bChallenge)
			{
				if (m_iRating > m_aChallengeRatings[m_iCurrentAirportId, m_iCurrentDay])
					m_aChallengeRatings[m_iCurrentAirportId, m_iCurrentDay] = m_iRating;
			}
			else if (m_iCurrentLevel == m_iCareerLevel && m_iCurrentDay == m_iCareerDay && m_iCareerLevel < ELITE_LEVEL)
			{
				m_iCareerDay++;
				if (m_iCareerDay >= GetNumDaysInLevel(m_iCareerLevel))
				{
					m_iCareerLevel++;
					m_iCareerDay = 0;
				}
			}
		}
		else
		{
			ResultsScreen.s_Instance.PlayAgainCondition();
		}
		m_MenuManager.SetPage(ResultsScreen.s_Instance);
	}

	private bool isElite()								{ return m_iCurrentLevel == ELITE_LEVEL && !m_bChallenge && !m_bSimulatorMode; }
	private int GetNumAirCrafts()						{ return m_bChallenge ? GetChallengeMission().m_nAircrafts : GetCurrentGameDay().m_nAirCrafts; }

	public int GetCurrentLevel()						{ return m_iCurrentLevel; }
	public void SetCurrentLevel(int iLevel)				{ m_iCurrentLevel = iLevel; }
	public int GetCurrentDay()							{ return m_iCurrentDay; }
	public int GetCurrentAirportId()					{ return m_iCurrentAirportId; }
	public void SetCurrentAirportId(int iAirport)		{ m_iCurrentAirportId = iAirport; }
	public sAirport GetCurrentAirport()					{ return Airport.s_aAirports[m_iCurrentAirportId]; }
	public sAirport GetAirportForLevel(int iLevel)		{ return Airport.s_aAirports[(int)CareerLevels.s_aLevels[iLevel].m_Airport]; }
	public int GetCareerLevel()							{ return m_iCareerLevel; }
	public int GetCareerDay()							{ return m_iCareerDay; }
	public int GetNumDaysInLevel(int iLevel)			{ return CareerLevels.s_aLevels[iLevel].m_nDays; }
	public string GetLevelName(int iLevel)				{ return CareerLevels.s_aLevelNames[iLevel]; }
	public float GetLevelTime()							{ return m_fLevelTime; }
	public int GetGameTime()							{ return (int)m_fGameTime; }
	public bool GetWasReplay()							{ return m_bReplay; }
	public bool GetIsChallenge()						{ return m_bChallenge; }
	public sChallengeMission GetChallengeMission()		{ return ChallengeMission.s_aChallengeMissions[m_iCurrentAirportId][m_iCurrentDay]; }

	/// <summary>
	/// The script's next passenger once as many others as its m_QueueSlot have spawned; null for a
	/// random passenger.
	/// </summary>
	public sChallengeMissionPassenger GetNextChallengePassenger()
	{
		sChallengeMissionPassenger[] aScript = GetChallengeMission().m_aPassengers;
		if (m_iChallengePassenger < aScript.Length && aScript[m_iChallengePassenger].m_QueueSlot <= m_Queue.GetNumSpawnedPassengers())
			return aScript[m_iChallengePassenger++];
		return null;
	}

	public sGameDay GetCurrentGameDay()					{ return m_bSimulatorMode ? GetCurrentSimGameDay() : CareerLevels.GetDay(m_iCurrentLevel, m_iCurrentDay); }

	/// <summary>
	/// The elite run's day counts up while it lasts; its results start the next run from day 1.
	/// </summary>
	public void ResetEliteMode()						{ m_iCurrentDay = 0; }

	public void AddScore(int iScore, bool bMultiply)	{ m_iScore += iScore; }
	public int GetScore()								{ return m_iScore; }
	public int GetHighScore()							{ return m_iHighScore; }
	public int GetRating()								{ return m_iRating; }
	public int GetRating(bool bChallenge, int iAirport, int iDay)	{ return m_aChallengeRatings[iAirport, iDay]; }

	public void ReduceRating(Vector3 vPos)
	{
		if (m_iRating > 0)
		{
			m_iRating--;
			Particles.s_Instance.EmitShieldBreak(vPos);
		}
	}

	public int GetPassengersProcessed()					{ return m_nPassengersProcessed; }
	public int GetIllegalItemsConfiscated()				{ return m_nIllegalItemsConfiscated; }
	public void AddIllegalItemsConfiscated(int n)		{ m_nIllegalItemsConfiscated += n; }
	public int GetRareItemsFound()						{ return m_nRareItemsFound; }
	public void AddRareItemFound(int iItemId)			{ m_nRareItemsFound++; m_iFoundRareItemId = iItemId; }
	public string GetFoundRareItemName()				{ return m_iFoundRareItemId < 0 ? string.Empty : BaggageItem.GetRareItemDef(m_iFoundRareItemId).m_pszName; }
	public int GetNumFlights()							{ return m_nFlights; }
	public int GetNumTotalFlights()						{ return m_nTotalFlights; }

	/// <summary>
	/// A breach crosses a security star, costs a rating star, sounds the alarm and stops the guards
	/// for three seconds; SecurityBreach(false, ...) ends the alarm.
	/// </summary>
	public void SecurityBreach(bool bBreach, bool bMarshal, bool bCrew)
	{
		m_bSecurityBreach = bBreach;
		for (int i = 0; i < m_aGuards.Length; i++)
		{
			if (bBreach)
				m_aGuards[i].SetSecurityBreach();
			else
				m_aGuards[i].EndSecurityBreach();
		}
		if (bBreach)
		{
			m_nSecurityBreaches++;
			m_fSecurityBreachTimer = 3.0f;
			m_Scanner.SetDisplay(eScannerDisplay.SD_SECURITYBREACH);
			PlaySoundFx(eSounds.GMS_SECURITY_BREACH);
			ClearSuperScannerStreakBonus(true);
			ReduceRating(new Vector3(GetViewWidth() >> 1, GetViewHeight() >> 1));
			Analytics.getInstance().securityBreach();
		}
		else
		{
			m_Scanner.SetDisplay(eScannerDisplay.SD_GUNS);
		}
	}

	public bool isSecurityBreach()						{ return m_bSecurityBreach; }
	public int GetNumSecurityBreach()					{ return m_nSecurityBreaches; }
	public int GetMaxSecurityBreaches()					{ return m_bChallenge ? GetChallengeMission().m_MaxSecurityBreaches : GetCurrentGameDay().m_nMaxSecurityStars; }

	/// <summary>
	/// The streak bonus multiplies the scanner's scores; each perfect hit adds one, and the Hud
	/// shows it from 2x.
	/// </summary>
	public void ClearSuperScannerStreakBonus(bool b)	{ m_iStreakBonus = 1; m_Hud.SetSuperScannerStreakBonus(0); }
	public int GetSuperScannerStreakBonus()				{ return m_iStreakBonus; }
	public void SuperScannerStreakPerfectHit()			{ m_iStreakBonus++; m_Hud.SetSuperScannerStreakBonus(m_iStreakBonus); }

	public void FirstClassFailed()						{ }
	public void FirstClassFastTracked()					{ }

	/// <summary>
	/// Flight crew that were not fast-tracked delay the flight: its time loses 10 seconds.
	/// </summary>
	public void FailedForcedFastTrack()
	{
		m_fLevelTime -= 10.0f;
		m_Hud.EmitSmoke();
	}

	/// <summary>
	/// Each career achievement is shown once, on the Hud.
	/// </summary>
	public void CompleteAchievement(eAchievements eId)
	{
		if (m_abAchievements[(int)eId])
			return;
		m_abAchievements[(int)eId] = true;
		m_Hud.Achievement("ACHIEVEMENT UNLOCKED!\n" + eId.ToString().Substring(3).Replace('_', ' '), null);
	}

	public void ScannedABag(Baggage Bag)				{ Analytics.getInstance().addBag(Bag, m_iCurrentLevel, (int)Bag.GetOwner().GetPassengerDefinition().m_BagType); }

	public Baggage GetBagOfTheDay()						{ return m_BagOfTheDay; }

	public void SetBagOfTheDay(Baggage Bag)				{ m_BagOfTheDay = Bag; }

	public bool GetCurrentPassenger()					{ return m_Queue.GetCurrentPassenger(); }
	public void PutBagOnConveyBelt(Baggage Bag)			{ m_Convey.PutBagOnInBelt(Bag); }

	/// <summary>
	/// A passenger leaves: boarded (seat 1), thrown out with the finds (seat 2) or boarded with
	/// illegal items (seat 5, a security breach). The seat goes to the aircraft; the one that
	/// fills it earns the departure time bonus, and after the day's last flight no aircraft comes.
	/// </summary>
	public void RemovePassenger(Passenger p, int iSeat)
	{
		eAirCraftSeat eSeat = (eAirCraftSeat)iSeat;
		Baggage Bag = p.GetBag();

		// A marked marshal was already a breach at the guard; an unmarked one boards with his gun.
		if (p.GetSpecialPassengerBehaviour() == eSpecialPassengerBehaviour.SPB_MARSHAL)
		{
			eSeat = Bag.isSuspected() ? eAirCraftSeat.AS_SECURITY_BREACH : eAirCraftSeat.AS_MARSHAL;
			if (!Bag.isSuspected())
				m_Hud.StartAMPopUp(true);
		}
		else if (eSeat == eAirCraftSeat.AS_SECURITY_BREACH)
		{
			m_nIllegalItemsMissed += Bag.GetNumIllegalItems(true);
			SecurityBreach(true, false, false);
		}
		else if (eSeat == eAirCraftSeat.AS_FULL && p.GetPassengerDefinition().m_Type == ePassengerType.PT_FLIGHT_CREW)
		{
			eSeat = eAirCraftSeat.AS_CREW;
		}

		m_nPassengersProcessed++;
		Analytics.getInstance().passengerProcessed();
		if (m_AirCraft.isReady() && m_AirCraft.AddPassenger(eSeat))
		{
			int iBonus = (int)Mathf.Max(0, m_fLevelTime * 100);
			m_AirCraft.SetOnTimeBonus(iBonus);
			m_AirCraft.SetRenderOnTime(true);
			m_AirCraft.SetLastCraft(isLastAirCraft());
			if (!m_bSimulatorMode)
				AddScore(iBonus, false);
			PlaySoundFx(eSounds.GMS_DEPARTURE);
		}
		m_Queue.RemovePassenger(p);
	}

	/// <summary>
	/// A new aircraft gets the flight's full time. The elite level has no last flight: its day goes
	/// up after each day's flights.
	/// </summary>
	public void InitNewAirCraft()
	{
		m_nFlights++;
		m_nTotalFlights++;
		m_Queue.NewAirCraft();
		if (isElite() && m_nFlights > GetNumAirCrafts())
		{
			m_iCurrentDay++;
			m_nFlights = 1;
		}
		m_fFlightTime = m_AirCraft.GetMaxPassengers() * FLIGHT_TIME_PER_SEAT * (m_bChallenge ? GetChallengeMission().m_PassengerTimeModifier : GetCurrentGameDay().m_PassengerTimeModifier);
		m_fLevelTime = m_fFlightTime;
	}

	public bool isLastAirCraft()						{ return !isElite() && m_nFlights >= GetNumAirCrafts(); }
	public bool CanIWalkThruScanner()					{ return m_aGuards[(int)eGuardNames.GUARD_START].CanIWalk(); }
	public void SetInfoDisplay(eScannerDisplay eDisplay)	{ m_Scanner.SetDisplay(eDisplay); }

	/// <summary>
	/// The warning light is the monitor upgrade: when it is equipped, an unmarked illegal bag
	/// leaving the scanner lights it, and the lit light holds the belt.
	/// </summary>
	public void StartWarningLight()
	{
		for (int i = 0; i < 4; i++)
		{
			ePowerUps eSlot = m_bChallenge ? (i < 3 ? GetChallengePowerupInSlot(i) : ePowerUps.IID_NONE) : GetPowerupInSlot(i);
			if (eSlot == ePowerUps.IID_MONITOR_WARNING && !m_bSimulatorMode)
			{
				IngameMenu.s_Instance.GetWarningLight().StartBlink();
				PlaySoundFx(eSounds.GMS_WARNING_LOOP);
			}
		}
	}

	public bool isWarningLightLit()						{ return IngameMenu.s_Instance.GetWarningLight().isBlink(); }

	/// <summary>
	/// A tap on the bonus button: green (frame 0), yellow or red (the last frame), for a second.
	/// </summary>
	public void DispenceJustice(int iFrame, int iLastFrame)
	{
		m_fJusticeTimer = 1.0f;
		PlaySoundFx(iFrame == 0 ? eSounds.GMS_BONUS_GREEN : (iFrame == iLastFrame ? eSounds.GMS_BONUS_RED : eSounds.GMS_BONUS_YELLOW));
	}

	public bool isDispencingJustice()					{ return m_fJusticeTimer > 0; }
}
