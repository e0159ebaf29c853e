/*
 * Drives the in-game heads-up display: Init looks up the scene objects and sprites once, ReSet
 * returns every widget to hidden and idle, and Tick advances a set of small per-widget state
 * machines before calling Render to position, scale and toggle the objects. Public calls such as
 * StartMoveIn, OpenIllegalItemPopUp, StartAMPopUp, SetHurryUp or Achievement only set a state and
 * a start angle, and all motion happens in later Tick calls. Most pop-ins run an angle from 1.5 PI
 * down to 0 and scale by 1 + sin(angle) * lin squared, giving 0 at the start, a small overshoot
 * and 1 at rest. Simulator mode hides the normal timer plate, score and stars and shows a separate
 * text column instead. Init must run before ReSet, Tick or Render, because all of them dereference
 * the objects it finds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Hud : MonoBehaviour
{
	/// <summary>
	/// Public sprite; ReSet puts m_SecurityStar on all four normal stars, and Render swaps in
	/// m_SecurityStarCrossed for each breach.
	/// </summary>
	public Sprite m_SecurityStar;
	public Sprite m_SecurityStarCrossed;
	private Sprite m_hSimSmallStar;
	private Sprite m_hSimSmallCross;
	/// <summary>
	/// Filled by Init with 35 sprites: indices 0 to 31 hold timer_031 down to timer_000, 32 holds
	/// timer_000 again, and 33 and 34 hold timer_032 and timer_033 for the times-up sequence;
	/// Render indexes it with m_iTimerFrame.
	/// </summary>
	private Sprite[] m_aTimerFrames;
	private Sprite m_hSimIllegalItemPopUpTop;
	private Sprite m_hSimIllegalItemPopUpMiddle;
	private Sprite m_hSimIllegalItemPopUpBottom;
	private Sprite m_hIllegalItemPopUpTop;
	private Sprite m_hIllegalItemPopUpMiddle;
	private Sprite m_hIllegalItemPopUpBottom;

	private GameObject m_FlightTimerPlate;
	private GameObject m_FlightTimer;
	private GameObject m_FlightNum;
	private GameObject m_NumFlights;
	private GameObject m_Score;
	private GameObject m_ScorePlate;
	private GameObject m_TalkBalloonTop;
	private GameObject m_TalkBalloonMiddle;
	private GameObject m_TalkBalloonBottom;
	private GameObject[] m_aTalkBalloonTexts;
	private GameObject m_TalkBalloonWaitText;
	private GameObject[] m_aSecurityStars = new GameObject[4];

	/// <summary>
	/// Selects the row of s_SlotX and s_SlotY, whose rows cover 1 to 3 items; the per-item arrays
	/// below also hold three entries, so at most three items fit per opening.
	/// </summary>
	private int m_nMaxIllegalPopUpItems;
	private eIllegalItemPopUpState m_IllegalItemPopUpState;
	/// <summary>
	/// 0 when the balloon is collapsed at its start point, 1 when fully open at
	/// m_vecIllegalItemPopUpTarget; it moves at 4 per second, so opening or closing takes 0.25 s.
	/// </summary>
	private float m_IllegalItemAnimLerp;
	/// <summary>
	/// Counts up in IIPS_FULL to add a dot every 0.2 s; SetPopUpText parks it at -1000 so no dots
	/// are added for about 1000 s.
	/// </summary>
	private float m_PopUpWaitTimer;

	/// <summary>
	/// Per-item sine angle for an item's pop: it starts at PI/4, climbs to a cap of 2 PI/3, and the
	/// item's layers are scaled by 1.2 * sin of it.
	/// </summary>
	private float[] m_aIllegalItemPopUpScale = new float[3];
	/// <summary>
	/// Per-item fade of the "+score" text, from 1 to 0 over one second.
	/// </summary>
	private float[] m_aIllegalItemPopUpScoreLerp = new float[3];
	private int[] m_aIllegalItemPopUpScores = new int[3];
	private BaggageItem[] m_apIllegalPopUpItems = new BaggageItem[3];
	private int m_nIllegalPopUpItems;
	private Vector3 m_vecIllegalItemPopUpCurPos;
	private float m_IllegalItemPopUpScale;
	/// <summary>
	/// Sprite objects created for every layer of every added item, in the order added; Tick walks
	/// this list item by item using each item's m_nLayers, so the order must match
	/// m_apIllegalPopUpItems.
	/// </summary>
	private List<GameObject> m_lIllegalPopUpItemLayers = new List<GameObject>();
	
	private int m_iCurrentAirCraft;
	private int m_nAirCrafts;

	/// <summary>
	/// 0 with the timer plate off screen, 1 when moved in; changed at 4 per second.
	/// </summary>
	private float m_TimerPlatePos;
	private float m_GlowAngle;

	// air marshal stuff
	private bool m_bAMOk;
	/// <summary>
	/// Air marshal popup: MOVE_IN, RUNNING for a short display, MOVE_OUT, then WAIT_NEXT once
	/// hidden.
	/// </summary>
	private eHudState m_AMState;
	private float m_AMAngle;
	private float m_AMBadgeAngle;
	private float m_AMDispTimer;
	private GameObject m_AMBadge;
	private GameObject m_AMOk;
	private Sprite m_hAMOk;
	private Sprite m_hAMFail;

	// time warp stuff
	private eHudState m_FlightCrewDelayedState;
	/// <summary>
	/// Pop angle while the banner moves in or out; in HS_RUNNING it is reused as a hold timer
	/// counting up to 0.5 s.
	/// </summary>
	private float m_FlightCrewDelayedAngle;
	/// <summary>
	/// Current x of the banner, its rest x and the distance it travels in from off screen; Init
	/// derives the last two from the view width.
	/// </summary>
	private float m_FlightCrewDelayedPosX;
	private float m_FlightCrewDelayedTargetX;
	private float m_FlightCrewDelayedAmpX;
	private GameObject m_FlightCrewDelayed;
	/// <summary>
	/// Timer plate offset written by Tick while the plate moves; Render adds the view width to it,
	/// and EmitSmoke uses it to put smoke on the timer dial.
	/// </summary>
	private Vector3 m_vCurPos;

	// super scanner streak
	private int m_SSSBonus;
	private eHudState m_SSSState;
	private float m_SSSAngle;
	private float m_SSSGlowAngle;
	private float m_SSSGlowScale;
	/// <summary>
	/// Simulator glow burst: reset to 1 on each nonzero bonus and raised to 2 at 4 per second,
	/// which Render turns into a glow scale of 1 to 2 with alpha falling from 1 to 0.
	/// </summary>
	private float m_fSimGlowScale;
	private GameObject m_hSSSBadge;
	private GameObject m_hSSSPlate;
	private GameObject m_hSSSGlow1;
	private GameObject m_hSSSGlow2;
	private GameObject m_hSSSBonus;

	// accuracy challenge
	private GameObject m_SimSSSPlate;
	private GameObject m_SimSSSGlow;
	private GameObject m_SimSSSBonus;
	private GameObject m_SimSSSLabel;
	private GameObject m_SimScore;
	private GameObject m_SimScoreLabel;
	private GameObject m_SimSecurityLabel;
	private GameObject m_SimTimer;
	private GameObject m_SimTimerLabel;
	private GameObject m_SimFlightLabel;
	private GameObject m_SimFlightNum;
	private GameObject m_SimNumFlights;
	private GameObject m_SimFlightLabelDivider;
	private GameObject[] m_aSimSecurityStars = new GameObject[4];

	// timer
	private eHudState m_State;
	/// <summary>
	/// Fraction of flight time left, as stored by SetCurrentTime; in HS_RUNNING Tick maps it to
	/// timer frame (int)(m_Time * 32).
	/// </summary>
	private float m_Time;
	private int m_iTimerFrame;
	/// <summary>
	/// Delay before the second times-up frame.
	/// </summary>
	private float m_StateTimer;
	
    // pause helper stuff
	private float m_PauseHelperAngle;
	private float m_PauseHelperPulseAngle;
	/// <summary>
	/// 0 pops the pause hint in, 1 to 7 count pulses, 8 pops it out and 9 means finished and
	/// hidden; ReSet starts at 9 where the hint is not used.
	/// </summary>
	private int m_PauseHelperCounter;
	private GameObject m_PauseHelper;
	
    // hurry up stuff
    private eIllegalItemPopUpState m_HurryUpState;
    private float m_HurryUpPopUpAngle;
    private float m_HurryUpPulseAngle;
    /// <summary>
    /// Pause before each pulse of the hurry-up sign.
    /// </summary>
    private float m_HurryUpDelay;
    /// <summary>
    /// Latest value passed to SetHurryUp; Tick reads it at the end of the pop-in and after each
    /// pulse to decide whether to keep pulsing.
    /// </summary>
    private bool m_bContinueHurryUp;
    private GameObject m_HurryUp;
    
    // achievement popup stuff
    private eIllegalItemPopUpState m_AchievementPopupState;
    private float m_AchievementPopupAngle;
    private float m_AchievementPopupTimer;
    private GameObject m_AchievementPopup;
    private GameObject m_AchievementIcon;
    private GameObject m_AchievementDescription;
    
    /// <summary>
    /// Offsets of each item picture from the balloon centre, indexed by [max items - 1][item
    /// index]. With two items they sit at (-105, -65) and (105, 115); with three, the third goes to
    /// (-105, 115). Only the first n entries of row n-1 are read.
    /// </summary>
    private static int[][] s_SlotX = new int[][]
		{
			new int[]{      0,        0,        0},
			new int[]{   -105,      105,        0},
			new int[]{   -105,      105,     -105}
		};
	private static int[][] s_SlotY = new int[][]
		{
			new int[]{     30,        0,        0},
			new int[]{    -65,      115,        0},
			new int[]{    -65,       15,      115}
		};

	/// <summary>
	/// Balloon centre when collapsed; ReSet picks it by simulator mode.
	/// </summary>
	private Vector3 m_vecIllegalItemPopUp;
	private Vector3 m_vecIllegalItemPopUpTarget;
	/// <summary>
	/// Full path from start to target, not a per-second speed: position = start + this *
	/// m_IllegalItemAnimLerp.
	/// </summary>
	private Vector3 m_vecIllegalItemPopUpVelocity;
	/// <summary>
	/// Rest offset of the timer plate before the view width is added.
	/// </summary>
	private Vector3 m_vecAnchorPos;

	/// <summary>
	/// call after instantiation and before game begins
	/// </summary>
	public void Init()
	{
		// GameObject.Find only returns active objects, so every named HUD object must exist and be
		// active when Init runs; a failed lookup leaves a null that later calls dereference.
		m_aSecurityStars[0] = GameObject.Find("SecurityStar_0");
		m_aSecurityStars[1] = GameObject.Find("SecurityStar_1");
		m_aSecurityStars[2] = GameObject.Find("SecurityStar_2");
		m_aSecurityStars[3] = GameObject.Find("SecurityStar_3");

		m_aSimSecurityStars[0] = GameObject.Find("SimSecurityStar_0");
		m_aSimSecurityStars[1] = GameObject.Find("SimSecurityStar_1");
		m_aSimSecurityStars[2] = GameObject.Find("SimSecurityStar_2");
		m_aSimSecurityStars[3] = GameObject.Find("SimSecurityStar_3");

		// Half view sizes turn centre-relative offsets into positions measured from the view's
		// corner.
		int halfwidth = GameMaster.s_Instance.GetViewWidth() >> 1;
		int halfheight = GameMaster.s_Instance.GetViewHeight() >> 1;
		
		m_vecAnchorPos = new Vector3(116f, 42f);
		m_vecIllegalItemPopUpTarget = new Vector3(0f, 128f);

		// The delayed banner rests 130 past the centre, and its travel distance puts the start 200
		// past the right edge: with a 1024 wide view the rest x is 642, the amplitude 1024 - 642 +
		// 200 = 582, and the start 642 + 582 = 1224.
		m_FlightCrewDelayedTargetX = halfwidth + 130;
		m_FlightCrewDelayedAmpX = GameMaster.s_Instance.GetViewWidth() - m_FlightCrewDelayedTargetX + 200;
		m_FlightCrewDelayedState = eHudState.HS_WAIT_NEXT;
		m_FlightCrewDelayed = GameObject.Find("FlightCrewDelayed");

		m_FlightTimerPlate = GameObject.Find("FlightTimerPlate");
		m_FlightTimer = GameObject.Find("FlightTimer");
		m_FlightNum = GameObject.Find("FlightNum");
		m_NumFlights = GameObject.Find("NumFlights");
		m_Score = GameObject.Find("ScoreBoard");
		m_ScorePlate = GameObject.Find("ScorePlate");
		m_TalkBalloonTop = GameObject.Find("TalkBalloonTop");
		m_TalkBalloonMiddle = GameObject.Find("TalkBalloonMiddle");
		m_TalkBalloonBottom = GameObject.Find("TalkBalloonBottom");
		m_aTalkBalloonTexts = new GameObject[3];
		m_aTalkBalloonTexts[0] = GameObject.Find("TalkBalloonText_0");
		m_aTalkBalloonTexts[1] = GameObject.Find("TalkBalloonText_1");
		m_aTalkBalloonTexts[2] = GameObject.Find("TalkBalloonText_2");
		m_TalkBalloonWaitText = GameObject.Find("TalkBalloonWaitText");

		// The wait text goes to the balloon's open centre, m_vecIllegalItemPopUpTarget shifted by
		// half the view.
		Vector3 apos = m_TalkBalloonWaitText.transform.localPosition;
		apos = m_vecIllegalItemPopUpTarget;
		apos.x += halfwidth;
		apos.y += halfheight;
		m_TalkBalloonWaitText.transform.localPosition = apos;
		m_PauseHelper = GameObject.Find("PauseHelper");

		// Puts the pause hint flush with the view's right edge: x is the view width minus half the
		// sprite's width, at y 80; the hurry-up sign below reuses this y.
		apos.x = GameMaster.s_Instance.GetViewWidth() - m_PauseHelper.GetComponent<SpriteRenderer>().sprite.rect.width * 0.5f;
		apos.y = 80;
		m_PauseHelper.transform.localPosition = apos;
        
        m_HurryUp = GameObject.Find("HurryUp");

        apos.x = GameMaster.s_Instance.GetViewWidth() - m_HurryUp.GetComponent<SpriteRenderer>().sprite.rect.width * 0.5f;
        m_HurryUp.transform.localPosition = apos;

		// The streak badge, plate and glows are centred horizontally; the bonus text sits 10 lower
		// in y than the plate.
		m_hSSSBadge = GameObject.Find("SuperScannerStreakBadge");
		m_hSSSPlate = GameObject.Find("SuperScannerStreakPlate");
		m_hSSSGlow1 = GameObject.Find("SuperScannerStreakGlow1");
		m_hSSSGlow2 = GameObject.Find("SuperScannerStreakGlow2");
		m_hSSSBonus = GameObject.Find("SuperScannerStreakBonus");

		apos.x = halfwidth;
		apos.y = 168;
		m_hSSSBadge.transform.localPosition = apos;
		apos.y = 233;
		m_hSSSPlate.transform.localPosition = apos;
		m_hSSSGlow1.transform.localPosition = apos;
		m_hSSSGlow2.transform.localPosition = apos;
		apos.y -= 10;
		m_hSSSBonus.transform.localPosition = apos;
		
		m_AchievementPopup = GameObject.Find("AchievementPopup");
		m_AchievementDescription = GameObject.Find("AchievementDescription");
		m_AchievementIcon = GameObject.Find("AchievementIcon");

		m_AMBadge = GameObject.Find("AirMarshalBadge");
		m_AMOk = GameObject.Find("AirMarshalOk");
		// Air marshal result sprites come from the shared box table; Render picks between them by
		// m_bAMOk.
		m_hAMOk = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.MENU_GIANTCHECK];
		m_hAMFail = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.MENU_GIANT_X];

		// Dial frames are loaded in reverse so that a larger index means more time left: index i
		// loads timer_(31 - i), e.g. index 0 loads timer_031 and index 31 loads timer_000.
		m_aTimerFrames = new Sprite[35];
		
		for(int i = 0; i < 32; i++)
		{
			string name = string.Format("Sprites/HUD/timer_{0:D3}", 31 - i);
			m_aTimerFrames[i] = Resources.Load(name, typeof(Sprite)) as Sprite;
		}
		
		// Index 32 is what an m_Time of 1 maps to in HS_RUNNING and what StartMoveIn sets; 33 and
		// 34 are shown by StartTimesUp and by the second times-up step.
		m_aTimerFrames[32] = Resources.Load("Sprites/HUD/timer_000", typeof(Sprite)) as Sprite;
		m_aTimerFrames[33] = Resources.Load("Sprites/HUD/timer_032", typeof(Sprite)) as Sprite;
		m_aTimerFrames[34] = Resources.Load("Sprites/HUD/timer_033", typeof(Sprite)) as Sprite;

		m_hIllegalItemPopUpTop = Resources.Load("Sprites/HUD/talkballoon_top", typeof(Sprite)) as Sprite;
		m_hIllegalItemPopUpMiddle = Resources.Load("Sprites/HUD/talkballoon_middle", typeof(Sprite)) as Sprite;
		m_hIllegalItemPopUpBottom = Resources.Load("Sprites/HUD/talkballoon_bottom", typeof(Sprite)) as Sprite;

		m_hSimIllegalItemPopUpTop = Resources.Load("Sprites/lab/sim_talkballoon_top", typeof(Sprite)) as Sprite;
		m_hSimIllegalItemPopUpMiddle = Resources.Load("Sprites/lab/sim_talkballoon_middle", typeof(Sprite)) as Sprite;
		m_hSimIllegalItemPopUpBottom = Resources.Load("Sprites/lab/sim_talkballoon_bottom", typeof(Sprite)) as Sprite;

		m_hSimSmallStar = Resources.Load("Sprites/lab/sim_securitystar", typeof(Sprite)) as Sprite;
		m_hSimSmallCross = Resources.Load("Sprites/lab/sim_securitystar_empty", typeof(Sprite)) as Sprite;

		m_SimSSSPlate = GameObject.Find("SimSSSPlate");
		m_SimSSSGlow = GameObject.Find("SimSSSGlow");
		m_SimSSSBonus = GameObject.Find("SimSSSBonus");
		m_SimSSSLabel = GameObject.Find("SimSSSLabel");
		m_SimScore = GameObject.Find("SimScore");
		m_SimScoreLabel = GameObject.Find("SimScoreLabel");
		m_SimSecurityLabel = GameObject.Find("SimSecurityLabel");
		m_SimTimer = GameObject.Find("SimTimer");
		m_SimTimerLabel = GameObject.Find("SimTimerLabel");
		m_SimFlightLabel = GameObject.Find("SimFlightLabel");
		m_SimFlightLabelDivider = GameObject.Find("SimFlightLabelDivider");
		m_SimFlightNum = GameObject.Find("SimFlightNum");
		m_SimNumFlights = GameObject.Find("SimNumFlights");

		// Centres the score plate horizontally and keeps its y as placed in the scene.
		GameObject scoreplate = GameObject.Find("ScorePlate");
		apos = scoreplate.transform.localPosition;
		apos.x = halfwidth;
		scoreplate.transform.localPosition = apos;

		// ReSet needs m_vecIllegalItemPopUpTarget and the objects found above, so this call must
		// stay last.
		ReSet();
	}
	
	/// <summary>
	/// Re set for a new game or if we restart the game
	/// </summary> 
	public void ReSet()
	{
		// The balloon's start point and travel path depend on the mode at the time of this call,
		// so a mode change shows only after the next ReSet.
		m_vecIllegalItemPopUp = GameMaster.s_Instance.GetSimulatorMode() ? new Vector3(38, -60) : new Vector3(60, -76);
		m_vecIllegalItemPopUpVelocity = m_vecIllegalItemPopUpTarget - m_vecIllegalItemPopUp;
		m_AchievementPopupState = eIllegalItemPopUpState.IIPS_IDLE;
        m_AchievementPopup.GetComponent<SpriteRenderer>().enabled = false;
        m_AchievementDescription.GetComponent<Text>().enabled = false;
        m_AchievementIcon.GetComponent<SpriteRenderer>().enabled = false;
		// The simulator and normal achievement popups differ in backdrop, font, text offset and
		// text box width (290 against 380).
		if(GameMaster.s_Instance.GetSimulatorMode())
		{
			m_AchievementPopup.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_ACHIEVEMENT_BACKDROP];
			m_AchievementDescription.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallSimFont;
			Vector3 pos = m_AchievementDescription.transform.localPosition;
			pos.y = 2;
			pos.x = -110;
			m_AchievementDescription.transform.localPosition = pos;
			m_AchievementDescription.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 290);
		}
		else
		{
			m_AchievementPopup.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SCANNER_ACHIEVEMENTPOPUP];
			m_AchievementDescription.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
			Vector3 pos = m_AchievementDescription.transform.localPosition;
			pos.y = 6;
			pos.x = -124;
			m_AchievementDescription.transform.localPosition = pos;
			m_AchievementDescription.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 380);
		}
		// Sets the text to the font's own size.
		m_AchievementDescription.GetComponent<Text>().fontSize = m_AchievementDescription.GetComponent<Text>().font.fontSize;
       
        m_HurryUpState = eIllegalItemPopUpState.IIPS_IDLE;
        m_HurryUp.GetComponent<SpriteRenderer>().enabled = false;
        
		// The timer plate waits off screen with a full dial until StartMoveIn brings it in.
		m_State = eHudState.HS_WAIT_NEXT;
		m_TimerPlatePos = 0;
		m_Time = 1;
		
		m_nMaxIllegalPopUpItems = 0;
		m_IllegalItemPopUpState = eIllegalItemPopUpState.IIPS_IDLE;
		m_IllegalItemAnimLerp = 0;
		m_TalkBalloonWaitText.GetComponent<Text>().text = string.Empty;
		m_PopUpWaitTimer = 0;
		m_nIllegalPopUpItems = 0;
		m_GlowAngle = 0;

		m_AMState = eHudState.HS_WAIT_NEXT;
		m_AMBadge.GetComponent<SpriteRenderer>().enabled = false;
		m_AMOk.GetComponent<SpriteRenderer>().enabled = false;

		m_SSSBonus = 0;
		m_SSSState = eHudState.HS_WAIT_NEXT;
		m_hSSSBadge.GetComponent<SpriteRenderer>().enabled = false;
		m_hSSSPlate.GetComponent<SpriteRenderer>().enabled = false;
		m_hSSSGlow1.GetComponent<SpriteRenderer>().enabled = false;
		m_hSSSGlow2.GetComponent<SpriteRenderer>().enabled = false;
		m_hSSSBonus.GetComponent<Text>().enabled = false;

		m_PauseHelperAngle = Mathf.PI * 1.5f;
		m_PauseHelperPulseAngle = 0;
		// The pause hint is skipped (counter 9) in simulator mode and on level 4; otherwise it
		// starts at 0, though Tick only animates it on level 0.
		m_PauseHelperCounter = GameMaster.s_Instance.GetSimulatorMode() ||
			GameMaster.s_Instance.GetCurrentLevel() == 4 ? 9 : 0;
		m_PauseHelper.GetComponent<SpriteRenderer>().enabled = false;

        m_aSecurityStars[0].GetComponent<SpriteRenderer>().sprite = m_SecurityStar;
        m_aSecurityStars[1].GetComponent<SpriteRenderer>().sprite = m_SecurityStar;
        m_aSecurityStars[2].GetComponent<SpriteRenderer>().sprite = m_SecurityStar;
        m_aSecurityStars[3].GetComponent<SpriteRenderer>().sprite = m_SecurityStar;

		m_TalkBalloonWaitText.GetComponent<Text>().text = string.Empty;
		m_TalkBalloonWaitText.GetComponent<Text>().enabled = false;

		m_SimSSSPlate.GetComponent<SpriteRenderer>().enabled = false;
		m_SimSSSGlow.GetComponent<SpriteRenderer>().enabled = false;
		m_SimSSSBonus.GetComponent<Text>().enabled = false;
		m_SimSSSLabel.GetComponent<Text>().enabled = false;
		m_SimScoreLabel.GetComponent<Text>().enabled = false;
		m_SimScore.GetComponent<Text>().enabled = false;
		m_SimSecurityLabel.GetComponent<Text>().enabled = false;
		m_SimTimer.GetComponent<Text>().enabled = false;
		m_SimTimerLabel.GetComponent<Text>().enabled = false;
		m_SimFlightLabel.GetComponent<Text>().enabled = false;
		m_SimFlightLabelDivider.GetComponent<Text>().enabled = false;
		m_SimFlightNum.GetComponent<Text>().enabled = false;
		m_SimNumFlights.GetComponent<Text>().enabled = false;
		m_FlightCrewDelayed.GetComponent<SpriteRenderer>().enabled = false;

		// Destroys item pictures left from an open balloon; Clear must follow so Tick and
		// AddIllegalPopUpItem start from an empty list.
		for(int i = 0; i < m_lIllegalPopUpItemLayers.Count; i++)
		{
			Object.Destroy(m_lIllegalPopUpItemLayers[i]);
		}
		
		m_lIllegalPopUpItemLayers.Clear();
		for(int i = 0; i < 3; i++)
		{
			m_aTalkBalloonTexts[i].GetComponent<Text>().enabled = false;
		}
	}

	/// <summary>
	/// sets the current time
	/// </summary> 
	public void SetCurrentTime(float time)
	{
		// Only positive times are stored. A time of 0 or less leaves m_Time as it was and, only
		// while the timer runs, starts the times-up frames; later calls do nothing more because
		// the state has left HS_RUNNING.
		if(time > 0)
		{
			m_Time = time;
		}
		else
		{
			time = 0;
			if(m_State == eHudState.HS_RUNNING)
			{
				StartTimesUp();
			}
		}
	}
    
    /// <summary>
    /// Shows an achievement popup with the given text and an optional icon; a null icon hides the
    /// icon renderer. Calling it while a popup shows restarts the slide-in with the new content.
    /// </summary>
    public void Achievement(string pszAchievementText, Sprite hIcon)
	{
		m_AchievementIcon.GetComponent<SpriteRenderer>().sprite = hIcon;
		m_AchievementDescription.GetComponent<Text>().text = pszAchievementText;
        m_AchievementPopupState = eIllegalItemPopUpState.IIPS_IN;
        m_AchievementPopupAngle = Mathf.PI * 1.5f;
        m_AchievementPopup.GetComponent<SpriteRenderer>().enabled = true;
        m_AchievementDescription.GetComponent<Text>().enabled = true;
        m_AchievementIcon.GetComponent<SpriteRenderer>().enabled = hIcon != null;
	}

	/// <summary>
	/// start moving the timer plate in
	/// </summary> 
	public void StartMoveIn()
	{
		// Shows a full dial (frame 32) while the plate slides in; Tick moves to HS_RUNNING after
		// 0.25 s.
		m_State = eHudState.HS_MOVE_IN;

		m_Time = 1f;
		m_iTimerFrame = 32;
	}

	/// <summary>
	/// start moving the timer plate out
	/// </summary> 
	public void StartMoveOut()
	{
		m_State = eHudState.HS_MOVE_OUT;
	}

	/// <summary>
	/// StartTimesUp
	/// </summary> 
	public void StartTimesUp()
	{
		// Frame 33 shows for 0.125 s, then Tick switches to HS_TIMES_UP_2 and frame 34, which
		// stays until another state is set.
		m_State = eHudState.HS_TIMES_UP;
		m_StateTimer = 0.125f;

		m_iTimerFrame = 33;
	}

	/// <summary>
	/// SetFlightInfo
	/// </summary> 
	public void SetFlightInfo(int iCurrentAirCraft ,int nAirCrafts)
	{
		// Clamps the current flight to the total, e.g. (5, 4) shows flight 4 of 4.
		m_iCurrentAirCraft = iCurrentAirCraft <= nAirCrafts ? iCurrentAirCraft : nAirCrafts; 
		m_nAirCrafts = nAirCrafts;
	}

	/// <summary>
	/// OpenIllegalItemPopUp
	/// </summary>
	public void OpenIllegalItemPopUp(int nMaxIllegalItems)
	{
		// AddIllegalPopUpItem picks the slot row with this count, and the slot tables have rows
		// for 1 to 3 items.
		m_nMaxIllegalPopUpItems = nMaxIllegalItems;
		m_IllegalItemPopUpState = eIllegalItemPopUpState.IIPS_IN;
		m_IllegalItemAnimLerp = 0;
		// The "?" grows by one dot every 0.2 s while the balloon is open; Render hides it once any
		// item has been added.
		m_TalkBalloonWaitText.GetComponent<Text>().text = "?";
		m_PopUpWaitTimer = 0;
		m_nIllegalPopUpItems = 0;
	}

	/// <summary>
	/// CloseIllegalItemPopUp
	/// </summary> 
	public void CloseIllegalItemPopUp()
	{
		// Item pictures and score texts go at once instead of shrinking with the balloon; the
		// balloon itself closes over the next 0.25 s in Tick, which may end an accuracy challenge.
		m_IllegalItemPopUpState = eIllegalItemPopUpState.IIPS_OUT;
		for(int i = 0; i < m_lIllegalPopUpItemLayers.Count; i++)
		{
			Object.Destroy(m_lIllegalPopUpItemLayers[i]);
		}
		
		for(int i = 0; i < 3; i++)
		{
			m_aTalkBalloonTexts[i].GetComponent<Text>().enabled = false;
		}
		
		m_lIllegalPopUpItemLayers.Clear();
		m_TalkBalloonWaitText.GetComponent<Text>().enabled = false;
	}

	/// <summary>
	/// SetPopUpText
	/// </summary> 
	public void SetPopUpText(string pszText)
	{
		m_TalkBalloonWaitText.GetComponent<Text>().text = pszText;
		// Stops the dot animation from adding to this text for about 1000 s by pushing the timer
		// far below its 0.2 s threshold.
		m_PopUpWaitTimer = -1000;
	}

	/// <summary>
	/// AddIllegalPopUpItem
	/// </summary> 
	public void AddIllegalPopUpItem(BaggageItem Item, int score, bool bUseMultiplier)
	{
		// Adds one found item to the open balloon and its score to the game total, and logs rare
		// items. The item count indexes three-entry arrays and the slot row chosen by
		// OpenIllegalItemPopUp, so at most three items fit per opening.
		if(Item.GetItemDefinition().m_Type == eLogEntryType.LET_RARE)
			GameMaster.s_Instance.GetLogBook().RareItemFound(Item.GetItemDefinition().m_Id);
		if(bUseMultiplier)
		{
			// The streak multiplier is applied before the score is stored, shown and added, e.g.
			// 100 with a 3x streak shows "+300".
			score *= GameMaster.s_Instance.GetSuperScannerStreakBonus();
		}
		// The pop starts at angle PI/4 (1.2 * sin = 0.85); Tick grows it past 1.2 at PI/2 and
		// holds it at about 1.04 at 2 PI/3, about 0.26 s later.
		m_aIllegalItemPopUpScale[m_nIllegalPopUpItems] = Mathf.PI * 0.25f;
		m_aIllegalItemPopUpScoreLerp[m_nIllegalPopUpItems] = 1;
		m_aIllegalItemPopUpScores[m_nIllegalPopUpItems] = score;
		m_apIllegalPopUpItems[m_nIllegalPopUpItems] = Item;

		int vh = GameMaster.s_Instance.GetViewHeight() >> 1;
		int vw = GameMaster.s_Instance.GetViewWidth() >> 1;

		// One sprite object per item layer, stacked by sorting order from 901 up and tinted with
		// that layer's material colour.
		for(int i = 0; i < Item.GetItemDefinition().m_nLayers; i++)
		{
			GameObject itemlayergo = new GameObject("ItemLayer");
			itemlayergo.AddComponent<SpriteRenderer>();
			SpriteRenderer itemlayersr = itemlayergo.GetComponent<SpriteRenderer>();
			itemlayersr.flipY = true;
			itemlayersr.sortingOrder = 901 + i;
			itemlayersr.sprite = Item.GetItemDefinition().m_ahBoxes[i];
			
			// Items added while the balloon is still opening stay hidden until Tick reaches
			// IIPS_FULL and enables all layers.
			itemlayersr.enabled = m_IllegalItemPopUpState == eIllegalItemPopUpState.IIPS_FULL;
			itemlayersr.color = GameMaster.s_Instance.GetScanner().GetMaterialColor(m_apIllegalPopUpItems[m_nIllegalPopUpItems].GetItemDefinition().m_aMaterials[i]);
			// Parented with the balloon pieces, so slot positions are in the same space as the
			// balloon.
			itemlayergo.transform.parent = m_TalkBalloonMiddle.transform.parent;
			Vector3 apos = itemlayergo.transform.localScale;
			apos.x = apos.y = apos.z = 1;
			itemlayergo.transform.localScale = apos;
			
			apos = itemlayergo.transform.localPosition;
			// Slot position is the balloon target plus half the view plus the slot offset; for the
			// first of two items in a 1024 by 768 view, x = 0 + 512 - 105 = 407 and y = 128 + 384
			// - 65 = 447.
			apos.x = m_vecIllegalItemPopUpTarget.x + vw + s_SlotX[m_nMaxIllegalPopUpItems - 1][m_nIllegalPopUpItems];
			apos.y = m_vecIllegalItemPopUpTarget.y + vh + s_SlotY[m_nMaxIllegalPopUpItems - 1][m_nIllegalPopUpItems];
			itemlayergo.transform.localPosition = apos;
			
			m_lIllegalPopUpItemLayers.Add(itemlayergo);
		}
		
		m_aTalkBalloonTexts[m_nIllegalPopUpItems].GetComponent<Text>().text = string.Format("+{0}", m_aIllegalItemPopUpScores[m_nIllegalPopUpItems]);
		
		Vector3 pos = m_aTalkBalloonTexts[m_nIllegalPopUpItems].transform.localPosition;
		pos.x = m_vecIllegalItemPopUpTarget.x + vw + s_SlotX[m_nMaxIllegalPopUpItems - 1][m_nIllegalPopUpItems];
		// The score text starts 40 lower in y than the item's slot centre; Tick then lowers it by
		// up to 75 more as it fades.
		pos.y = m_vecIllegalItemPopUpTarget.y + vh + s_SlotY[m_nMaxIllegalPopUpItems - 1][m_nIllegalPopUpItems] - 40;
		m_aTalkBalloonTexts[m_nIllegalPopUpItems].transform.localPosition = pos;
		
		m_aTalkBalloonTexts[m_nIllegalPopUpItems].GetComponent<Text>().enabled = m_IllegalItemPopUpState == eIllegalItemPopUpState.IIPS_FULL;

		// The score text is pure green and starts fully opaque.
		Color col;
		col = m_aTalkBalloonTexts[m_nIllegalPopUpItems].GetComponent<Text>().color;
		col.a = m_aIllegalItemPopUpScoreLerp[m_nIllegalPopUpItems];
		col.r = col.b = 0;
		col.g = 1;
		m_aTalkBalloonTexts[m_nIllegalPopUpItems].GetComponent<Text>().color = col;
		
		// The increment comes last because every step above uses the index of the slot being
		// filled.
		m_nIllegalPopUpItems++;
		
		GameMaster.s_Instance.AddScore(score, false);
	}

	/// <summary>
	/// EmitSmoke
	/// </summary> 
	public void EmitSmoke()
	{
		// Starts the flight-crew-delayed banner: smoke is emitted at the timer dial's current
		// position (plate x plus 74, as in Render), and the banner begins off the right edge at
		// target plus amplitude.
		GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_FLIGHT_CREW_DELAYED);
		int width = GameMaster.s_Instance.GetViewWidth();
		Particles.s_Instance.EmitScannerSmoke(new Vector3(m_vCurPos.x + width + 74, m_vCurPos.y),  null);
		m_FlightCrewDelayedState = eHudState.HS_MOVE_IN;
		m_FlightCrewDelayedAngle = Mathf.PI * 1.5f;
		m_FlightCrewDelayedPosX = m_FlightCrewDelayedTargetX + m_FlightCrewDelayedAmpX;
	}
	
	/// <summary>
	/// start the ok/fail symbols for the air marshal
	/// </summary>
	public void StartAMPopUp(bool bOk)
	{
		// Both angles start at 1.5 PI (scale 0); Tick grows the badge first and the ok or fail
		// mark after it.
		m_bAMOk = bOk;
		m_AMState = eHudState.HS_MOVE_IN;
		m_AMAngle = Mathf.PI * 1.5f;
		m_AMBadgeAngle = Mathf.PI * 1.5f;
		m_AMBadge.GetComponent<SpriteRenderer>().enabled = true;
		m_AMOk.GetComponent<SpriteRenderer>().enabled = true;
	}

	/// <summary>
	/// SetSuperScannerStreakBonus
	/// </summary>
	public void SetSuperScannerStreakBonus(int bonus)
	{
		// Any nonzero bonus restarts the simulator glow burst, even when the bonus is unchanged.
		if(bonus !=0)
		{
			m_fSimGlowScale = 1;
		}
		// Going from 0 to a bonus pops the badge in, only outside simulator mode, and plate, glows
		// and text appear when the pop-in ends. Going from a bonus to 0 hides those at once and
		// pops the badge out. A change between two nonzero bonuses only restarts the glow swell.
		if(m_SSSBonus == 0)
		{
			if(bonus != 0 && !GameMaster.s_Instance.GetSimulatorMode())
			{
				m_SSSState = eHudState.HS_MOVE_IN;
				m_SSSAngle = Mathf.PI * 1.5f;
				m_SSSGlowAngle = 0;
				m_SSSGlowScale = 0;
				m_hSSSBadge.GetComponent<SpriteRenderer>().enabled = true;
			}
		}
		else
		{
			if(bonus == 0)
			{
				m_SSSState = eHudState.HS_MOVE_OUT;
				m_hSSSPlate.GetComponent<SpriteRenderer>().enabled = false;
				m_hSSSGlow1.GetComponent<SpriteRenderer>().enabled = false;
				m_hSSSGlow2.GetComponent<SpriteRenderer>().enabled = false;
				m_hSSSBonus.GetComponent<Text>().enabled = false;
			}
			m_SSSGlowScale = 0;
		}
		m_SSSBonus = bonus;
	}
    
    /// <summary>
    /// Set the timewarp "Hurry Up!" text state
    /// </summary>
    public void SetHurryUp(bool bActive)
    {
        // A new pop-in starts only from idle, so repeated true calls while the sign shows play no
        // extra sound; the flag is stored on every call and Tick reads it at each decision point.
        if(bActive && m_HurryUpState == eIllegalItemPopUpState.IIPS_IDLE)
        {
            m_HurryUpState = eIllegalItemPopUpState.IIPS_IN;
            m_HurryUpPopUpAngle = Mathf.PI * 1.5f;
            m_HurryUpPulseAngle = 0;
            m_HurryUpDelay = 0.25f;
            m_HurryUp.GetComponent<SpriteRenderer>().enabled = true;
            GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_TIME_WARNING);
        }
        m_bContinueHurryUp = bActive;
    }

	/// <summary>
	/// Tick
	/// </summary>
	public void Tick(float fTimeStep)
	{
		// hurry up
		switch(m_HurryUpState)
		{
			// The pop-in takes 1.5 PI / 8, about 0.59 s; if SetHurryUp(false) came meanwhile, the
			// sign goes straight to shrinking out.
			case eIllegalItemPopUpState.IIPS_IN:
        {
            m_HurryUpPopUpAngle -= fTimeStep * 8.0f;
            if(m_HurryUpPopUpAngle < 0) 
            {
                m_HurryUpPopUpAngle = 0;
                if(m_bContinueHurryUp)
                {
                    m_HurryUpState = eIllegalItemPopUpState.IIPS_FULL;
                }
                else
                {
                    m_HurryUpState = eIllegalItemPopUpState.IIPS_OUT;
                }
            }
        }
        break;
		case eIllegalItemPopUpState.IIPS_FULL:
        {
            // Each cycle waits 0.25 s, then runs one pulse of PI at 8 per second (about 0.39 s),
            // which Render adds as up to 0.25 extra scale; the warning sound repeats after each
            // pulse while still active.
            m_HurryUpDelay -= fTimeStep;
            if(m_HurryUpDelay <= 0)
            {
                m_HurryUpPulseAngle += fTimeStep * 8.0f;
                if(m_HurryUpPulseAngle > Mathf.PI)
                {
                    m_HurryUpPulseAngle = 0;
                    m_HurryUpDelay = 0.25f;
                    if(!m_bContinueHurryUp)
                    {
                        m_HurryUpState = eIllegalItemPopUpState.IIPS_OUT;
                    }
                    else
                    {
                        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_TIME_WARNING);
                    }
                }
            }
        }
        break;
		case eIllegalItemPopUpState.IIPS_OUT:
        {
            // The angle continues past 0 to -PI/2, where Render's scale 1 + sin * lin squared is 1
            // - 1/9, about 0.89, so the sign shrinks slightly before it is hidden.
            m_HurryUpPopUpAngle -= fTimeStep * 8.0f;
            if(m_HurryUpPopUpAngle < -Mathf.PI * 0.5f) 
            {
                m_HurryUpState = eIllegalItemPopUpState.IIPS_IDLE;
                m_HurryUp.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        break;
		}

		// timer
		switch(m_State)
		{
			// The plate slides on a quarter sine over 0.25 s: x = 116 - 228 * sin(pos * PI/2),
			// from 116 at pos 0 to -112 at pos 1; Render adds the view width, so the plate starts
			// off the right edge and ends 112 inside it.
			case eHudState.HS_MOVE_IN:
				m_TimerPlatePos += fTimeStep * 4f;
				if(m_TimerPlatePos >= 1f)
				{
					m_TimerPlatePos = 1f;
					m_State = eHudState.HS_RUNNING;
				}
				m_vCurPos.x = m_vecAnchorPos.x + Mathf.Sin(m_TimerPlatePos * Mathf.PI * 0.5f) * -228;
				m_vCurPos.y = m_vecAnchorPos.y;
				break;
				
			case eHudState.HS_MOVE_OUT:
				m_TimerPlatePos -= fTimeStep * 4f;
				if(m_TimerPlatePos <= 0f)
				{
					m_TimerPlatePos = 0f;
					m_State = eHudState.HS_WAIT_NEXT;
				}
				m_vCurPos.x = m_vecAnchorPos.x + Mathf.Sin(m_TimerPlatePos * Mathf.PI * 0.5f) * -228;
				m_vCurPos.y = m_vecAnchorPos.y;
				break;
				
			// An m_Time of 1 gives frame 32 (timer_000) and 0.5 gives 16 (timer_015); the array
			// has 35 frames, so m_Time must stay below 35/32 here.
			case eHudState.HS_RUNNING:
				m_iTimerFrame = (int)(m_Time * 32f);
				break;
				
			// After 0.125 s the dial switches to frame 34.
			case eHudState.HS_TIMES_UP:
				m_StateTimer -= fTimeStep;
				if(m_StateTimer <= 0f)
				{
					m_State = eHudState.HS_TIMES_UP_2;
					m_iTimerFrame = 34;
				}
				break;
			default:
				break;
		}

		// popup
		switch(m_IllegalItemPopUpState)
		{
			case eIllegalItemPopUpState.IIPS_IN:
				// Opening takes 0.25 s; when it completes, pictures and score texts added
				// meanwhile are shown, and the wait text only if nothing was added.
				m_IllegalItemAnimLerp += fTimeStep * 4f;
				if(m_IllegalItemAnimLerp > 1)
				{
					m_IllegalItemAnimLerp = 1;
					m_IllegalItemPopUpState = eIllegalItemPopUpState.IIPS_FULL;
					
					for(int i=0;i < m_lIllegalPopUpItemLayers.Count;i++)
					{
						m_lIllegalPopUpItemLayers[i].GetComponent<SpriteRenderer>().enabled = true;
					}
					for(int i = 0; i < m_nIllegalPopUpItems; i++)
					{
						m_aTalkBalloonTexts[i].GetComponent<Text>().enabled = true;
					}
					m_TalkBalloonWaitText.GetComponent<Text>().enabled = m_nIllegalPopUpItems == 0;
				}
				// The balloon's scale grows from 0.2 to 1 while its centre moves from the start
				// point to the target.
				m_IllegalItemPopUpScale = 0.2f + 0.8f * m_IllegalItemAnimLerp;
				m_vecIllegalItemPopUpCurPos = m_vecIllegalItemPopUp + (m_vecIllegalItemPopUpVelocity * m_IllegalItemAnimLerp);
				break;
				
			case eIllegalItemPopUpState.IIPS_OUT:
				m_IllegalItemAnimLerp -= fTimeStep * 4f;
				if(m_IllegalItemAnimLerp < 0)
				{
					m_IllegalItemAnimLerp = 0;
					m_IllegalItemPopUpState = eIllegalItemPopUpState.IIPS_IDLE;
					// When the balloon finishes closing in an accuracy challenge, any rating other
					// than 3 ends the game.
					if(GameMaster.s_Instance.isAccuracyChallenge() && GameMaster.s_Instance.GetRating() != 3)
					{
						GameMaster.s_Instance.FalsePositiveGameOver();
					}
				}
				m_IllegalItemPopUpScale = 0.2f + 0.8f * m_IllegalItemAnimLerp;
				m_vecIllegalItemPopUpCurPos = m_vecIllegalItemPopUp + (m_vecIllegalItemPopUpVelocity * m_IllegalItemAnimLerp);
				break;
				
			case eIllegalItemPopUpState.IIPS_FULL:
				// One dot is appended to the wait text every 0.2 s, up to 62 characters.
				m_PopUpWaitTimer += fTimeStep;
				if(m_PopUpWaitTimer > 0.2f)
				{
					m_PopUpWaitTimer = 0;
					if(m_TalkBalloonWaitText.GetComponent<Text>().text.Length < 62)
					{
						m_TalkBalloonWaitText.GetComponent<Text>().text += ".";
					}
				}
				int vh;
				
				vh = GameMaster.s_Instance.GetViewHeight() >> 1;
				
				// lidx walks m_lIllegalPopUpItemLayers in step with the items, advancing by each
				// item's m_nLayers.
				int lidx = 0;
				for(int i=0;i < m_nIllegalPopUpItems;i++)
				{
					m_aIllegalItemPopUpScale[i] += fTimeStep * 5f;
					if(m_aIllegalItemPopUpScale[i] > Mathf.PI* (2.0f / 3.0f))
					{
						m_aIllegalItemPopUpScale[i] = Mathf.PI * (2.0f / 3.0f);
					}
					
					m_aIllegalItemPopUpScoreLerp[i] -= fTimeStep;
					if(m_aIllegalItemPopUpScoreLerp[i] < 0)
					{
						m_aIllegalItemPopUpScoreLerp[i] = 0;
					}
					Vector3 apos = m_aTalkBalloonTexts[i].transform.localPosition;
					// y = slot y - 40 - 75 * (1 - lerp): it starts at the value
					// AddIllegalPopUpItem set and ends 75 lower after one second.
					apos.y = m_vecIllegalItemPopUpTarget.y + vh + s_SlotY[m_nMaxIllegalPopUpItems - 1][i] - 75 + (75 * m_aIllegalItemPopUpScoreLerp[i]) - 40;
					m_aTalkBalloonTexts[i].transform.localPosition = apos;
					
					Color col = m_aTalkBalloonTexts[i].GetComponent<Text>().color;
					
					col.a = m_aIllegalItemPopUpScoreLerp[i];
					
					m_aTalkBalloonTexts[i].GetComponent<Text>().color = col;

					for(int ii = 0; ii < m_apIllegalPopUpItems[i].GetItemDefinition().m_nLayers; ii++)
					{
						GameObject go = m_lIllegalPopUpItemLayers[lidx];
						apos = go.transform.localScale;
						// Only x and y are scaled; z keeps its value.
						apos.x = apos.y = 1.2f * Mathf.Sin(m_aIllegalItemPopUpScale[i]);
						go.transform.localScale = apos;
						lidx++;
					}

				}
				break;

			default:
				break;
		}
		
		if(GameMaster.s_Instance.isTimeWarp())
		{
			m_GlowAngle += fTimeStep * 1;
		}
		
		switch(m_FlightCrewDelayedState)
		{
			// Banner x = target - amplitude * sin(angle) * lin^4: at 1.5 PI it is target +
			// amplitude, off screen right; at PI/2, lin^4 is 1/81, a slight overshoot left; at 0
			// it rests on target. Each way takes about 0.59 s.
			case eHudState.HS_MOVE_IN:
				m_FlightCrewDelayedAngle -= fTimeStep * 8;
				if(m_FlightCrewDelayedAngle < 0)
				{
					m_FlightCrewDelayedState = eHudState.HS_RUNNING;
					m_FlightCrewDelayedAngle = 0;
				}
				float lin = m_FlightCrewDelayedAngle / (Mathf.PI * 1.5f);
				m_FlightCrewDelayedPosX = m_FlightCrewDelayedTargetX - m_FlightCrewDelayedAmpX * Mathf.Sin(m_FlightCrewDelayedAngle) * (lin * lin * lin * lin);
				break;
			case eHudState.HS_MOVE_OUT:
			{
				m_FlightCrewDelayedAngle += fTimeStep * 8;
				if(m_FlightCrewDelayedAngle > Mathf.PI * 1.5)
				{
					m_FlightCrewDelayedState = eHudState.HS_WAIT_NEXT;
					m_FlightCrewDelayedAngle = Mathf.PI * 1.5f;
					m_FlightCrewDelayed.GetComponent<SpriteRenderer>().enabled = false;
				}
				float loo = m_FlightCrewDelayedAngle / (Mathf.PI * 1.5f);
				m_FlightCrewDelayedPosX = m_FlightCrewDelayedTargetX - m_FlightCrewDelayedAmpX * Mathf.Sin(m_FlightCrewDelayedAngle) * (loo * loo * loo * loo);
				break;
			}
			// Holds the banner at rest for 0.5 s, using the angle as a timer, before sliding it
			// back out.
			case eHudState.HS_RUNNING:
			{
				m_FlightCrewDelayedAngle += fTimeStep;
				if(m_FlightCrewDelayedAngle > 0.5)
				{
					m_FlightCrewDelayedAngle = 0;
					m_FlightCrewDelayedState = eHudState.HS_MOVE_OUT;
				}
				break;
			}
			default:
				break;
		}
		
		// The badge pops in first at 16 per second (about 0.29 s), and only once it rests does the
		// mark's angle start to fall; after 0.3 s on display both return together and are hidden
		// when the mark's angle passes 1.5 PI.
		switch(m_AMState)
		{
			case eHudState.HS_MOVE_IN:
				m_AMBadgeAngle -= fTimeStep * 16f;
				if(m_AMBadgeAngle < 0)
				{
					m_AMBadgeAngle = 0;
					m_AMAngle -= fTimeStep * 16f;
					if(m_AMAngle < 0)
					{
						m_AMAngle = 0;
						m_AMState = eHudState.HS_RUNNING;
						m_AMDispTimer = 0.3f;
					}
				}
				break;
			
			case eHudState.HS_MOVE_OUT:
				m_AMAngle += fTimeStep * 16f;
				m_AMBadgeAngle += fTimeStep * 16f;
				if(m_AMAngle > Mathf.PI * 1.5)
				{
					m_AMState = eHudState.HS_WAIT_NEXT;
					m_AMAngle = Mathf.PI * 1.5f;
					m_AMBadgeAngle = Mathf.PI * 1.5f;
					m_AMBadge.GetComponent<SpriteRenderer>().enabled = false;
					m_AMOk.GetComponent<SpriteRenderer>().enabled = false;
				}
				break;
				
			case eHudState.HS_RUNNING:
				m_AMDispTimer -= fTimeStep;
				if(m_AMDispTimer <= 0)
				{
					m_AMState = eHudState.HS_MOVE_OUT;
				}
				break;
		}

		switch(m_SSSState)
		{
			case eHudState.HS_MOVE_IN:
				m_SSSAngle -= fTimeStep * 8;
				if(m_SSSAngle < 0)
				{
					m_SSSAngle = 0;
					m_SSSState = eHudState.HS_RUNNING;
					
					m_hSSSPlate.GetComponent<SpriteRenderer>().enabled = true;
					m_hSSSGlow1.GetComponent<SpriteRenderer>().enabled = true;
					m_hSSSGlow2.GetComponent<SpriteRenderer>().enabled = true;
					m_hSSSBonus.GetComponent<Text>().enabled = true;
				}
				break;
				
			case eHudState.HS_MOVE_OUT:
				m_SSSAngle += fTimeStep * 8;
				if(m_SSSAngle > Mathf.PI * 1.5)
				{
					m_SSSState = eHudState.HS_WAIT_NEXT;
					m_SSSAngle = Mathf.PI * 1.5f;
					m_hSSSBadge.GetComponent<SpriteRenderer>().enabled = false;
				}
				break;
				
			// The glows turn at 1 radian per second, wrapped at 2 PI; the glow scale angle runs
			// from 0 to PI once at 8 per second, which Render turns into a single swell from 1.2
			// to 1.8 and back.
			case eHudState.HS_RUNNING:
				m_SSSGlowAngle += fTimeStep;
				if(m_SSSGlowAngle > Mathf.PI * 2)
				{
					m_SSSGlowAngle -= Mathf.PI * 2;
				}
				m_SSSGlowScale += fTimeStep * 8;
				if(m_SSSGlowScale > Mathf.PI)
				{
					m_SSSGlowScale = Mathf.PI;
				}
				break;
		}
		
        // The achievement popup slides in over about 0.59 s, stays 2.5 s, slides out and then
        // hides all three parts.
        switch(m_AchievementPopupState)
		{
			case eIllegalItemPopUpState.IIPS_IN:
				m_AchievementPopupAngle -= fTimeStep * 8;
				if(m_AchievementPopupAngle <= 0)
				{
					m_AchievementPopupAngle = 0;
					m_AchievementPopupState = eIllegalItemPopUpState.IIPS_FULL;
					m_AchievementPopupTimer = 2.5f;
				}
				break;
			
			case eIllegalItemPopUpState.IIPS_OUT:
				m_AchievementPopupAngle += fTimeStep * 8;
				if(m_AchievementPopupAngle >= Mathf.PI * 1.5)
				{
					m_AchievementPopupAngle = Mathf.PI * 1.5f;
                    m_AchievementPopupState = eIllegalItemPopUpState.IIPS_IDLE;
                    
                    m_AchievementPopup.GetComponent<SpriteRenderer>().enabled = false;
                    m_AchievementDescription.GetComponent<Text>().enabled = false;
                    m_AchievementIcon.GetComponent<SpriteRenderer>().enabled = false;
				}
				break;
				
			case eIllegalItemPopUpState.IIPS_FULL:
				m_AchievementPopupTimer -= fTimeStep;
				if(m_AchievementPopupTimer <= 0)
				{
					m_AchievementPopupState = eIllegalItemPopUpState.IIPS_OUT;
				}
				break;
		}
	
		// The pause hint animates only on level 0 outside simulator mode: it pops in, pulses seven
		// times at 12 per second (about 0.52 s each, counter 1 to 8), pops out and ends at counter
		// 9.
		if(GameMaster.s_Instance.GetCurrentLevel() == 0 &&
			!GameMaster.s_Instance.GetSimulatorMode())
		{
			if(m_PauseHelperCounter == 0)
			{
				m_PauseHelper.GetComponent<SpriteRenderer>().enabled = true;
				m_PauseHelperAngle -= fTimeStep * 8;
				if(m_PauseHelperAngle <= 0)
				{
					m_PauseHelperAngle = 0;
					m_PauseHelperPulseAngle = 0;
					m_PauseHelperCounter = 1;
				}
			}
			else if(m_PauseHelperCounter == 8)
			{
				m_PauseHelperAngle += fTimeStep * 8;
				if(m_PauseHelperAngle > Mathf.PI * 1.5)
				{
					m_PauseHelperAngle = Mathf.PI * 1.5f;
					m_PauseHelperCounter = 9;
					m_PauseHelper.GetComponent<SpriteRenderer>().enabled = false;
				}
			}
			else
			{
				m_PauseHelperPulseAngle += fTimeStep * 12;
				if(m_PauseHelperPulseAngle > Mathf.PI * 2)
				{
					m_PauseHelperPulseAngle -= Mathf.PI * 2;
					m_PauseHelperCounter++;
				}
			}
		}

		// Stops just past 2; at 2 or more Render hides the simulator glow.
		if(m_fSimGlowScale < 2)
		{
			m_fSimGlowScale += fTimeStep * 4;
		}

		// Render runs after all state updates, so each frame shows this tick's values.
		Render();
	}

	/// <summary>
	/// Render
	/// </summary> 
	public void Render()
	{
		// Places and toggles every HUD object from the current state. Simulator mode hides the
		// normal timer plate, score and stars and lays out its own text column, and the normal
		// branch does the reverse; the animated overlays after them are drawn in both modes.
		int width = GameMaster.s_Instance.GetViewWidth();
		int halfheight = GameMaster.s_Instance.GetViewHeight() >> 1;
		int halfwidth = width >> 1;

		Vector3 apos = m_FlightTimerPlate.transform.localPosition;
		
		if(GameMaster.s_Instance.GetSimulatorMode())
		{
			m_FlightTimerPlate.GetComponent<SpriteRenderer>().enabled = false;
			m_FlightTimer.GetComponent<SpriteRenderer>().enabled = false;
			m_FlightNum.GetComponent<Text>().enabled = false;
			m_NumFlights.GetComponent<Text>().enabled = false;
			m_Score.GetComponent<Text>().enabled = false;
			m_ScorePlate.GetComponent<Image>().enabled = false;

			m_SimScoreLabel.GetComponent<Text>().enabled = true;
			m_SimScore.GetComponent<Text>().enabled = true;
			m_SimSecurityLabel.GetComponent<Text>().enabled = true;
			m_SimTimer.GetComponent<Text>().enabled = true;
			m_SimTimerLabel.GetComponent<Text>().enabled = true;
			m_SimFlightLabel.GetComponent<Text>().enabled = true;
			m_SimFlightLabelDivider.GetComponent<Text>().enabled = true;
			m_SimFlightNum.GetComponent<Text>().enabled = true;
			m_SimNumFlights.GetComponent<Text>().enabled = true;

			m_aSecurityStars[0].SetActive(false);
			m_aSecurityStars[1].SetActive(false);
			m_aSecurityStars[2].SetActive(false);
			m_aSecurityStars[3].SetActive(false);

			m_aSimSecurityStars[0].SetActive(true);
			m_aSimSecurityStars[1].SetActive(true);
			m_aSimSecurityStars[2].SetActive(true);
			m_aSimSecurityStars[3].SetActive(true);

			// The simulator layout is a column built downward by lowering y: streak plate, score,
			// stars, security label, timer and timer label, with the flight numbers 300 to the
			// right of the timer.
			int y = halfheight - 258 - 24;
			int x = halfwidth - 50;
			if(m_SSSBonus != 0)
			{
				apos.x = x - 10;
				apos.y = y - 34;
				m_SimSSSPlate.transform.localPosition = apos;
				m_SimSSSPlate.GetComponent<SpriteRenderer>().enabled = true;
				
				m_SimSSSBonus.GetComponent<Text>().text = string.Format("{0}x", m_SSSBonus);
				m_SimSSSBonus.GetComponent<Text>().enabled = true;
				m_SimSSSLabel.GetComponent<Text>().enabled = true;
				
				// Both branches lower y by 16, so the rows below stay in place whether or not the
				// streak plate shows.
				y -= 16;
				if(m_fSimGlowScale < 2)
				{
					Color col = m_SimSSSGlow.GetComponent<SpriteRenderer>().color;
					col.a = 2 - m_fSimGlowScale;
					m_SimSSSGlow.GetComponent<SpriteRenderer>().color = col;
					
					apos.y = apos.x = m_fSimGlowScale;
					m_SimSSSGlow.transform.localScale = apos;
					m_SimSSSGlow.GetComponent<SpriteRenderer>().enabled = true;
				}
				else
				{
					m_SimSSSGlow.GetComponent<SpriteRenderer>().enabled = false;
				}
			}
			else
			{
				m_SimSSSPlate.GetComponent<SpriteRenderer>().enabled = false;
				m_SimSSSGlow.GetComponent<SpriteRenderer>().enabled = false;
				m_SimSSSBonus.GetComponent<Text>().enabled = false;
				m_SimSSSLabel.GetComponent<Text>().enabled = false;
				
				y -= 16;
			}
			
			y -= 52;
			apos.x = x;
			apos.y = y;
			m_SimScore.transform.localPosition = apos;
			// "N0" groups digits, e.g. 12345 shows as 12,345 in an English culture.
			m_SimScore.GetComponent<Text>().text = GameMaster.s_Instance.GetScore().ToString("N0");
			
			y -= 12;
			apos.y = y;
			m_SimScoreLabel.transform.localPosition = apos;

			y -= 30;

			for(int j=0;j < 4;j++)
			{
				apos.x = x + (30 * j);
				apos.y = y;
				m_aSimSecurityStars[j].transform.localPosition = apos;
			}
			
			y -= 24;

			int i = 0;
			// Stars show up to the allowed breaches, at most four, and none on assessment levels;
			// the loop index carries into the next loop, which hides the rest.
			for(; i < GameMaster.s_Instance.GetMaxSecurityBreaches() && i < 4 &&
				!GameMaster.s_Instance.isAssessmentLevel(); i++)
			{
				m_aSimSecurityStars[i].GetComponent<SpriteRenderer>().enabled = true;
				if(i < GameMaster.s_Instance.GetNumSecurityBreach())
				{
					bool draw = true;
					// The newest breach blinks: while the scanner shows a breach and its blink
					// value is above 0.5, that star shows uncrossed. E.g. with 3 allowed and 2
					// breaches, stars 0 and 1 are crossed (1 blinking), 2 is plain and 3 is
					// hidden.
					if(GameMaster.s_Instance.GetScanner().GetDisplayState() == eScannerDisplay.SD_SECURITYBREACH
						&& i == GameMaster.s_Instance.GetNumSecurityBreach() - 1)
					{
						if(GameMaster.s_Instance.GetScanner().GetBlink() > 0.5f)
						{
							draw = false;
						}
					}
					if(draw)
					{
						m_aSimSecurityStars[i].GetComponent<SpriteRenderer>().sprite = m_hSimSmallCross;
					}
					else 
					{
						m_aSimSecurityStars[i].GetComponent<SpriteRenderer>().sprite = m_hSimSmallStar;
					}
				}
				else 
				{
					m_aSimSecurityStars[i].GetComponent<SpriteRenderer>().sprite = m_hSimSmallStar;
				}
			}
			for(; i < 4; i++)
			{
				m_aSimSecurityStars[i].GetComponent<SpriteRenderer>().enabled = false;
			}
			
			apos.x = x;
			apos.y = y;
			m_SimSecurityLabel.transform.localPosition = apos;
			m_SimSecurityLabel.GetComponent<Text>().enabled = !GameMaster.s_Instance.isAssessmentLevel();
			
			y -= 42;

			// Assessment levels show elapsed game time and other levels the time left; 125 s shows
			// as "2:05".
			int totalseconds = GameMaster.s_Instance.isAssessmentLevel() ? GameMaster.s_Instance.GetGameTime() : (int)GameMaster.s_Instance.GetLevelTime();
			int minutes = totalseconds / 60;
			int seconds = totalseconds % 60;
			apos.y = y;
			m_SimTimer.GetComponent<Text>().text = string.Format("{0}:{1:D2}", minutes, seconds);
			m_SimTimer.transform.localPosition = apos;
			
			// The flight number, divider and total step up and right from the timer row, at y +
			// 32, y + 50 and y + 58.
			apos.x = x + 300;
			apos.y = y + 30 + 2;
			m_SimFlightNum.transform.localPosition = apos;
			m_SimFlightNum.GetComponent<Text>().text = m_iCurrentAirCraft.ToString("D");

			apos.x = x + 300 + 20;
			apos.y = y + 30 + 20;
			m_SimFlightLabelDivider.transform.localPosition = apos;

			apos.x = x + 300 + 28;
			apos.y = y + 30 + 28;
			m_SimNumFlights.transform.localPosition = apos;
			m_SimNumFlights.GetComponent<Text>().text = m_nAirCrafts.ToString("D");						
			
			// The timer label sits 12 lower than the timer, and its wording follows the same
			// assessment check as the time source.
			y -= 12;
			apos.y = y;
			apos.x = x;
			m_SimTimerLabel.transform.localPosition = apos;
			m_SimTimerLabel.GetComponent<Text>().text = GameMaster.s_Instance.isAssessmentLevel() ? "TIME" : "TIME LEFT";
			
			apos.x = x + 300;
			apos.y = y + 30;
			m_SimFlightLabel.transform.localPosition = apos;
		}
		else
		{
			m_FlightTimerPlate.GetComponent<SpriteRenderer>().enabled = true;
			m_FlightTimer.GetComponent<SpriteRenderer>().enabled = true;
			m_FlightNum.GetComponent<Text>().enabled = true;
			m_NumFlights.GetComponent<Text>().enabled = true;
			m_Score.GetComponent<Text>().enabled = true;
			m_ScorePlate.GetComponent<Image>().enabled = true;

			m_SimScoreLabel.GetComponent<Text>().enabled = false;
			m_SimScore.GetComponent<Text>().enabled = false;
			m_SimSecurityLabel.GetComponent<Text>().enabled = false;
			m_SimTimer.GetComponent<Text>().enabled = false;
			m_SimTimerLabel.GetComponent<Text>().enabled = false;
			m_SimFlightLabel.GetComponent<Text>().enabled = false;
			m_SimFlightLabelDivider.GetComponent<Text>().enabled = false;
			m_SimFlightNum.GetComponent<Text>().enabled = false;
			m_SimNumFlights.GetComponent<Text>().enabled = false;

			m_aSecurityStars[0].SetActive(true);
			m_aSecurityStars[1].SetActive(true);
			m_aSecurityStars[2].SetActive(true);
			m_aSecurityStars[3].SetActive(true);

			m_aSimSecurityStars[0].SetActive(false);
			m_aSimSecurityStars[1].SetActive(false);
			m_aSimSecurityStars[2].SetActive(false);
			m_aSimSecurityStars[3].SetActive(false);

			// The plate and dial follow m_vCurPos shifted by the view width; the dial sits 74 to
			// the right of the plate and the flight numbers 16 to its left.
			apos = m_FlightTimerPlate.transform.localPosition;
			apos.x = width + m_vCurPos.x;
			apos.y = m_vCurPos.y;
			m_FlightTimerPlate.transform.localPosition = apos;

			apos.x = width + m_vCurPos.x + 74;
			m_FlightTimer.transform.localPosition = apos;
			// The frame index comes from Tick: 0 to 32 while running, 32 at move-in, 33 and 34 for
			// times up.
			m_FlightTimer.GetComponent<SpriteRenderer>().sprite = m_aTimerFrames[m_iTimerFrame];

			apos.x = width + m_vCurPos.x - 16;
			apos.y = m_vCurPos.y - 33;
			m_FlightNum.transform.localPosition = apos;
			m_FlightNum.GetComponent<Text>().text = m_iCurrentAirCraft.ToString();

			apos.y = m_vCurPos.y + 7;
			m_NumFlights.transform.localPosition = apos;
			m_NumFlights.GetComponent<Text>().text = m_nAirCrafts.ToString();

			// "D6" pads with zeros, e.g. 1234 shows as 001234.
			m_Score.GetComponent<Text>().text = GameMaster.s_Instance.GetScore().ToString("D6");

			int i=0;
			// Same star rules as in the simulator column, but with the large star sprites.
			for(; i < GameMaster.s_Instance.GetMaxSecurityBreaches() && i < 4 
				&& !GameMaster.s_Instance.isAssessmentLevel(); i++)
			{
				m_aSecurityStars[i].GetComponent<SpriteRenderer>().enabled = true;
				if(i < GameMaster.s_Instance.GetNumSecurityBreach())
				{
					bool draw = true;
					if(GameMaster.s_Instance.GetScanner().GetDisplayState() == eScannerDisplay.SD_SECURITYBREACH
						&& i == GameMaster.s_Instance.GetNumSecurityBreach() - 1)
					{
						if(GameMaster.s_Instance.GetScanner().GetBlink() > 0.5f)
						{
							draw = false;
						}
					}
					if(draw)
					{
						m_aSecurityStars[i].GetComponent<SpriteRenderer>().sprite = m_SecurityStarCrossed;
					}
					else 
					{
						m_aSecurityStars[i].GetComponent<SpriteRenderer>().sprite = m_SecurityStar;
					}
				}
				else 
				{
					m_aSecurityStars[i].GetComponent<SpriteRenderer>().sprite = m_SecurityStar;
				}
			}

			for(; i < 4; i++)
			{
				m_aSecurityStars[i].GetComponent<SpriteRenderer>().enabled = false;
			}
		}

		
		// Badge scale is 1 + sin(angle) * lin squared: 0 at 1.5 PI, about 1.11 at PI/2, 1 at rest.
		if(m_SSSState != eHudState.HS_WAIT_NEXT && !GameMaster.s_Instance.GetSimulatorMode())
		{
			float lin = m_SSSAngle / (Mathf.PI * 1.5f);
			float scale = 1 + 1 * Mathf.Sin(m_SSSAngle) * (lin * lin);
			apos.y = apos.x = scale;
			m_hSSSBadge.transform.localScale = apos;

			if(m_SSSState == eHudState.HS_RUNNING)
			{
				// Glow scale is 1.2 + 0.6 * sin of the glow scale angle: 1.2 at 0, 1.8 at PI/2,
				// and 1.2 again at PI.
				scale = 1.2f + 0.6f*Mathf.Sin(m_SSSGlowScale);
				apos.y = apos.x = scale;
				m_hSSSGlow1.transform.localScale = apos;
				m_hSSSGlow2.transform.localScale = apos;

				apos = m_hSSSGlow1.transform.localEulerAngles;
				// Radians are converted to degrees, and the second glow turns the opposite way.
				apos.z = (180 / Mathf.PI) * m_SSSGlowAngle;
				m_hSSSGlow1.transform.localEulerAngles = apos;
				
				apos = m_hSSSGlow2.transform.localEulerAngles;
				apos.z = -(180 / Mathf.PI) * m_SSSGlowAngle;
				m_hSSSGlow2.transform.localEulerAngles = apos;

				m_hSSSBonus.GetComponent<Text>().text = string.Format("x{0}", m_SSSBonus);
			}
		}
		
		// The banner's renderer is switched on every frame it animates; Tick switches it off when
		// it finishes moving out.
		if(m_FlightCrewDelayedState != eHudState.HS_WAIT_NEXT)
		{
			apos = m_FlightCrewDelayed.transform.localPosition;
			apos.x = m_FlightCrewDelayedPosX;
			apos.y = halfheight - 280;
			m_FlightCrewDelayed.transform.localPosition = apos;
			m_FlightCrewDelayed.GetComponent<SpriteRenderer>().enabled = true;
		}

		if(m_AMState != eHudState.HS_WAIT_NEXT)
		{
			// Badge and mark use the same pop curve with separate angles, so the mark only grows
			// once the badge has popped.
			float lin = m_AMBadgeAngle / (Mathf.PI * 1.5f);
			float scale = 1 + 1 * Mathf.Sin(m_AMBadgeAngle) * (lin * lin);

			apos = m_AMBadge.transform.localPosition;
			apos.x = halfwidth;
			apos.y = halfheight + 144;
			m_AMBadge.transform.localPosition = apos;
			apos.y = apos.x = scale;
			m_AMBadge.transform.localScale = apos;

			lin = m_AMAngle / (Mathf.PI * 1.5f);
			scale = 1 + 1 * Mathf.Sin(m_AMAngle) * (lin * lin);
			apos.y = apos.x = scale;
			m_AMOk.transform.localScale = apos;
			m_AMOk.GetComponent<SpriteRenderer>().sprite = m_bAMOk ? m_hAMOk : m_hAMFail;
		}

		if(m_PauseHelperCounter != 9)
		{
			float lin = m_PauseHelperAngle / (Mathf.PI * 1.5f);
			float scale = 1 + 1 * Mathf.Sin(m_PauseHelperAngle) * (lin * lin);
			// Once popped in, the hint breathes between 0.955 and 1.045 by its pulse angle.
			if(m_PauseHelperAngle == 0)
			{
				scale = 1 + Mathf.Sin(m_PauseHelperPulseAngle) * 0.045f;
			}
			
			apos = m_PauseHelper.transform.localScale;
			
			apos.y = apos.x = scale;
			m_PauseHelper.transform.localScale = apos;
		}
        
        // hurry up animation
        if(m_HurryUpState != eIllegalItemPopUpState.IIPS_IDLE)
        {
            float lin = m_HurryUpPopUpAngle / (Mathf.PI * 1.5f);
            float scale = 1 + 1 * Mathf.Sin(m_HurryUpPopUpAngle) * (lin * lin);
            // The pulse adds up to 0.25 while the sign pulses in IIPS_FULL.
            scale += 0.25f * Mathf.Sin(m_HurryUpPulseAngle);
		
            apos = m_HurryUp.transform.localScale;
		
            apos.y = apos.x = scale;
            m_HurryUp.transform.localScale = apos;
        }
		
		if(m_IllegalItemPopUpState != eIllegalItemPopUpState.IIPS_IDLE)
		{
			// The balloon is three pieces scaled together: the top sits 193 * scale lower in y
			// than the centre, the middle sits at the centre stretched to 400 * scale units tall,
			// and the bottom sits 216 * scale higher. At scale 0.2 these offsets are 38.6 and
			// 43.2.
			int y = (int)(m_vecIllegalItemPopUpCurPos.y + halfheight - 193 * m_IllegalItemPopUpScale);
			m_TalkBalloonTop.GetComponent<SpriteRenderer>().enabled = true;
			m_TalkBalloonTop.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.GetSimulatorMode() ? 
				m_hSimIllegalItemPopUpTop : m_hIllegalItemPopUpTop;
			apos.x = (m_vecIllegalItemPopUpCurPos.x + halfwidth);
			apos.y = y;
			m_TalkBalloonTop.transform.localPosition = apos;
			apos.x = m_IllegalItemPopUpScale;
			apos.y = m_IllegalItemPopUpScale;
			apos.z = 1;
			m_TalkBalloonTop.transform.localScale = apos;
			
			m_TalkBalloonMiddle.GetComponent<SpriteRenderer>().enabled = true;
			m_TalkBalloonMiddle.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.GetSimulatorMode() ?
				m_hSimIllegalItemPopUpMiddle : m_hIllegalItemPopUpMiddle;
			apos.x = (m_vecIllegalItemPopUpCurPos.x + halfwidth);
			apos.y = (int)(m_vecIllegalItemPopUpCurPos.y + halfheight);
			m_TalkBalloonMiddle.transform.localPosition = apos;
			apos.x = m_IllegalItemPopUpScale;
			// The stretch factor uses the normal-mode middle sprite's height in both modes.
			apos.y = m_IllegalItemPopUpScale * 400 / m_hIllegalItemPopUpMiddle.rect.height;
			apos.z = 1;
			m_TalkBalloonMiddle.transform.localScale = apos;
			
			m_TalkBalloonBottom.GetComponent<SpriteRenderer>().enabled = true;
			m_TalkBalloonBottom.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.GetSimulatorMode() ? 
				m_hSimIllegalItemPopUpBottom : m_hIllegalItemPopUpBottom;
			apos.x = (m_vecIllegalItemPopUpCurPos.x + halfwidth);
			apos.y = (m_vecIllegalItemPopUpCurPos.y + halfheight) + 216 * m_IllegalItemPopUpScale;
			m_TalkBalloonBottom.transform.localPosition = apos;
			apos.x = m_IllegalItemPopUpScale;
			apos.y = m_IllegalItemPopUpScale;
			apos.z = 1;
			m_TalkBalloonBottom.transform.localScale = apos;
			
			if(m_IllegalItemPopUpState == eIllegalItemPopUpState.IIPS_FULL)
			{
				// While open, the wait text shows only until the first item arrives.
				m_TalkBalloonWaitText.GetComponent<Text>().enabled = m_nIllegalPopUpItems == 0;
			}

		}
		else
		{
			m_TalkBalloonTop.GetComponent<SpriteRenderer>().enabled = false;
			m_TalkBalloonMiddle.GetComponent<SpriteRenderer>().enabled = false;
			m_TalkBalloonBottom.GetComponent<SpriteRenderer>().enabled = false;
		}

		RenderAchievement();
	}
    
    /// <summary>
    /// Sets only the achievement popup's position, horizontally centred; Tick drives the angle it
    /// reads.
    /// </summary>
    private void RenderAchievement()
    {
        if(m_AchievementPopupState != eIllegalItemPopUpState.IIPS_IDLE)
        {
            float lin = m_AchievementPopupAngle / (Mathf.PI * 1.5f);
            int halfwidth = GameMaster.s_Instance.GetViewWidth() >> 1;
            // The popup rests with its centre half its height plus 2 px above y 0. At angle 1.5 PI
            // (lin = 1, sin = -1) the offset is minus twice that value, so it starts the same
            // distance below 0.
            int height = (int)(m_AchievementPopup.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f + 2);
            // The slide offset falls off with the cube of lin. With a 100 high sprite, height is
            // 52; at angle PI/2, lin is 1/3 and animAmp is 104/27, about 3.85, so the cast gives y
            // = 52 + 3 = 55, a small overshoot before the popup rests at 52.
            float animAmp = height * 2 * lin * lin * lin;
            height += (int)(animAmp * Mathf.Sin(m_AchievementPopupAngle));
            if(GameMaster.s_Instance.GetSimulatorMode())
            {
            }
            Vector3 apos;
            apos = m_AchievementPopup.transform.localPosition;
            apos.x = halfwidth;
            apos.y = height;
            m_AchievementPopup.transform.localPosition = apos;
        }
        else
        {
        }
     }
}
