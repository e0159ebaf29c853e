/*
 * Keeps the player's completed achievements and shows them as a scrolling list page. A static
 * definition table, indexed by achievement id, gives each entry's name, description, icon and
 * prerequisite, and a second table fixes the list order. CompleteAchievement records ids both in a
 * flag array and in a completion-order array, which GetSaveData writes out as comma-separated hex
 * and Load reads back. OnInit must run first to find the scene objects, clone the row pool and
 * fetch the icons. OnPageEnter then fixes the scroll limit, OnTouch and OnTick move the scroll
 * offset, and UpdatePositions fills the rows from it: completed entries first, then open ones
 * whose prerequisite is met.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// One table entry. The list code treats a prerequisite of AID_FRESH_START, the default, as no
/// prerequisite at all, so such entries are listed even before Fresh Start itself is complete.
/// </summary>
public class sAchievementDef
{
	/// <summary>
	/// Index into GameMaster.m_aGenBoxes for this entry's icon.
	/// </summary>
	public eGenBox			m_eIcon;
	public string			m_pszName;
	public string			m_pszDescription;
	public eAchievement		m_eDependsOn;
	/// <summary>
	/// Filled by OnInit from m_eIcon; null until then.
	/// </summary>
	public Sprite			m_hIcon;

	public sAchievementDef( eGenBox eIcon,
							string pszName,
							string pszDescription,
							eAchievement eDependsOn = eAchievement.AID_FRESH_START )
	{
		m_eIcon = eIcon;
		m_pszName = pszName;
		m_pszDescription = pszDescription;
		m_eDependsOn = eDependsOn;
	}
}

public class SimAchievements : MenuPage
{
	/// <summary>
	/// Set by GetInstance on first use.
	/// </summary>
	static public SimAchievements s_Instance = null;

	private enum eItemID
	{
		IID_CLOSE = 0
	}

	/// <summary>
	/// Row i must describe the eAchievement whose int value is i, because every lookup casts the id
	/// to int to index this table. Adding an id means adding its row at the matching position, and
	/// OnInit reads NUM_ACHIEVEMENT_IDS rows.
	/// </summary>
	private static sAchievementDef[] s_aAchievementDefs =
	{
		// Rule based
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_01,	"Fresh Start",				"Complete one level"),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_19,	"Eagle Eye Level 1",		"Mark 10 prohibited items",						eAchievement.AID_FRESH_START),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_29,	"Hard Worker Level 1",		"Process 100 bags",								eAchievement.AID_FRESH_START),

		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_20,	"Eagle Eye Level 2",		"Mark 25 prohibited items",						eAchievement.AID_EAGLE_EYE_LEVEL_1),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_02,	"Graduation",				"Complete training levels"),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_21,	"Eagle Eye Level 3",		"Mark 50 prohibited items",						eAchievement.AID_EAGLE_EYE_LEVEL_2),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_22,	"Eagle Eye Level 4",		"Mark 100 prohibited items",					eAchievement.AID_EAGLE_EYE_LEVEL_3),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_23,	"Eagle Eye Level 5",		"Mark 250 prohibited items",					eAchievement.AID_EAGLE_EYE_LEVEL_4),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_24,	"Eagle Eye Level 6",		"Mark 500 prohibited items",					eAchievement.AID_EAGLE_EYE_LEVEL_5),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_25,	"Eagle Eye Level 7",		"Mark 1000 prohibited items",					eAchievement.AID_EAGLE_EYE_LEVEL_6),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_26,	"Eagle Eye Level 8",		"Mark 1500 prohibited items",					eAchievement.AID_EAGLE_EYE_LEVEL_7),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_27,	"Eagle Eye Level 9",		"Mark 2000 prohibited items",					eAchievement.AID_EAGLE_EYE_LEVEL_8),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_28,	"Eagle Eye Level 10",		"Mark 2500 prohibited items",					eAchievement.AID_EAGLE_EYE_LEVEL_9),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_03,	"2x Bonus",					"Achieve a 2x bonus",							eAchievement.AID_FRESH_START),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_04,	"3x Bonus",					"Achieve a 3x bonus",							eAchievement.AID_2X_BONUS),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_05,	"4x Bonus",					"Achieve a 4x bonus",							eAchievement.AID_3X_BONUS),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_06,	"5x Bonus",					"Achieve a 5x bonus",							eAchievement.AID_4X_BONUS),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_30,	"Hard Worker Level 2",		"Process 250 bags",								eAchievement.AID_HARD_WORKER_LEVEL_1),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_31,	"Hard Worker Level 3",		"Process 500 bags",								eAchievement.AID_HARD_WORKER_LEVEL_2),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_32,	"Hard Worker Level 4",		"Process 1000 bags",							eAchievement.AID_HARD_WORKER_LEVEL_3),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_33,	"Hard Worker Level 5",		"Process 2000 bags",							eAchievement.AID_HARD_WORKER_LEVEL_4),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_34,	"Hard Worker Level 6",		"Process 3000 bags",							eAchievement.AID_HARD_WORKER_LEVEL_5),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_35,	"Hard Worker Level 7",		"Process 4000 bags",							eAchievement.AID_HARD_WORKER_LEVEL_6),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_36,	"Hard Worker Level 8",		"Process 5000 bags",							eAchievement.AID_HARD_WORKER_LEVEL_7),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_37,	"Hard Worker Level 9",		"Process 7500 bags",							eAchievement.AID_HARD_WORKER_LEVEL_8),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_38,	"Hard Worker Level 10",		"Process 10000 bags",							eAchievement.AID_HARD_WORKER_LEVEL_9),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_39,	"Accuracy Level 1",			"Process 50 bags without making a mistake",		eAchievement.AID_FRESH_START),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_40,	"Accuracy Level 2",			"Process 100 bags without making a mistake",	eAchievement.AID_ACCURACY_LEVEL_1),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_41,	"Accuracy Level 3",			"Process 150 bags without making a mistake",	eAchievement.AID_ACCURACY_LEVEL_2),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_42,	"Accuracy Level 4",			"Process 200 bags without making a mistake",	eAchievement.AID_ACCURACY_LEVEL_3),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_43,	"Accuracy Level 5",			"Process 250 bags without making a mistake",	eAchievement.AID_ACCURACY_LEVEL_4),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_44,	"Timely Level 1",			"10 on time departures",						eAchievement.AID_FRESH_START),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_45,	"Timely Level 2",			"25 on time departures",						eAchievement.AID_TIMELY_LEVEL_1),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_46,	"Timely Level 3",			"50 on time departures",						eAchievement.AID_TIMELY_LEVEL_2),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_47,	"Timely Level 4",			"100 on time departures",						eAchievement.AID_TIMELY_LEVEL_3),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_48,	"Timely Level 5",			"200 on time departures",						eAchievement.AID_TIMELY_LEVEL_4),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_49,	"Speed Level 1",			"Process 4 passengers in 30 seconds",			eAchievement.AID_FRESH_START),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_50,	"Speed Level 2",			"Process 5 passengers in 30 seconds",			eAchievement.AID_SPEED_LEVEL_1),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_51,	"Speed Level 3",			"Process 6 passengers in 30 seconds",			eAchievement.AID_SPEED_LEVEL_2),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_52,	"Speed Level 4",			"Process 8 passengers in 30 seconds",			eAchievement.AID_SPEED_LEVEL_3),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_53,	"Speed Level 5",			"Process 10 passengers in 30 seconds",			eAchievement.AID_SPEED_LEVEL_4),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_54,	"Consistent Level 1",		"Complete 3 or more sessions in a week",		eAchievement.AID_FRESH_START),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_55,	"Consistent Level 2",		"Complete 4 or more sessions in a week",		eAchievement.AID_CONSISTENT_LEVEL_1),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_56,	"Consistent Level 3",		"Complete 5 or more sessions in a week",		eAchievement.AID_CONSISTENT_LEVEL_2),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_57,	"Consistent Level 4",		"Complete 6 or more sessions in a week",		eAchievement.AID_CONSISTENT_LEVEL_3),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_58,	"Consistent Level 5",		"Complete 7 or more sessions in a week",		eAchievement.AID_CONSISTENT_LEVEL_4),
		
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_07,	"Hammer Time",				"Find 25 hammers"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_08,	"Bottleneck",				"Find 10 water bottles"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_09,	"Super Sharp-e",			"Find 25 knives"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_10,	"Just in Time",				"Complete the speed challenge with all stars"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_11,	"Tommy the Gun",			"Find 25 Tommy Guns"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_12,	"Duke it Out",				"Find 25 Brass Nuckles"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_13,	"Biggest Bomb",				"Find 25 Big Bombs"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_14,	"Steve's Wonder",			"Complete 5 assessment levels"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_15,	"Hartley There",			"Complete a low prevalence challenge with perfect score"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_16,	"Make George Washington Proud",	"Find 25 antique flint lock pistols"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_17,	"Medieval Times",			"Find 25 Crossbows"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_18,	"Gunslinger",				"Find 25 Pistols"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_60,	"Super Sorter",				"20 items in a single post-level event"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_61,	"Bonnie & Clyde",			"Find 25 Shotguns"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_62,	"49er Way of Life",			"See 25 bags containing a prospector's pan"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_59,	"Truly Accomplished",		"Unlock all achievements"),
		new sAchievementDef( eGenBox.SIM_ACHIEVEMENT_63,	"My Other Brother Darryl",	"See 25 bags with 2 or more prohibited items")
	};

	// Override the list display order
	private static eAchievement[] s_aAchievementsRenderOrder =
	{
		eAchievement.AID_FRESH_START,
		eAchievement.AID_GRADUATION,
		eAchievement.AID_2X_BONUS,
		eAchievement.AID_3X_BONUS,
		eAchievement.AID_4X_BONUS,
		eAchievement.AID_5X_BONUS,
		eAchievement.AID_HAMMER_TIME,
		eAchievement.AID_BOTTLENECK,
		eAchievement.AID_SUPER_SHARPE,
		eAchievement.AID_JUST_IN_TIME,
		eAchievement.AID_TOMMY_THE_GUN,
		eAchievement.AID_DUKE_IT_OUT,
		eAchievement.AID_BIGGEST_BOMB,
		eAchievement.AID_STEVIES_WONDER,
		eAchievement.AID_HARTLEY_THERE,
		eAchievement.AID_MAKE_GW_PROUD,
		eAchievement.AID_MEDIEVAL_TIMES,
		eAchievement.AID_GUNSLINGER,
		eAchievement.AID_BONNY_AND_CLYDE,
		eAchievement.AID_SUPER_SORTER,
		eAchievement.AID_49ER_WAY_OF_LIFE,
		eAchievement.AID_OTHER_BROTHER_DARRYL,
		eAchievement.AID_TRULY_ACCOMPLISHED,

		eAchievement.AID_EAGLE_EYE_LEVEL_1,
		eAchievement.AID_EAGLE_EYE_LEVEL_2,
		eAchievement.AID_EAGLE_EYE_LEVEL_3,
		eAchievement.AID_EAGLE_EYE_LEVEL_4,
		eAchievement.AID_EAGLE_EYE_LEVEL_5,
		eAchievement.AID_EAGLE_EYE_LEVEL_6,
		eAchievement.AID_EAGLE_EYE_LEVEL_7,
		eAchievement.AID_EAGLE_EYE_LEVEL_8,
		eAchievement.AID_EAGLE_EYE_LEVEL_9,
		eAchievement.AID_EAGLE_EYE_LEVEL_10,

		eAchievement.AID_HARD_WORKER_LEVEL_1,
		eAchievement.AID_HARD_WORKER_LEVEL_2,
		eAchievement.AID_HARD_WORKER_LEVEL_3,
		eAchievement.AID_HARD_WORKER_LEVEL_4,
		eAchievement.AID_HARD_WORKER_LEVEL_5,
		eAchievement.AID_HARD_WORKER_LEVEL_6,
		eAchievement.AID_HARD_WORKER_LEVEL_7,
		eAchievement.AID_HARD_WORKER_LEVEL_8,
		eAchievement.AID_HARD_WORKER_LEVEL_9,
		eAchievement.AID_HARD_WORKER_LEVEL_10,

		eAchievement.AID_ACCURACY_LEVEL_1,
		eAchievement.AID_ACCURACY_LEVEL_2,
		eAchievement.AID_ACCURACY_LEVEL_3,
		eAchievement.AID_ACCURACY_LEVEL_4,
		eAchievement.AID_ACCURACY_LEVEL_5,

		eAchievement.AID_TIMELY_LEVEL_1,
		eAchievement.AID_TIMELY_LEVEL_2,
		eAchievement.AID_TIMELY_LEVEL_3,
		eAchievement.AID_TIMELY_LEVEL_4,
		eAchievement.AID_TIMELY_LEVEL_5,

		eAchievement.AID_SPEED_LEVEL_1,
		eAchievement.AID_SPEED_LEVEL_2,
		eAchievement.AID_SPEED_LEVEL_3,
		eAchievement.AID_SPEED_LEVEL_4,
		eAchievement.AID_SPEED_LEVEL_5,

		eAchievement.AID_CONSISTENT_LEVEL_1,
		eAchievement.AID_CONSISTENT_LEVEL_2,
		eAchievement.AID_CONSISTENT_LEVEL_3,
		eAchievement.AID_CONSISTENT_LEVEL_4,
		eAchievement.AID_CONSISTENT_LEVEL_5
	};

	eItemID					m_Tab;
	/// <summary>
	/// Set on entry when a parent page is given, and handed to GameMaster.Pause on exit.
	/// </summary>
	bool					m_bPauseOnExit;
	/// <summary>
	/// Scroll offset in pixels, kept between m_MaxScroll (zero or negative) and 0; at 0 the top of
	/// the list shows.
	/// </summary>
	float					m_ScrollTop;
	/// <summary>
	/// Pixels per second: the average of the drag samples while dragging, then the coasting speed
	/// after release.
	/// </summary>
	float					m_ScrollSpeed;
	/// <summary>
	/// Ring buffer of the last eight per-tick drag speeds.
	/// </summary>
	float [ ]				m_aScrollSpeedAcc = new float [ 8 ];
	/// <summary>
	/// How many ring slots hold samples, from 0 up to 8.
	/// </summary>
	int						m_nSamples;
	int						m_iSampleIndex;
	/// <summary>
	/// Lowest allowed m_ScrollTop, computed once in each OnPageEnter.
	/// </summary>
	int						m_MaxScroll;

	/// <summary>
	/// Despite its name, set to the touch y of each processed move, so during a drag it holds the
	/// latest finger position.
	/// </summary>
	int						m_StartDragY;
	/// <summary>
	/// Finger y at the previous tick; its difference from m_StartDragY is that tick's drag
	/// distance.
	/// </summary>
	int						m_LastTickDragY;
	bool					m_bDrag;

	/// <summary>
	/// Completion flag per id, indexed by the id's int value.
	/// </summary>
	bool [ ]				m_abAchievements = new bool [ (int)eAchievement.NUM_ACHIEVEMENT_IDS ];
	/// <summary>
	/// Completed ids in the order they were completed or loaded; only the first m_nEntries slots
	/// count.
	/// </summary>
	eAchievement[ ]			m_aAchievements = new eAchievement [ (int)eAchievement.NUM_ACHIEVEMENT_IDS ];
	int						m_nEntries;

	string					m_szSaveBuffer;
	/// <summary>
	/// Pool of row objects reused for whichever entries fall in view; 20 rows of 100 pixels cover
	/// 2000 pixels of list.
	/// </summary>
	GameObject [ ]			m_aRenderRows = new GameObject [ 20 ];

	// Use this for initialization
	public override void OnPageEnter(MenuPage pParent)
	{
		// Whether a parent page is given decides what OnExit later passes to Pause.
		m_bPauseOnExit = pParent != null;
		m_bDrag = false;
		m_StartDragY = 0;
		m_LastTickDragY = 0;
		m_nSamples = 0;
		m_iSampleIndex = 0;

		// Allow scrolling based on known achievements
		int	nToRender = 0;
		// The render order table must list every achievement, at least NUM_ACHIEVEMENT_IDS entries, because
		// this loop and both loops in UpdatePositions index it up to NUM_ACHIEVEMENT_IDS.
		for( int i = 0; i < (int)eAchievement.NUM_ACHIEVEMENT_IDS; ++i )
		{
			eAchievement eAchievement = s_aAchievementsRenderOrder[ i ];
			sAchievementDef pAchievement = s_aAchievementDefs[ (int)eAchievement ];

			// An entry counts when its prerequisite is AID_FRESH_START or already complete, the
			// same test the second loop of UpdatePositions uses.
			if( pAchievement.m_eDependsOn == eAchievement.AID_FRESH_START ||
				m_abAchievements[ (int)pAchievement.m_eDependsOn ] == true )
			{
				++nToRender;
			}
		}
		
		// The list's overflow beyond the view, as a negative offset: 100 pixels a row plus fixed
		// margins of 96, 96 and 56. With a 1136 pixel view and 30 rows, 1136 - 3000 - 248 gives
		// -2112, so the list can scroll up by 2112 pixels.
		m_MaxScroll = GameMaster.s_Instance.GetViewHeight() - (nToRender * 100) - 96 - 96 - 56;
		// A list shorter than the view gives a positive value, which is clamped to 0 so no
		// scrolling is possible.
		if( m_MaxScroll > 0 )
		{
			m_MaxScroll = 0;
		}

		m_ScrollTop = 0.0f;
		m_nSamples = 0;
		m_ScrollSpeed = 0.0f;
		// Lays the rows out at offset 0, so the page always opens at the top of the list.
		UpdatePositions( );

		base.OnPageEnter( pParent );
	}

	public override void OnExit(int userData)
	{
		GameMaster.s_Instance.Pause( m_bPauseOnExit );		
	}

	//		Framework
	public override bool OnInit()
	{
		int			iCenterX = GameMaster.s_Instance.GetViewWidth() >> 1;
		int			iCenterY = GameMaster.s_Instance.GetViewHeight() >> 1;

		// Initalize the fade plate
		Vector3			vPos = new Vector3( );
		m_FadePlate = GameObject.Find( "SimAchievementsFadePlate" );
		vPos.x = iCenterX;
		vPos.y = iCenterY;
		m_FadePlate.transform.localPosition = vPos;
		vPos.x = GameMaster.s_Instance.GetViewWidth();
		vPos.y = GameMaster.s_Instance.GetViewHeight();
		// Scaled to the view size in pixels so the plate covers the whole screen.
		m_FadePlate.transform.localScale = vPos;

		// Initialize our interactive plate
		m_Plate = GameObject.Find( "SimAchievements" );


		// Position the header and title bar
		GameObject		pElement = GameObject.Find( "SimAchievements/Header" );
		vPos.x = iCenterX;
		// Half the header sprite height, so the header's centre sits half its height below y 0.
		vPos.y = pElement.GetComponent< SpriteRenderer>().sprite.rect.height * 0.5f;
		pElement.transform.localPosition = vPos;

		vPos.y = 26.0f;
		GameObject pTitle = GameObject.Find( "SimAchievements/Title" );
		pTitle.transform.localPosition = vPos;

		// Stretch the bg to cover the screen
		pElement = GameObject.Find( "SimAchievements/Bg" );
		vPos.x = iCenterX;
		vPos.y = iCenterY;
		pElement.transform.localPosition = vPos;
		vPos.x = 1.0f;
		// Vertical scale is view height over sprite height; a 1136 pixel view and a 568 pixel
		// sprite give 2.
		vPos.y = GameMaster.s_Instance.GetViewHeight() / pElement.GetComponent< SpriteRenderer>().sprite.rect.height;
		pElement.transform.localScale = vPos;

		// Position the fade bar to just under the title bar
		pElement = GameObject.Find( "SimAchievements/FadeBar" );
		vPos.x = iCenterX;
		// Its centre sits half its own height below 96, which lines the bar up under y 96, the
		// line a drag must start at or below in OnTouch.
		vPos.y = 96 + pElement.GetComponent< SpriteRenderer >().sprite.rect.height * 0.5f;
		pElement.transform.localPosition = vPos;

		// Stretch and maintain the aspect ratio based on the game play area
		vPos.y = 1.0f;
		// Stretches the bar to 620 pixels wide, whatever its sprite width.
		vPos.x = 620.0f / pElement.GetComponent< SpriteRenderer >().sprite.rect.width;
		pElement.transform.localScale = vPos;
		
		// Load up a set of expandible rows
		pElement = GameObject.Find( "SimAchievements/Icon" );
		// The scene's own Icon object becomes row 0, and 19 clones fill the rest of the pool.
		m_aRenderRows[ 0 ] = pElement;
		for( int i = 1; i < 20; ++i )
		{
			m_aRenderRows[ i ] = GameObject.Instantiate( pElement );
			// Passing false keeps each clone's local transform, not its world position, when it is
			// reparented under the plate.
			m_aRenderRows[ i ].transform.SetParent( m_Plate.transform, false );
		}

		// Load our achievement icons
		for( int i = 0; i < (int)eAchievement.NUM_ACHIEVEMENT_IDS; ++i )
		{
			// Needs GameMaster's box table already loaded; the rows in UpdatePositions and the HUD
			// popup in CompleteAchievement read these icons.
			s_aAchievementDefs[ i ].m_hIcon = GameMaster.s_Instance.m_aGenBoxes[ (int)s_aAchievementDefs[ i ].m_eIcon ];
		}

		// add the close box
		MenuItemBaseData itemData = new MenuItemBaseData( (int) eItemID.IID_CLOSE,
															GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_CLOSE_BUTTON],
															MenuPage.s_White, 
															false, 
															iCenterX + 272, 
															50,
															0, 
															0, 
															0,
															5095);
		// The close button reports IID_CLOSE to OnTouchEnd.
		AddMenuItem( new MenuButtonItem( ), itemData );

		// Both plates start hidden; the fade plate is shown again only through SetFade.
		m_Plate.SetActive( false );
		m_FadePlate.SetActive( false );

		return true;
	}
	
	public override void OnTouchEnd(int buttonID)
	{
		switch ( buttonID )
		{

		case (int)eItemID.IID_CLOSE:
			// Closes the page by clearing overlay slot 0.
			m_Manager.ClearOverlayPage( 0 );
			break;
		}
	}

	public override void OnTouch(float fTimeStep, List<TouchEvent> rTouch)
	{
		base.OnTouch(fTimeStep, rTouch);

		// When the touch hit a menu item such as the close button, no drag is started or moved.
		if( m_bItemHit == false)
		{
			for( int i = 0; i < rTouch.Count; ++i )
			{
				TouchEvent		rEvent = rTouch[i];

				// Only a press at y 96 or more starts a drag, and starting one clears the speed
				// samples so that earlier motion does not carry over.
				if( rEvent.m_event == eTouchEvent.TE_BEGIN && rEvent.m_pos.y >= 96 )
				{
					m_StartDragY = (int) rEvent.m_pos.y;
					m_LastTickDragY = m_StartDragY;
					m_bDrag = true;
					m_nSamples = 0;
					m_iSampleIndex = 0;
					m_ScrollSpeed = 0.0f;
				}

				if( m_bDrag == true )
				{
					if( rEvent.m_event == eTouchEvent.TE_MOVE || rEvent.m_event == eTouchEvent.TE_END )
					{
						// the difference is the same in both cases, the only difference is that the end
						// touch will update the drag state as well, so we can do both events here as the
						// final drag amount is the same. The Touch End is a repeat of the Touch End message
						int	nDragAmount = (int) rEvent.m_pos.y - m_StartDragY;
						// Moving the reference to the current y makes each event add only its own
						// distance: a finger going from 400 to 430 and then to 450 adds 30, then
						// 20.
						m_StartDragY = (int) rEvent.m_pos.y;

						m_ScrollTop += nDragAmount;

						// check bounds
						if( m_ScrollTop > 0.0f )
						{
							m_ScrollTop = 0.0f;
						}

						// Clamped on every move, so dragging past either end stops at the limit.
						if( m_ScrollTop < m_MaxScroll )
						{
							m_ScrollTop = m_MaxScroll;
						}
					}					
				}

				if( rEvent.m_event == eTouchEvent.TE_CANCEL || rEvent.m_event == eTouchEvent.TE_END )
				{
					// Ending or cancelling stops the drag, and OnTick then coasts with the
					// averaged speed.
					m_bDrag = false;
				}
			}
		}
	}

	public override void OnTick(float fTimeStep)
	{		
		if( m_bDrag == false )
		{
			// While coasting the speed shrinks by 5 percent a tick, so the decay follows the tick
			// count rather than elapsed time; after 20 ticks about 0.36 of it is left.
			m_ScrollTop += m_ScrollSpeed * fTimeStep;
			if( m_ScrollTop > 0.0f )
			{
				m_ScrollTop = 0.0f;
			}

			if( m_ScrollTop < m_MaxScroll )
			{
				m_ScrollTop = m_MaxScroll;
			}

			m_ScrollSpeed *= 0.95f;
		}
		else
		{
			// This tick's drag speed in pixels per second: a 12 pixel move over a 0.016 second
			// tick stores 750.
			m_aScrollSpeedAcc[ m_iSampleIndex ] = ( m_StartDragY - m_LastTickDragY ) / fTimeStep;
			// The & 0x07 wraps the write index through 0 to 7, so 7 + 1 becomes 0 and overwrites
			// the oldest sample.
			m_iSampleIndex = ( m_iSampleIndex + 1 ) & 0x07;
			if( m_nSamples < 8 )
			{
				++m_nSamples;
			}

			m_ScrollSpeed = 0.0f;
			// Averages only the filled slots, so the first tick of a drag divides by 1, not 8.
			for( int i = 0; i < m_nSamples; ++i )
			{
				m_ScrollSpeed += m_aScrollSpeedAcc[ i ];
			}

			m_ScrollSpeed /= m_nSamples;
			// Resets the reference so the next tick measures only new motion; a finger held still
			// adds samples of 0 and pulls the average toward 0.
			m_LastTickDragY = m_StartDragY;
		}

		base.OnTick(fTimeStep);

		// Rows are repositioned every tick, whether the list is dragging, coasting or still.
		UpdatePositions( );
	}

	/// <summary>
	/// Places the pooled rows from m_ScrollTop downward: first each completed entry in render
	/// order, then each open entry whose prerequisite is met. Every such entry advances the
	/// position by 100 whether or not it is drawn, so entries scrolled above the view still take
	/// their space.
	/// </summary>
	private void UpdatePositions( )
	{
		int		iCenterX = GameMaster.s_Instance.GetViewWidth() >> 1;
		// Rows stop being placed once their top passes the bottom of the view.
		int		iViewHeight = GameMaster.s_Instance.GetViewHeight();

		// Rows are drawn from y 146, which is 50 below the fade bar's line at 96.
		int		iFadeBottomY = 96 + 50;
		// With m_ScrollTop at -250, the first row starts at -104.
		int		iYoffsetToRenderStart = iFadeBottomY + (int) m_ScrollTop;
		int		iX = iCenterX - 290 + 32;

		int		nActive = 0;

		// Go through our active achievements first
		for( int i = 0; i < (int)eAchievement.NUM_ACHIEVEMENT_IDS && iYoffsetToRenderStart < iViewHeight && nActive < 20; ++i )
		{
			eAchievement eAchievement = s_aAchievementsRenderOrder[ i ];
			sAchievementDef pAchievement = s_aAchievementDefs[ (int)eAchievement ];

			if( m_abAchievements[ (int)eAchievement ] == true )
			{
				// A row is drawn only when its bottom edge, 100 below its start, lies below 146.
				// Continuing the -250 example, the first completed row spans -104 to -4 and the
				// second -4 to 96, so both are skipped; the third starts at 96, passes the test
				// and is placed at y 128.
				if( iYoffsetToRenderStart + 100 > iFadeBottomY )
				{
					m_aRenderRows[ nActive ].GetComponent< SpriteRenderer >().sprite = pAchievement.m_hIcon;
					Text pText = m_aRenderRows[ nActive ].transform.Find( "Info" ).GetComponent<Text>( );
					// Rich text tags show the name at size 36 on a line above the description.
					pText.text = "<size=36>" + pAchievement.m_pszName + "</size>\n" + pAchievement.m_pszDescription;
					pText.color = s_Black;
					Vector3 vPos = m_aRenderRows[ nActive ].transform.localPosition;
					vPos.x = iX;
					// Each row object sits 32 below its row start.
					vPos.y = iYoffsetToRenderStart + 32;
					m_aRenderRows[ nActive ].transform.localPosition = vPos;
					m_aRenderRows[ nActive ].SetActive( true );
					++nActive;
				}

				iYoffsetToRenderStart += 100;
			}
		}

		for( int i = 0; i < (int)eAchievement.NUM_ACHIEVEMENT_IDS && iYoffsetToRenderStart < iViewHeight && nActive < 20; ++i )
		{
			eAchievement eAchievement = s_aAchievementsRenderOrder[ i ];
			sAchievementDef pAchievement = s_aAchievementDefs[ (int)eAchievement ];
			if( m_abAchievements[ (int)eAchievement ] == false )
			{
				// Open entries appear only once reachable, matching the count in OnPageEnter;
				// completed entries were already placed by the first loop.
				if( pAchievement.m_eDependsOn == eAchievement.AID_FRESH_START ||
					m_abAchievements[ (int)pAchievement.m_eDependsOn ] == true )
				{
					if( iYoffsetToRenderStart + 100 > iFadeBottomY )
					{
						// Open entries show the shared locked icon and grey text instead of their
						// own icon.
						m_aRenderRows[ nActive ].GetComponent< SpriteRenderer >().sprite = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_ACHIEVEMENT_LOCKED ];
						Text pText = m_aRenderRows[ nActive ].transform.Find( "Info" ).GetComponent<Text>( );
						pText.text = "<size=36>" + pAchievement.m_pszName + "</size>\n" + pAchievement.m_pszDescription;
						pText.color = s_Grey;
						Vector3 vPos = m_aRenderRows[ nActive ].transform.localPosition;
						vPos.x = iX;
						vPos.y = iYoffsetToRenderStart + 32;
						m_aRenderRows[ nActive ].transform.localPosition = vPos;
						m_aRenderRows[ nActive ].SetActive( true );
						++nActive;
					}

					iYoffsetToRenderStart += 100;
				}
			}
		}

		// Hides the pool rows not used in this layout, so rows from an earlier, longer layout do
		// not linger.
		for( ; nActive < 20; ++nActive )
		{
			m_aRenderRows[ nActive ].SetActive( false );
		}
	}

	public void CompleteAchievement( eAchievement eAchievement )
	{
		GameMaster		pGameMaster = GameMaster.s_Instance;

		// Outside simulator mode the call does nothing. Once every id but one is recorded and
		// AID_TRULY_ACCOMPLISHED is the one missing, the call completes it by recursing once; the
		// inner call sees m_nEntries equal to NUM_ACHIEVEMENT_IDS and stops. This check runs even
		// when the given id was already complete.
		if( pGameMaster.GetSimulatorMode( ) == true )
		{
			// Existing ones are filtered
			if( m_abAchievements[ (int)eAchievement ] == false )
			{
				// Repeated ids are dropped, so each id gets one HUD popup and one slot in the
				// completion list.
				m_abAchievements[ (int)eAchievement ] = true;
				// Appending keeps completion order, which GetSaveData writes out and the index
				// getters return.
				m_aAchievements[ m_nEntries++ ] = eAchievement;

				// Generate UI entry
				pGameMaster.GetHud( ).Achievement( s_aAchievementDefs[ (int)eAchievement ].m_pszName, 
													s_aAchievementDefs[ (int)eAchievement ].m_hIcon );
			}

			// Check for complete list
			if( m_nEntries + 1 == (int)eAchievement.NUM_ACHIEVEMENT_IDS && m_abAchievements[ (int)eAchievement.AID_TRULY_ACCOMPLISHED ] == false )
			{
				// Complete the final achievement
				CompleteAchievement( eAchievement.AID_TRULY_ACCOMPLISHED );
			}
		}
	}

	/// <summary>
	/// The number that an entry's description gives: 10 for "Mark 10 prohibited items", 2 for
	/// "Achieve a 2x bonus".
	/// </summary>
	public static int GetGoal( eAchievement eId )
	{
		// Takes the first run of digits in the description: 4 for "Process 4 passengers in 30
		// seconds", 3 for "Complete 3 or more sessions in a week". A description without digits,
		// such as "Complete one level", gives an empty match, and int.Parse throws a
		// FormatException.
		return int.Parse( System.Text.RegularExpressions.Regex.Match( s_aAchievementDefs[ (int)eId ].m_pszDescription, "[0-9]+" ).Value );
	}

	/// <summary>
	/// The entry whose prerequisite eId is, the next level of its series; NUM_ACHIEVEMENT_IDS when
	/// there is none.
	/// </summary>
	public static eAchievement GetNextLevel( eAchievement eId )
	{
		// Starting at 1 means the first table row is never returned, and the first later row in
		// table order whose prerequisite is eId wins. For AID_FRESH_START this is the table's
		// second row, although several rows name it.
		for( int i = 1; i < s_aAchievementDefs.Length; ++i )
		{
			if( s_aAchievementDefs[ i ].m_eDependsOn == eId )
			{
				return (eAchievement)i;
			}
		}

		return eAchievement.NUM_ACHIEVEMENT_IDS;
	}

	public void Load( string pszData )
	{
		// Clears every flag first, so any id absent from the string ends up incomplete.
		for( int i = 0; i < m_abAchievements.Length; ++i )
		{
			m_abAchievements[ i ] = false;
		}

		// Slots of m_aAchievements past the new count keep their old values and are ignored.
		m_nEntries = 0;

		if( pszData != null && pszData.Length > 0 )
		{
			// Entries keep their string order, which becomes the completion order again. Repeated
			// ids are not filtered here as they are in CompleteAchievement, so the entry count
			// must stay within NUM_ACHIEVEMENT_IDS.
			string []		paszEntries = pszData.Split( ',' );
			for( int i = 0; i < paszEntries.Length; ++i )
			{
				string			szEntry = paszEntries[ i ];
				// Each entry is a hex id, such as "00,1B,05". A non-hex entry makes int.Parse
				// throw, and a value at or above NUM_ACHIEVEMENT_IDS is out of range for both arrays.
				int				nValue = int.Parse( szEntry, System.Globalization.NumberStyles.HexNumber);

				// Loading shows no HUD popup and does not check for the final achievement.
				m_abAchievements[ nValue ] = true;
				m_aAchievements[ m_nEntries++ ] = (eAchievement)nValue;
			}
		}
	}

	public string GetSaveData( )
	{
		// Rebuilt from scratch on each call; with no entries the result is an empty string, which
		// Load reads as no achievements.
		m_szSaveBuffer = string.Empty;
		for( int i = 0; i < m_nEntries; ++i )
		{
			if( i > 0 )
			{
				m_szSaveBuffer += ',';
			}

			// X2 writes at least two uppercase hex digits, so ids 3 and 10 become "03,0A"; Load
			// splits on commas, so longer values still parse.
			m_szSaveBuffer += ( (int)( m_aAchievements[ i ] ) ).ToString( "X2" );
		}

		return m_szSaveBuffer;
	}

	public int GetNumCompletedAchievements( )
	{
		return m_nEntries;
	}

	public eAchievement GetCompletedAchievementAtIndex( int i )
	{
		// Valid for i from 0 to GetNumCompletedAchievements() - 1, in completion order.
		return m_aAchievements[ i ];
	}

	public Sprite GetCompletedAchievementIconAtIndex( int i )
	{
		// Icons are assigned in OnInit, so this returns null before the page has been initialised.
		return s_aAchievementDefs[ (int)m_aAchievements[ i ] ].m_hIcon;
	}

	public override void SetFade( float fFade )
	{
		// Zero hides the plate outright instead of drawing it fully transparent; any other value
		// replaces only the alpha of the plate's colour.
		if( fFade != 0.0f )
		{
			Color		cCurrent = m_FadePlate.GetComponent< SpriteRenderer >().color;
			cCurrent.a = fFade;
			m_FadePlate.GetComponent< SpriteRenderer >().color = cCurrent;
			m_FadePlate.SetActive( true );
		}
		else
		{
			m_FadePlate.SetActive( false );
		}
	}

	public override void SetWipeIn( float fTime )
	{
		Vector3		vPos = m_Plate.transform.localPosition;
		// Moves the plate down by fTime view heights: 0 puts it at y 0, and 1 puts it a full view
		// height away.
		vPos.y = GameMaster.s_Instance.GetViewHeight( ) * fTime;
		m_Plate.transform.localPosition = vPos;
	}

	public override void SetWipeOut(float fTime)
	{
		Vector3		vPos = m_Plate.transform.localPosition;
		// Same placement as SetWipeIn; the fTime values the caller passes decide the direction.
		vPos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = vPos;
	}

	public static SimAchievements GetInstance( )
	{
		// Creates the instance with new on the first call and returns that same object afterward.
		if( s_Instance == null )
		{
			s_Instance = new SimAchievements( );
		}

		return s_Instance;
	}
}
