using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's start and its one object. It builds what the scene held (the menu and game
/// containers, the shared sprites and templates, the game's components and every menu page),
/// turns the frame's touches into TouchEvents, and drives the menus and the running day.
/// </summary>
public class GameMaster : MonoBehaviour
{
	public static GameMaster			s_Instance = null;
	public static string				s_szAppVersion = "1.0";
	public static int					s_AppBuildNumber = 1;

	public const int					MENU_ORDER_MAX = 2000;
	public const int					PLATE_SORTING_ORDER = 1500;

	public enum eAirportId
	{
		AID_TUTORIAL = -1,
		AID_HONOLULU = 1,
		AID_LAS_VEGAS,
		AID_CHICAGO,
		AID_ASPEN,
		AID_LONDON,
		AID_NORTH_POLE,
		AID_MOON,
		AID_SIM,
	};

	/// <summary>
	/// The m_aGenBoxes entries that are reached through GameMaster; the index is the one of the
	/// top-level eGenBox.
	/// </summary>
	public enum eGenBox
	{
		BOX_WHITE = global::eGenBox.WHITE_1X1,
	};

	public Font							m_BigFont;
	public Font							m_SmallFont;
	public Font							m_BigSimFont;
	public Font							m_SmallSimFont;

	public Sprite[]						m_aGenBoxes;
	public GameObject					m_AutoMarkTemplate;
	public GameObject					m_IrradiatorGlowTemplate;
	public GameObject					m_LuggageGlowTemplate;
	public GameObject					m_PowerUpBoostTemplate;
	public GameObject					m_PowerUpGlowTemplate;
	public GameObject					m_PowerUpPercent;

	private MenuManager					m_MenuManager;
	private GameObject					m_MenuContainer;
	private GameObject					m_GameContainer;
	private Wallet						m_Wallet;
	private LogBook						m_LogBook;
	private Scanner						m_Scanner;
	private ConveyBelt					m_Convey;
	private PassengerQueue				m_Queue;
	private Hud							m_Hud;
	private AirCraft					m_AirCraft;
	private Guard[]						m_aGuards = new Guard[3];
	private BonusGameButton				m_BonusButton;
	private List<TouchEvent>			m_lTouches = new List<TouchEvent>();
	private bool						m_bPaused = false;

	void Awake()
	{
		s_Instance = this;

		Settings.CreateInstance();
		Settings.s_Instance.Load();

		m_MenuContainer = new GameObject("MenuContainer");
		m_GameContainer = new GameObject("GameContainer");

		m_BigFont = Resources.Load("Fonts/BigFont", typeof(Font)) as Font;
		m_SmallFont = Resources.Load("Fonts/SmallFont", typeof(Font)) as Font;
		m_BigSimFont = Resources.Load("Fonts/BigSimFont", typeof(Font)) as Font;
		m_SmallSimFont = Resources.Load("Fonts/SmallSimFont", typeof(Font)) as Font;

		int nGenBoxes = System.Enum.GetValues(typeof(global::eGenBox)).Length;
		m_aGenBoxes = new Sprite[nGenBoxes];
		for (int i = 0; i < nGenBoxes; i++)
		{
			m_aGenBoxes[i] = Resources.Load("Sprites/genbox/" + ((global::eGenBox)i).ToString(), typeof(Sprite)) as Sprite;
		}

		// The templates stand for the scene's prefabs: they hang under an inactive object, so
		// they are never shown, while their clones are.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		m_AutoMarkTemplate = CreateTemplate(prefabs, "AutoMark", "Sprites/scanner/automark");
		m_IrradiatorGlowTemplate = CreateTemplate(prefabs, "IrradiatorGlow", "Sprites/scanner/irradiator_glow");
		m_LuggageGlowTemplate = CreateTemplate(prefabs, "LuggageGlow", "Sprites/scanner/luggage_glow");
		m_PowerUpBoostTemplate = CreateTemplate(prefabs, "PowerUpBoost", "Sprites/menu/powerup_boost");
		m_PowerUpGlowTemplate = CreateTemplate(prefabs, "PowerUpGlow", "Sprites/menu/powerup_glow");
		m_PowerUpPercent = new GameObject("PowerUpPercent");
		m_PowerUpPercent.AddComponent<Canvas>();
		m_PowerUpPercent.AddComponent<UnityEngine.UI.Image>();
		m_PowerUpPercent.transform.SetParent(prefabs.transform, false);

		Airport.Initialize();
		BaggageItem.InitializeItemBoxes();
		Passenger.Initialize();
		Guard.Initialize();
		AirCraft.Initialize();
		Scanner.Initialize();

		m_Hud = CreateGameObject<Hud>("HUD");
		gameObject.AddComponent<Purchaser>();
		gameObject.AddComponent<Analytics>();
		Particles particles = gameObject.AddComponent<Particles>();
		particles.m_ScannerSmoke = CreateTemplate(prefabs, "ScannerSmoke", "Sprites/particles/smoke");
		particles.m_aBagDebris = new GameObject[] { CreateTemplate(prefabs, "BagDebris", "Sprites/particles/bag_debris") };
		particles.m_aHitStars = new GameObject[] { CreateTemplate(prefabs, "HitStar", "Sprites/particles/hitstar") };
		particles.m_BubblePop = CreateTemplate(prefabs, "BubblePop", "Sprites/particles/bubblepop");
		particles.m_HoldRewardIcon = CreateTemplate(prefabs, "HoldReward", "Sprites/passenger_hold_0");
		particles.m_HoldFailIcon = CreateTemplate(prefabs, "HoldFail", "Sprites/passenger_hold_1");
		particles.m_FirstClassRewardIcon = CreateTemplate(prefabs, "FirstClassReward", "Sprites/passenger_first_0");
		particles.m_FirstClassFailIcon = CreateTemplate(prefabs, "FirstClassFail", "Sprites/passenger_first_5");
		particles.m_FlightCrewFailIcon = CreateTemplate(prefabs, "FlightCrewFail", "Sprites/flightcrew_5");
		particles.m_Shield = CreateTemplate(prefabs, "Shield", "Sprites/particles/shield");
		particles.m_ShieldPieceLeft = CreateTemplate(prefabs, "ShieldPieceLeft", "Sprites/particles/shield_left");
		particles.m_ShieldPieceRight = CreateTemplate(prefabs, "ShieldPieceRight", "Sprites/particles/shield_right");
		particles.m_ScoreParticle = new GameObject("ScoreParticle");
		particles.m_ScoreParticle.AddComponent<UnityEngine.UI.Text>();
		particles.m_ScoreParticle.transform.SetParent(prefabs.transform, false);
		m_Scanner = CreateGameObject<Scanner>("Scanner");
		m_Convey = CreateGameObject<ConveyBelt>("Convey");
		m_Queue = CreateGameObject<PassengerQueue>("PassengerQueue");
		m_AirCraft = CreateGameObject<AirCraft>("AirCraft");
		m_BonusButton = CreateGameObject<BonusGameButton>("BonusGameButton");
		// Right of the four upgrade slots, below the scanner window, so scanner taps are the scanner's alone.
		m_BonusButton.m_vecPos = new Vector2(160, 432);
		m_BonusButton.m_ahFrames = new Sprite[] { Resources.Load("Sprites/bonus_green", typeof(Sprite)) as Sprite, Resources.Load("Sprites/bonus_yellow", typeof(Sprite)) as Sprite, Resources.Load("Sprites/bonus_red", typeof(Sprite)) as Sprite };
		foreach (string szChild in new string[] { "Glow", "Pressed" })
		{
			GameObject child = new GameObject(szChild);
			child.AddComponent<SpriteRenderer>();
			child.transform.SetParent(m_BonusButton.transform, false);
		}
		for (int i = 0; i < m_aGuards.Length; i++)
		{
			m_aGuards[i] = CreateGameObject<Guard>("Guard_" + i);
			m_aGuards[i].gameObject.AddComponent<SpriteRenderer>();
		}
		m_Hud.Init();
		m_Scanner.Init();
		m_Convey.Init();

		// The gameplay view's objects that the set-ups looked up in the scene belong to the game
		// container, so they are hidden with it.
		foreach (GameObject obj in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
		{
			if (obj != gameObject && obj != m_MenuContainer && obj != m_GameContainer && obj != prefabs)
				obj.transform.SetParent(m_GameContainer.transform, false);
		}

		m_Wallet = new Wallet();
		m_LogBook = new LogBook();
		LoadProgress();

		m_MenuManager = new MenuManager();
		MenuPage[] aPages = new MenuPage[]
		{
			MainMenu.GetInstance(), OptionsMenu.GetInstance(), MessageBox.GetInstance(), Tutorial.GetInstance(),
			StartDayMenu.GetInstance(), IngameMenu.GetInstance(), ResultsScreen.GetInstance(), ShareMenu.GetInstance(),
			LogBookMenu.GetInstance(), XRayShopMenu.GetInstance(), BuyBucksMenu.GetInstance(),
			MissionSelectMenu.GetInstance(), PauseMenu.GetInstance(), MMCAd.GetInstance(),
			LabFront.GetInstance(), SimMissionSelect.GetInstance(), SimStartDay.GetInstance(), SimChallengeIntro.GetInstance(),
			SimDayCompleteMenu.GetInstance(), SimFlashChallenge.GetInstance(), SimResults.GetInstance(),
			SimLogBookMenu.GetInstance(), SimAchievements.GetInstance(), SimNewTier.GetInstance(), SimPauseMenu.GetInstance(),
		};
		foreach (MenuPage page in aPages)
		{
			m_MenuManager.AddPage(page);
		}

		m_GameContainer.SetActive(false);
		m_MenuManager.SetPage(MainMenu.s_Instance, false);
		PlayMusic("Menu_music");
		Analytics.getInstance().startGameSession(true);
	}

	private GameObject CreateTemplate(GameObject parent, string name, string spritePath)
	{
		GameObject template = new GameObject(name);
		template.AddComponent<SpriteRenderer>().sprite = Resources.Load(spritePath, typeof(Sprite)) as Sprite;
		template.transform.SetParent(parent.transform, false);
		return template;
	}

	private T CreateGameObject<T>(string name) where T : Component
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(m_GameContainer.transform, false);
		return obj.AddComponent<T>();
	}

	void Update()
	{
		float fTimeStep = Time.deltaTime;
		ReadTouches();

		m_MenuManager.OnTouch(fTimeStep, m_lTouches);
		m_MenuManager.Tick(fTimeStep);
		m_Wallet.Tick(fTimeStep);

		TickDay(fTimeStep, m_lTouches);
	}

	/// <summary>The engine's messages when the app goes to the background or quits: the progress is saved.</summary>
	void OnApplicationPause(bool bPause)
	{
		if (bPause)
			Save(false);
	}

	void OnApplicationQuit()
	{
		Save(false);
	}

	/// <summary>
	/// Turns the engine's touches into the frame's events in view coordinates (y down). A finger
	/// that is held is sent again each frame as a move, since pages cancel a press when a frame
	/// has no event inside it. Unique ids are never 0.
	/// </summary>
	private void ReadTouches()
	{
		m_lTouches.Clear();
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			TouchEvent ev = new TouchEvent();
			ev.m_uniqueID = touch.fingerId + 1;
			ev.m_pos = new Vector2(touch.position.x * GetViewWidth() / Screen.width,
								   (Screen.height - touch.position.y) * GetViewHeight() / Screen.height);
			switch (touch.phase)
			{
				case TouchPhase.Began: ev.m_event = eTouchEvent.TE_BEGIN; break;
				case TouchPhase.Ended: ev.m_event = eTouchEvent.TE_END; break;
				case TouchPhase.Canceled: ev.m_event = eTouchEvent.TE_CANCEL; break;
				default: ev.m_event = eTouchEvent.TE_MOVE; break;
			}
			m_lTouches.Add(ev);
		}
	}

	public static double time()
	{
		return (System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
	}

	public int GetViewWidth()
	{
		return Screen.width;
	}

	public int GetViewHeight()
	{
		return Screen.height;
	}

	public Vector2 GetViewCenter()
	{
		return new Vector2(GetViewWidth() >> 1, GetViewHeight() >> 1);
	}

	public GameObject GetGameContainer()		{ return m_GameContainer; }
	public Wallet GetWallet()					{ return m_Wallet; }
	public LogBook GetLogBook()					{ return m_LogBook; }
	public Scanner GetScanner()					{ return m_Scanner; }
	public ConveyBelt GetConvey()				{ return m_Convey; }
	public PassengerQueue GetQueue()			{ return m_Queue; }
	public Hud GetHud()							{ return m_Hud; }
	public AirCraft GetAirCraft()				{ return m_AirCraft; }
	public Guard GetGuard(eGuardNames name)		{ return m_aGuards[(int)name]; }

	public void Pause(bool bPause)
	{
		m_bPaused = bPause;
	}

	// The running day: the career levels and challenges, the rules that the game's objects
	// call and scoring.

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
		// A page set over the gameplay view hides it: a pause menu's quit or restart over a day
		// still running, which is torn down, or the lab's pages after its day-complete overlay.
		if (m_GameContainer.activeSelf && m_MenuManager.GetCurrentPage() != null && m_MenuManager.GetState() == eWipeState.WS_IDLE)
		{
			if (m_bDayRunning)
				AbortDay();
			m_GameContainer.SetActive(false);
		}

		// The container that StartDay shows runs its objects' Start before the next frame; the
		// guards' Init and the bonus button need it.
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
		m_Scanner.SetSpeedMultiplier(GetSpeedModifier());
		m_Convey.ReSet();
		m_Hud.ReSet();
		m_Queue.StartDay(m_iCurrentLevel > 0, GetPassengerTimeModifier());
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
		StopDay();
		m_bPaused = false;
		m_Queue.ReSet();
		m_Convey.ReSet();
		m_Scanner.ReSet();
		m_Hud.ReSet();
	}

	/// <summary>
	/// What every end of a day does: the upgrades and looping sounds stop, and the in-game page
	/// goes.
	/// </summary>
	private void StopDay()
	{
		m_bDayRunning = false;
		ResetUpgrades();
		StopAllLoopingSfx();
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

		StopDay();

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
	private float GetSpeedModifier()					{ return m_bChallenge ? GetChallengeMission().m_SpeedModifier : GetCurrentGameDay().m_SpeedModifier; }
	private float GetPassengerTimeModifier()			{ return m_bChallenge ? GetChallengeMission().m_PassengerTimeModifier : GetCurrentGameDay().m_PassengerTimeModifier; }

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
	public void SuperScannerStreakPerfectHit()
	{
		m_iStreakBonus++;
		m_Hud.SetSuperScannerStreakBonus(m_iStreakBonus);
		if (m_bSimulatorMode)
			CompleteSimLevels(eAchievement.AID_2X_BONUS, m_iStreakBonus);
	}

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
		if (m_bSimulatorMode)
			CountSimBag(Bag);
		if (m_AirCraft.isReady() && m_AirCraft.AddPassenger(eSeat))
		{
			int iBonus = (int)Mathf.Max(0, m_fLevelTime * 100);
			m_AirCraft.SetOnTimeBonus(iBonus);
			m_AirCraft.SetRenderOnTime(true);
			m_AirCraft.SetLastCraft(isLastAirCraft());
			if (!m_bSimulatorMode)
				AddScore(iBonus, false);
			else if (m_fLevelTime > 0)
				AddSimCount(eAchievement.AID_TIMELY_LEVEL_1, 1);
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
		m_fFlightTime = m_AirCraft.GetMaxPassengers() * FLIGHT_TIME_PER_SEAT * GetPassengerTimeModifier();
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

	// The upgrades in play: what IngameMenu's buttons start and stop, and what
	// the scanner, the belt, the bags and the queue read back.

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
		m_Scanner.SetSpeedMultiplier(fSpeed * GetSpeedModifier());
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

	// The X-ray shop: the owner's upgrades, the four equipped slots, the machines
	// (style packs) and the airports. A new player owns style pack 0 and nothing else; each purchase
	// takes its price from the Wallet (the shop checks the bucks first).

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

	// The R&D lab (simulator mode): the lab's progress, ratings, high scores and
	// the weekly assessment challenge. Ratings and high scores are kept per level and day at
	// SimIndex(level, day).

	private const int					MAX_SIM_DAYS = 5;

	private bool						m_bSimulatorMode = false;
	private int							m_iSimLevel = 0;
	private int							m_iSimDay = 0;
	private int							m_iSimHighLightItemId = -1;
	private int							m_nFalsePositives = 0;
	private int							m_nIllegalItemsMissed = 0;
	private int							m_nAssessmentChallengesCompleted = 0;
	private int							m_iAssessmentChallengeHiScore = 0;
	private double						m_LastAssessmentChallengeDate = 0;
	private double						m_TierUnlockDate = 0;
	private bool						m_bSimDayWon = false;
	private int[]						m_aSimRatings = new int[SimLevels.GetNumLevels() * MAX_SIM_DAYS];
	private int[]						m_aSimHighScores = new int[SimLevels.GetNumLevels() * MAX_SIM_DAYS];

	/// <summary>
	/// The lab's counted achievements: each count sits at the id of the entry that it counts for (a
	/// series' first level) and is saved. m_lSimPassengerTimes holds the game times of the day's
	/// passengers of the last 30 seconds, m_aSimSessionDates the dates of the last lab visits with a
	/// won day, as many as Consistent's last level asks for, and s_SimFinds the lab's names of the
	/// items that the find achievements count.
	/// </summary>
	private int[]						m_aSimCounts = new int[(int)eAchievement.NUM_ACHIEVEMENT_IDS];
	private List<float>					m_lSimPassengerTimes = new List<float>();
	private double[]					m_aSimSessionDates = new double[SimAchievements.GetGoal(eAchievement.AID_CONSISTENT_LEVEL_5)];
	private bool						m_bSimSessionCounted = false;
	private static Dictionary<string, eAchievement>	s_SimFinds = new Dictionary<string, eAchievement>
	{
		{ "Hammer", eAchievement.AID_HAMMER_TIME }, { "Large Water", eAchievement.AID_BOTTLENECK }, { "Knife", eAchievement.AID_SUPER_SHARPE },
		{ "Tommy gun", eAchievement.AID_TOMMY_THE_GUN }, { "Brass Knuckles", eAchievement.AID_DUKE_IT_OUT }, { "Big Bomb", eAchievement.AID_BIGGEST_BOMB },
		{ "Antique Flintlock Pistol", eAchievement.AID_MAKE_GW_PROUD }, { "Crossbow", eAchievement.AID_MEDIEVAL_TIMES },
		{ "Pistol", eAchievement.AID_GUNSLINGER }, { "Shotgun", eAchievement.AID_BONNY_AND_CLYDE },
	};

	public bool GetSimulatorMode()						{ return m_bSimulatorMode; }
	public void SetSimulatorMode(bool bSimulator)		{ m_bSimulatorMode = bSimulator; }
	public int GetSimLevel()							{ return m_iSimLevel; }
	public int GetSimDay()								{ return m_iSimDay; }
	public sGameDay GetSimGameDay(int iLevel, int iDay)	{ return SimLevels.GetDay(iLevel, iDay); }
	public sGameDay GetCurrentSimGameDay()				{ return GetSimGameDay(m_iCurrentLevel, m_iCurrentDay); }
	public int GetNumDaysInSimLevel(int iLevel)			{ return SimLevels.GetNumDays(iLevel); }
	public int GetSimRating(int iLevel, int iDay)		{ return m_aSimRatings[SimIndex(iLevel, iDay)]; }
	public int GetSimLevelHighScore(int iLevel, int iDay)	{ return m_aSimHighScores[SimIndex(iLevel, iDay)]; }
	private static int SimIndex(int iLevel, int iDay)	{ return iLevel * MAX_SIM_DAYS + iDay; }
	public int GetSimHighLightItemId()					{ return m_iSimHighLightItemId; }
	public void SetSimHighLightItemId(int iItemId)		{ m_iSimHighLightItemId = iItemId; }
	public bool isAssessmentLevel()						{ return m_bSimulatorMode && GetCurrentSimGameDay().m_eSimChallenge == eSimChallenge.SCI_ASSESSMENT; }
	public bool isAccuracyChallenge()					{ return m_bSimulatorMode && GetCurrentSimGameDay().m_eSimChallenge == eSimChallenge.SCI_ACCURACY; }
	public int GetAssessmentChallengeHiScore()			{ return m_iAssessmentChallengeHiScore; }
	public int GetAssessmentChallengesCompleted()		{ return m_nAssessmentChallengesCompleted; }
	public double GetLastAssessmentChallengeDate()		{ return m_LastAssessmentChallengeDate; }
	public double GetTierUnlockAge()					{ return time() - m_TierUnlockDate; }
	public int GetLastLevelPlayed()						{ return m_iCurrentLevel; }
	public int GetLastDayPlayed()						{ return m_iCurrentDay; }
	public int GetNumFalsePositives()					{ return m_nFalsePositives; }
	public int GetIllegalItemsMissed()					{ return m_nIllegalItemsMissed; }

	/// <summary>
	/// The lab's part of a day's start, for the day's first tick: the log book opens, pausing the
	/// day, on the items that the day adds.
	/// </summary>
	private void StartSimDay()
	{
		m_lSimPassengerTimes.Clear();
		SimLogBookMenu.s_Instance.ShowNewItems();
	}

	/// <summary>
	/// Gives eId, and the levels that follow it, while nCount reaches the number of each.
	/// </summary>
	private void CompleteSimLevels(eAchievement eId, int nCount)
	{
		for (; eId != eAchievement.NUM_ACHIEVEMENT_IDS && nCount >= SimAchievements.GetGoal(eId); eId = SimAchievements.GetNextLevel(eId))
			SimAchievements.s_Instance.CompleteAchievement(eId);
	}

	private void AddSimCount(eAchievement eId, int n)
	{
		m_aSimCounts[(int)eId] += n;
		CompleteSimLevels(eId, m_aSimCounts[(int)eId]);
	}

	/// <summary>
	/// A lab passenger has left with the bag: the bag counts as processed and seen and, when the
	/// player marked it for a search, its prohibited items as marked and found, as the guard counts
	/// them. A bag with prohibited items left unmarked, or marked without any, is a mistake.
	/// </summary>
	private void CountSimBag(Baggage Bag)
	{
		bool bPan = false;
		for (int i = 0; i < Bag.GetNumItems(); i++)
		{
			BaggageItem Item = Bag.GetItem(i);
			eAchievement eFind;
			if (!Item.isLegal() && Bag.isSuspected() && s_SimFinds.TryGetValue(Item.GetItemDefinition().m_pszName, out eFind))
				AddSimCount(eFind, 1);
			bPan |= Item.GetItemDefinition().m_pszName == "Prospector's Pan";
		}
		if (Bag.isSuspected())
			AddSimCount(eAchievement.AID_EAGLE_EYE_LEVEL_1, Bag.GetNumIllegalItems(false));
		AddSimCount(eAchievement.AID_HARD_WORKER_LEVEL_1, 1);
		if (Bag.anyIllegaItems(true) != Bag.isSuspected())
			m_aSimCounts[(int)eAchievement.AID_ACCURACY_LEVEL_1] = 0;
		else
			AddSimCount(eAchievement.AID_ACCURACY_LEVEL_1, 1);
		if (bPan)
			AddSimCount(eAchievement.AID_49ER_WAY_OF_LIFE, 1);
		if (Bag.GetNumIllegalItems(true) >= 2)
			AddSimCount(eAchievement.AID_OTHER_BROTHER_DARRYL, 1);

		m_lSimPassengerTimes.Add(m_fGameTime);
		m_lSimPassengerTimes.RemoveAll(fTime => fTime < m_fGameTime - 30.0f);
		CompleteSimLevels(eAchievement.AID_SPEED_LEVEL_1, m_lSimPassengerTimes.Count);
	}

	/// <summary>
	/// A lab visit counts for Consistent at its first won day, with the visits of the week before.
	/// </summary>
	private void CountSimSession()
	{
		m_bSimSessionCounted = true;
		System.Array.Copy(m_aSimSessionDates, 0, m_aSimSessionDates, 1, m_aSimSessionDates.Length - 1);
		m_aSimSessionDates[0] = time();
		CompleteSimLevels(eAchievement.AID_CONSISTENT_LEVEL_1, System.Array.FindAll(m_aSimSessionDates, date => date > time() - 86400.0 * 7).Length);
	}

	/// <summary>
	/// The lab's part of a day's end, once the day has stopped and SimDayCompleteMenu's condition is
	/// set. A won day is rated as the ratings tip tells: no mistake 3 stars, fewer than 3 mistakes 2,
	/// else 1; a mistake is a star the day lost, to a wrong search, an item let through or a false
	/// positive, each counted once.
	/// The day keeps its best rating, gives the lab achievements, and moves the lab's progress past
	/// it when it was the furthest day; reaching a new tier starts its unlock age and
	/// SimMissionSelect's new-tier moment. Then SimDayCompleteMenu opens.
	/// </summary>
	private void EndSimDay(bool bWon)
	{
		m_bSimDayWon = bWon;
		if (bWon)
		{
			int nMistakes = 3 - m_iRating;
			m_iRating = nMistakes == 0 ? 3 : (nMistakes < 3 ? 2 : 1);
			int iIndex = SimIndex(m_iCurrentLevel, m_iCurrentDay);
			m_aSimRatings[iIndex] = Mathf.Max(m_aSimRatings[iIndex], m_iRating);

			SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_FRESH_START);
			if (!m_bSimSessionCounted)
				CountSimSession();
			eSimChallenge eChallenge = GetCurrentSimGameDay().m_eSimChallenge;
			if (eChallenge == eSimChallenge.SCI_ASSESSMENT)
				SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_GRADUATION);
			if (eChallenge == eSimChallenge.SCI_SPEED && GetRating() == 3)
				SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_JUST_IN_TIME);
			if (eChallenge == eSimChallenge.SCI_LOW_PREVALENCE && GetRating() == 3)
				SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_HARTLEY_THERE);

			int iNextLevel = m_iCurrentDay + 1 < GetNumDaysInSimLevel(m_iCurrentLevel) ? m_iCurrentLevel : m_iCurrentLevel + 1;
			int iNextDay = iNextLevel == m_iCurrentLevel ? m_iCurrentDay + 1 : 0;
			if (iNextLevel < SimLevels.GetNumLevels() && SimIndex(iNextLevel, iNextDay) > SimIndex(m_iSimLevel, m_iSimDay))
			{
				if (iNextLevel != m_iSimLevel)
				{
					m_TierUnlockDate = time();
					SimMissionSelect.s_Instance.NewTier();
				}
				m_iSimLevel = iNextLevel;
				m_iSimDay = iNextDay;
			}
		}
		m_MenuManager.SetOverlayPage(SimDayCompleteMenu.s_Instance);
	}

	/// <summary>
	/// A won day's score becomes the mission's high score when it beats it.
	/// </summary>
	public void UpdateHighScore()
	{
		int iIndex = SimIndex(m_iCurrentLevel, m_iCurrentDay);
		if (m_bSimDayWon && m_iScore > m_aSimHighScores[iIndex])
			m_aSimHighScores[iIndex] = m_iScore;
	}

	/// <summary>
	/// A won assessment (Big Plane) challenge: the weekly wait starts again, and the best score is
	/// kept.
	/// </summary>
	public void AssessmentChallengeCompleted()
	{
		m_nAssessmentChallengesCompleted++;
		m_LastAssessmentChallengeDate = time();
		m_iAssessmentChallengeHiScore = Mathf.Max(m_iAssessmentChallengeHiScore, m_iScore);
		if (m_nAssessmentChallengesCompleted >= 5)
			SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_STEVIES_WONDER);
	}

	/// <summary>
	/// Marking a bag without prohibited items; in an accuracy challenge it loses the day.
	/// </summary>
	public void AddFalsePositive()
	{
		m_nFalsePositives++;
		if (isAccuracyChallenge())
			FalsePositiveGameOver();
	}

	/// <summary>
	/// An accuracy challenge lost by a mistake ends the day with the false positive condition.
	/// </summary>
	public void FalsePositiveGameOver()
	{
		LoseDay("FALSE_POSITIVE");
	}

	// The device and outside services: sound and music, saved progress, the
	// analytics session, ads and the screenshot that ShareMenu posts.

	private byte[]						m_aScreenShot = null;
	private AudioSource[]				m_aSfx = new AudioSource[(int)eSounds.GMS_NUM_SOUNDS];
	private AudioSource					m_Music = null;
	private string						m_szMusicName = "Menu_music";
	private bool						m_bMusicPaused = false;

	/// <summary>
	/// Each sound has its own source, made on first use, and its clip is named by the eSounds value.
	/// Sounds from GMS_LOOP_SOUNDS on loop until stopped, and asking for a loop that already runs
	/// lets it run on.
	/// </summary>
	private AudioSource GetSfx(eSounds eSound)
	{
		if (m_aSfx[(int)eSound] == null)
		{
			m_aSfx[(int)eSound] = gameObject.AddComponent<AudioSource>();
			m_aSfx[(int)eSound].clip = Resources.Load(eSound.ToString(), typeof(AudioClip)) as AudioClip;
			m_aSfx[(int)eSound].loop = eSound >= eSounds.GMS_LOOP_SOUNDS;
		}
		return m_aSfx[(int)eSound];
	}

	public void PlaySoundFx(eSounds eSound)
	{
		if (!Settings.s_Instance.GetSoundOn())
			return;
		AudioSource source = GetSfx(eSound);
		if (!source.loop)
			source.PlayOneShot(source.clip);
		else if (!source.isPlaying)
			source.Play();
	}

	public void StopSoundFx(eSounds eSound)				{ GetSfx(eSound).Stop(); }
	public void SetSfxPitch(eSounds eSound, float fPitch)	{ GetSfx(eSound).pitch = fPitch; }
	public void SetSfxVolume(eSounds eSound, float fVolume)	{ GetSfx(eSound).volume = fVolume; }

	public void StopAllLoopingSfx()
	{
		for (int i = (int)eSounds.GMS_LOOP_SOUNDS; i < (int)eSounds.GMS_NUM_SOUNDS; i++)
		{
			if (m_aSfx[i] != null)
				m_aSfx[i].Stop();
		}
	}

	/// <summary>
	/// The name is kept even while music is off, so StartMusic can play it when it is switched on.
	/// A track that already plays is not restarted.
	/// </summary>
	public void PlayMusic(string pszName)
	{
		if (m_Music != null && m_szMusicName == pszName && m_Music.isPlaying)
			return;
		m_szMusicName = pszName;
		StopMusic();
		StartMusic();
	}

	public void StartMusic()
	{
		if (!Settings.s_Instance.GetMusicOn())
			return;
		if (m_Music == null)
		{
			GameObject music = new GameObject("Music");
			music.transform.SetParent(transform, false);
			m_Music = music.AddComponent<AudioSource>();
			m_Music.loop = true;
		}
		if (m_bMusicPaused)
		{
			m_bMusicPaused = false;
			m_Music.UnPause();
		}
		else if (!m_Music.isPlaying)
		{
			m_Music.clip = Resources.Load(m_szMusicName, typeof(AudioClip)) as AudioClip;
			m_Music.Play();
		}
	}

	public void StopMusic()
	{
		m_bMusicPaused = false;
		if (m_Music != null)
			m_Music.Stop();
	}

	public void PauseMusic()
	{
		if (m_Music != null && m_Music.isPlaying)
		{
			m_bMusicPaused = true;
			m_Music.Pause();
		}
	}

	/// <summary>
	/// Writes the whole progress to Game.Sav beside Settings.Sav, as Settings does: a flat list of
	/// big-endian chunks. Every call writes everything. From the callers, bNotify is true where the
	/// autosave notice may show (ResultsScreen times its share pop-up around it) and bDayDone is
	/// false for a lab day that was not won; neither a notice nor a score service exists here.
	/// </summary>
	public void Save(bool bNotify = true, bool bDayDone = true)
	{
		IFFWriter iFFWriter = new IFFWriter();
		if (!iFFWriter.Open("Game.Sav"))
			return;
		iFFWriter.WriteCU32(1196638550u, 0u);												// GSAV
		iFFWriter.WriteCU32(1447383635u, 1u);												// VERS
		iFFWriter.WriteCU32(1112884043u, (uint)(m_Wallet.GetBucks() + m_Wallet.GetQueuedAward()));	// BUCK
		iFFWriter.WriteCU32(1129076300u, (uint)m_iCareerLevel);								// CLVL
		iFFWriter.WriteCU32(1128546649u, (uint)m_iCareerDay);								// CDAY
		iFFWriter.WriteCU32(1212764995u, (uint)m_iHighScore);								// HISC
		WriteInts(iFFWriter, 1129464148u, m_aChallengeRatings);								// CRAT
		WriteFlags(iFFWriter, 1128350536u, m_abAchievements);								// CACH
		WriteFlags(iFFWriter, 1347900752u, m_abHavePowerup);								// PWUP
		iFFWriter.BeginChunk(1397509972u);													// SLOT
		iFFWriter.WriteU32((uint)m_aPowerupSlots.Length);
		for (int i = 0; i < m_aPowerupSlots.Length; i++)
			iFFWriter.WriteU32((uint)m_aPowerupSlots[i]);
		iFFWriter.EndChunk();
		WriteFlags(iFFWriter, 1398036812u, m_abHaveStylePack);								// STYL
		WriteFlags(iFFWriter, 1095782996u, m_abHaveAirport);								// APRT
		iFFWriter.WriteCU32(1129534553u, (uint)m_iCurrentStylePack);						// CSTY
		iFFWriter.WriteCU32(1397511756u, (uint)m_iSimLevel);								// SLVL
		iFFWriter.WriteCU32(1396982105u, (uint)m_iSimDay);									// SDAY
		WriteInts(iFFWriter, 1397899604u, m_aSimRatings);									// SRAT
		WriteInts(iFFWriter, 1397248835u, m_aSimHighScores);								// SHSC
		iFFWriter.WriteCU32(1095975758u, (uint)m_nAssessmentChallengesCompleted);			// ASCN
		iFFWriter.WriteCU32(1095977043u, (uint)m_iAssessmentChallengeHiScore);				// ASHS
		iFFWriter.WriteCR64(1095976020u, m_LastAssessmentChallengeDate);					// ASDT
		iFFWriter.WriteCR64(1414874196u, m_TierUnlockDate);									// TUDT
		iFFWriter.WriteCU32(1397248580u, (uint)((ShareMenu.GetInstance().GetDailyReportShared() ? 1 : 0) | (ShareMenu.GetInstance().GetBagOfTheDayShared() ? 2 : 0)));	// SHRD
		iFFWriter.WriteString(1396785992u, SimAchievements.GetInstance().GetSaveData());	// SACH
		WriteInts(iFFWriter, 1396919892u, m_aSimCounts);									// SCNT
		iFFWriter.BeginChunk(1397965908u);													// SSDT
		iFFWriter.WriteU32((uint)m_aSimSessionDates.Length);
		for (int i = 0; i < m_aSimSessionDates.Length; i++)
			iFFWriter.WriteR64(m_aSimSessionDates[i]);
		iFFWriter.EndChunk();
		m_LogBook.Save(1280264002u, iFFWriter);												// LOGB
		iFFWriter.Close();
	}

	private static void WriteFlags(IFFWriter iFFWriter, uint chunkID, bool[] abFlags)
	{
		iFFWriter.BeginChunk(chunkID);
		iFFWriter.WriteU32((uint)abFlags.Length);
		for (int i = 0; i < abFlags.Length; i++)
			iFFWriter.WriteU8((byte)(abFlags[i] ? 1 : 0));
		iFFWriter.EndChunk();
	}

	/// <summary>
	/// Takes an int array of any rank, row by row.
	/// </summary>
	private static void WriteInts(IFFWriter iFFWriter, uint chunkID, System.Array aValues)
	{
		int[] aInts = new int[aValues.Length];
		System.Buffer.BlockCopy(aValues, 0, aInts, 0, aInts.Length * 4);
		iFFWriter.BeginChunk(chunkID);
		iFFWriter.WriteU32((uint)aInts.Length);
		for (int i = 0; i < aInts.Length; i++)
			iFFWriter.WriteU32((uint)aInts[i]);
		iFFWriter.EndChunk();
	}

	private static void ReadInts(MEMFile rFile, System.Array aValues)
	{
		int[] aInts = new int[rFile.ReadU32()];
		for (int i = 0; i < aInts.Length; i++)
			aInts[i] = (int)rFile.ReadU32();
		System.Buffer.BlockCopy(aInts, 0, aValues, 0, Mathf.Min(aInts.Length, aValues.Length) * 4);
	}

	/// <summary>
	/// A stored count longer than the array is read but not kept; a shorter one leaves the rest.
	/// </summary>
	private static void ReadFlags(MEMFile rFile, bool[] abFlags)
	{
		int num = (int)rFile.ReadU32();
		for (int i = 0; i < num; i++)
		{
			bool bFlag = rFile.ReadU8() == 1;
			if (i < abFlags.Length)
				abFlags[i] = bFlag;
		}
	}

	/// <summary>
	/// Reads Game.Sav if there is one; a missing file or chunk leaves the starting values.
	/// </summary>
	private void LoadProgress()
	{
		// A challenge never finished has no rating (-1); a finished one keeps its best, 0 to 3.
		for (int i = 0; i < m_aChallengeRatings.Length; i++)
			m_aChallengeRatings[i / m_aChallengeRatings.GetLength(1), i % m_aChallengeRatings.GetLength(1)] = -1;
		ProgressFile file = new ProgressFile();
		if (file.OpenFile("Game.Sav"))
			file.ParseFile();
	}

	private class ProgressFile : IFFReader
	{
		public override bool OnChunck(uint chunkID, uint size, MEMFile rFile)	{ return s_Instance.OnProgressChunk(chunkID, rFile); }
		public override bool isStandardIFF()								{ return false; }
	}

	private bool OnProgressChunk(uint chunkID, MEMFile rFile)
	{
		switch (chunkID)
		{
		case 1112884043u:
			m_Wallet.SetBucks((int)rFile.ReadU32());
			break;
		case 1129076300u:
			m_iCareerLevel = (int)rFile.ReadU32();
			break;
		case 1128546649u:
			m_iCareerDay = (int)rFile.ReadU32();
			break;
		case 1212764995u:
			m_iHighScore = (int)rFile.ReadU32();
			break;
		case 1129464148u:
			ReadInts(rFile, m_aChallengeRatings);
			break;
		case 1128350536u:
			ReadFlags(rFile, m_abAchievements);
			break;
		case 1347900752u:
			ReadFlags(rFile, m_abHavePowerup);
			break;
		case 1397509972u:
		{
			int num = (int)rFile.ReadU32();
			for (int i = 0; i < num; i++)
			{
				ePowerUps eId = (ePowerUps)rFile.ReadU32();
				if (i < m_aPowerupSlots.Length)
					m_aPowerupSlots[i] = eId;
			}
			break;
		}
		case 1398036812u:
			ReadFlags(rFile, m_abHaveStylePack);
			break;
		case 1095782996u:
			ReadFlags(rFile, m_abHaveAirport);
			break;
		case 1129534553u:
			m_iCurrentStylePack = (int)rFile.ReadU32();
			break;
		case 1397511756u:
			m_iSimLevel = (int)rFile.ReadU32();
			break;
		case 1396982105u:
			m_iSimDay = (int)rFile.ReadU32();
			break;
		case 1397899604u:
			ReadInts(rFile, m_aSimRatings);
			break;
		case 1397248835u:
			ReadInts(rFile, m_aSimHighScores);
			break;
		case 1095975758u:
			m_nAssessmentChallengesCompleted = (int)rFile.ReadU32();
			break;
		case 1095977043u:
			m_iAssessmentChallengeHiScore = (int)rFile.ReadU32();
			break;
		case 1095976020u:
			m_LastAssessmentChallengeDate = rFile.ReadR64();
			break;
		case 1414874196u:
			m_TierUnlockDate = rFile.ReadR64();
			break;
		case 1397248580u:
		{
			uint uShared = rFile.ReadU32();
			ShareMenu.GetInstance().SetDailyReportShared((uShared & 1) != 0);
			ShareMenu.GetInstance().SetBagOfTheDayShared((uShared & 2) != 0);
			break;
		}
		case 1396785992u:
		{
			string szAchievements;
			rFile.ReadString(out szAchievements, 256u);
			SimAchievements.GetInstance().Load(szAchievements);
			break;
		}
		case 1396919892u:
			ReadInts(rFile, m_aSimCounts);
			break;
		case 1397965908u:
		{
			int num = (int)rFile.ReadU32();
			for (int i = 0; i < num; i++)
			{
				double date = rFile.ReadR64();
				if (i < m_aSimSessionDates.Length)
					m_aSimSessionDates[i] = date;
			}
			break;
		}
		case 1280264002u:
			m_LogBook.Load(rFile, false);
			break;
		}
		return true;
	}

	public void RetryRequestAd(string zoneId)			{ AdColony.Ads.RequestInterstitialAd(zoneId); }

	/// <summary>
	/// Entering the lab counts as a new analytics session, and as a new lab visit for Consistent.
	/// </summary>
	public void SessionStarted()						{ m_bSimSessionCounted = false; Analytics.getInstance().startGameSession(); }

	/// <summary>
	/// Reads the screen into a PNG at once, so ScreenShotTaken is true straight after.
	/// </summary>
	public void TakeScreenShot()
	{
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		texture.ReadPixels(new UnityEngine.Rect(0, 0, Screen.width, Screen.height), 0, 0);
		texture.Apply();
		m_aScreenShot = texture.EncodeToPNG();
	}

	public bool ScreenShotTaken()						{ return m_aScreenShot != null; }
	public byte[] GetScreenShot()						{ return m_aScreenShot; }
}
