using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's start and its one object. It builds what the scene held (the menu and game
/// containers, the shared sprites and templates, the game's components and every menu page),
/// turns the frame's touches into TouchEvents, and drives the menus and the running day.
/// Its members are split over partial files by theme: GameMaster.Day.cs (the day's play),
/// GameMaster.Shop.cs (the owner's goods), GameMaster.Lab.cs (the lab) and
/// GameMaster.System.cs (sound, saving, sharing).
/// </summary>
public partial class GameMaster : MonoBehaviour
{
	public static GameMaster			s_Instance = null;
	public static string				s_szAppVersion = "1.0";
	public static int					s_AppBuildNumber = 1;

	public const int					MENU_ORDER_MAX = 2000;
	public const int					PLATE_SORTING_ORDER = 1500;

	public enum eAirportId
	{
		AID_TUTORIAL,
		AID_HONOLULU,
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
}
