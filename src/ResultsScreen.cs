/*
 * The results page shown after a mission. OnInit builds the plate, backdrop, rating stars,
 * "perfect" badge, message text and buttons once, then hides the plate. Callers pick an exit
 * reason with PlayAgainCondition or NextDayCondition before the page is entered. OnPageEnter then
 * reads GameMaster state to fill the score text, relabel and re-id the reused buttons, light the
 * stars and prepare the daily report for ShareMenu. OnTouchEnd turns the item id of the touched
 * button into a page push or an overlay, and OnTick opens the share overlay once, shortly after
 * each entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultsScreen : MenuPage
{
	/// <summary>
	/// Shared reference used by other menus; assigned here only by GetInstance.
	/// </summary>
	static public ResultsScreen		s_Instance = null;
	
	/// <summary>
	/// Set once the share overlay has been opened by OnTick, so it opens only once per entry;
	/// OnPageEnter clears it.
	/// </summary>
	private bool					m_bSharePopUpDisplaied = false;
	/// <summary>
	/// Seconds left before OnTick opens the share overlay; set to 0.5 on entry and counted down
	/// every tick, so it keeps going negative afterwards.
	/// </summary>
	private float					m_SharePopUpDelay;
	private GameObject				m_BG;
	private GameObject				m_BGBottom;		
	private GameObject				m_PlateTop;
	private GameObject				m_PlateMid;
	private GameObject				m_PlateBottom;
	private GameObject				m_Message;
	private	Sprite					m_hEmptyStar;
	private	Sprite					m_hLitStar;
	/// <summary>
	/// Three star sprites under the message, lit according to the mission rating in OnPageEnter.
	/// </summary>
	private GameObject[]			m_aShields = new GameObject[3];
	private	Sprite					m_hPerfect;
	private GameObject				m_Perfect;
	private Sprite					m_hXrayShopButton;
	private Sprite					m_hSmallButton;
	
	/// <summary>
	/// The big button and the four small button slots are created once in OnInit; OnPageEnter
	/// rewrites their labels, images and ids on every entry, so a slot's meaning depends on the
	/// layout chosen.
	/// </summary>
	private	MenuButtonItem			m_pBigButton;
	private MenuButtonItem[]		m_apSmallButtons = new MenuButtonItem[4];
	
	/// <summary>
	/// Item ids start at 0 for IID_PLAY and count up; OnTouchEnd switches on these values cast to
	/// int.
	/// </summary>
	private enum eItemID
	{
		IID_PLAY = 0,
		IID_PLAY_AGAIN,
		IID_NEXT_CHALLENGE,
		IID_REPLAY,
		IID_MISSION_SELECT,
		IID_MAIN_MENU,
		IID_XRAY_SHOP,
		IID_LEADERBOARD,
		IID_SHAREBUTTON,
	}
	
	/// <summary>
	/// Half-opaque black is used both for button text and for unlit stars.
	/// </summary>
	Color	m_BlackHalfOpaque = new Color(0.0f, 0.0f, 0.0f, 0.5f);
	Color	m_WhiteHalfOpaque = new Color(1.0f, 1.0f, 1.0f, 0.5f);
	Color   m_White           = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	
	/// <summary>
	/// Chooses which of the two button layouts OnPageEnter builds.
	/// </summary>
	enum eExitReason
	{
		PLAY_AGAIN,
		NEXT_DAY
	};
	/// <summary>
	/// Never assigned at declaration, so it holds PLAY_AGAIN, the enum's zero value, until one of
	/// the condition methods is called.
	/// </summary>
	ResultsScreen.eExitReason	m_ExitReason;
	
	/// <summary>
	/// Returns the stored instance, creating one with new only when none is stored yet.
	/// </summary>
	static public ResultsScreen GetInstance()
	{
		if(null == s_Instance)
		{
			s_Instance = new ResultsScreen();
		}
		return s_Instance;
	}
	
	/// <summary>
	/// Call before entering the page so OnPageEnter builds the replay-first layout.
	/// </summary>
	public void PlayAgainCondition()
	{
		m_ExitReason = ResultsScreen.eExitReason.PLAY_AGAIN;
	}
	
	/// <summary>
	/// Call before entering the page so OnPageEnter offers the next mission when there is one.
	/// </summary>
	public void NextDayCondition()
	{
		m_ExitReason = ResultsScreen.eExitReason.NEXT_DAY;
	}
	

	public override void OnPageEnter(MenuPage pParent)
	{
		if(Settings.s_Instance.GetMusicOn())
		{
			GameMaster.s_Instance.PlayMusic("Menu_music");
		}

		base.OnPageEnter(pParent);
		
		// Set up the look of the Results page.  Might not be the correct way to do this but it works.
		m_BG.GetComponent<SpriteRenderer>().sprite = Airport.s_aAirports[GameMaster.s_Instance.GetCurrentAirportId()].m_hNightBackdrop;
		// Both backdrop halves take the night sprites of the airport currently being played.
		m_BGBottom.GetComponent<SpriteRenderer>().sprite = Airport.s_aAirports[GameMaster.s_Instance.GetCurrentAirportId()].m_hNightBackdropBottom;

		// Slot 3 is taken out on every entry, so it is shown only when the next-mission layout
		// below inserts it again.
		RemoveItem(	m_apSmallButtons[3]	);
	
		// The N0 format adds digit grouping with no decimals, e.g. a score of 1234567 shows as
		// 1,234,567 with a comma-grouping culture.
		m_Message.GetComponent<Text>().text = string.Format("<size=40>SCORE: {0:N0}</size>\nHigh Score: {1:N0}\n\nX-Ray Bucks: {2:N0}\nFlights: {3}\nPassengers Processed: {4}\nIllegal Items Confiscated: {5}\nRare Items Found: {6}",
			GameMaster.s_Instance.GetScore(),
			GameMaster.s_Instance.GetHighScore(),
			GameMaster.s_Instance.GetWallet().GetBucks(),
			GameMaster.s_Instance.GetNumTotalFlights(),
			GameMaster.s_Instance.GetPassengersProcessed(),
			GameMaster.s_Instance.GetIllegalItemsConfiscated(),
			GameMaster.s_Instance.GetRareItemsFound());
		
		// For level 4, elite mode is reset before the layout is chosen; the same level-4 test also
		// hides the stars further down.
		if( GameMaster.s_Instance.GetCurrentLevel() == 4 )
		{
			GameMaster.s_Instance.ResetEliteMode();
		}
		
		// No next mission exists for a replay, for level 4 outside challenges, or when the next
		// day would reach the mission or day count. For example, with 5 days in a career level and
		// current day 4, 4+1 >= 5 picks mission select; with current day 3, 4 < 5 offers the next
		// mission.
		if(m_ExitReason == ResultsScreen.eExitReason.NEXT_DAY)
		{
			if(	GameMaster.s_Instance.GetWasReplay()
			   || (
			   		(GameMaster.s_Instance.GetCurrentLevel() == 4 && !GameMaster.s_Instance.GetIsChallenge())
			   		||
			   		(GameMaster.s_Instance.GetIsChallenge() && (GameMaster.s_Instance.GetCurrentDay()+1 >= MissionSelectMenu.s_Instance.GetNumChallengeMissions(GameMaster.s_Instance.GetCurrentAirportId())))
			   		||
			   		(!GameMaster.s_Instance.GetIsChallenge() && (GameMaster.s_Instance.GetCurrentDay()+1 >= GameMaster.s_Instance.GetNumDaysInLevel(GameMaster.s_Instance.GetCurrentLevel())))
			   		))
			{
				// End-of-run layout: mission select is the big button, and slot 2 becomes the
				// X-Ray shop, shown by its image with empty text.
				m_pBigButton.SetText(0, 30, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "MISSION SELECT");
				m_pBigButton.SetId((int)eItemID.IID_MISSION_SELECT, (int)eGlobalButtonIds.RESULTS_MISSION_SELECT);

				m_apSmallButtons[0].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "REPLAY MISSION");
				m_apSmallButtons[0].SetId((int)eItemID.IID_REPLAY, (int)eGlobalButtonIds.RESULTS_REPLAY);

				m_apSmallButtons[1].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "MAIN MENU");
				m_apSmallButtons[1].SetId((int)eItemID.IID_MAIN_MENU, (int)eGlobalButtonIds.RESULTS_MAINMENU);

				m_apSmallButtons[2].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, string.Empty);
				m_apSmallButtons[2].SetId((int)eItemID.IID_XRAY_SHOP, (int)eGlobalButtonIds.RESULTS_XRAY_SHOP);

				m_apSmallButtons[2].SetImage(m_hXrayShopButton);

			}
			else
			{
				// Both ids share the RESULTS_PLAY global id, but OnTouchEnd starts the next
				// challenge day or the career position depending on the item id.
				m_pBigButton.SetText(0, 30, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "NEXT MISSION");
				if(GameMaster.s_Instance.GetIsChallenge())
				{
					m_pBigButton.SetId((int)eItemID.IID_NEXT_CHALLENGE, (int)eGlobalButtonIds.RESULTS_PLAY);
				}
				else
				{
					m_pBigButton.SetId((int)eItemID.IID_PLAY, (int)eGlobalButtonIds.RESULTS_PLAY);
				}

				m_apSmallButtons[0].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "MISSION SELECT");
				m_apSmallButtons[0].SetId((int)eItemID.IID_MISSION_SELECT, (int)eGlobalButtonIds.RESULTS_MISSION_SELECT);

				m_apSmallButtons[1].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "REPLAY MISSION");
				m_apSmallButtons[1].SetId((int)eItemID.IID_REPLAY, (int)eGlobalButtonIds.RESULTS_REPLAY);

				m_apSmallButtons[2].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "MAIN MENU");
				m_apSmallButtons[2].SetId((int)eItemID.IID_MAIN_MENU, (int)eGlobalButtonIds.RESULTS_MAINMENU);

				// Slot 2 gets the plain button sprite back, since the other layouts give it the
				// shop image.
				m_apSmallButtons[2].SetImage(m_hSmallButton);

				// In this layout the shop moves to the fourth slot, which is inserted again after
				// being removed above, giving four small buttons.
				m_apSmallButtons[3].SetId((int)eItemID.IID_XRAY_SHOP, (int)eGlobalButtonIds.RESULTS_XRAY_SHOP);
				InsertItem(m_apSmallButtons[3], null, true);
			}
		}
		else
		{
			// PLAY_AGAIN exit: for a first run of level 4 outside challenges, mission select leads
			// and replay comes second.
			if(GameMaster.s_Instance.GetCurrentLevel() == 4 && !GameMaster.s_Instance.GetWasReplay() && !GameMaster.s_Instance.GetIsChallenge())
			{
				m_pBigButton.SetText(0, 30, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "MISSION SELECT");
				m_pBigButton.SetId((int)eItemID.IID_MISSION_SELECT, (int)eGlobalButtonIds.RESULTS_MISSION_SELECT);

				m_apSmallButtons[0].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "REPLAY MISSION");
				// Labelled as replay but given IID_PLAY_AGAIN, so a tap reopens StartDayMenu with
				// its existing arguments rather than calling SetReplay.
				m_apSmallButtons[0].SetId((int)eItemID.IID_PLAY_AGAIN, (int)eGlobalButtonIds.RESULTS_PLAY);
			}
			else
			{
				m_pBigButton.SetText(0, 30, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "REPLAY MISSION");
				m_pBigButton.SetId((int)eItemID.IID_PLAY_AGAIN, (int)eGlobalButtonIds.RESULTS_PLAY);
				m_apSmallButtons[0].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "MISSION SELECT");
				m_apSmallButtons[0].SetId((int)eItemID.IID_MISSION_SELECT, (int)eGlobalButtonIds.RESULTS_MISSION_SELECT);
			}
	
			// Main menu and the shop image are the same in both PLAY_AGAIN layouts.
			m_apSmallButtons[1].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "MAIN MENU");
			m_apSmallButtons[1].SetId((int)eItemID.IID_MAIN_MENU, (int)eGlobalButtonIds.RESULTS_MAINMENU);
			
			m_apSmallButtons[2].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, string.Empty);
			m_apSmallButtons[2].SetId((int)eItemID.IID_XRAY_SHOP, (int)eGlobalButtonIds.RESULTS_XRAY_SHOP);
			m_apSmallButtons[2].SetImage(m_hXrayShopButton);
		}
		
		// Stars
		if( GameMaster.s_Instance.GetCurrentLevel() == 4 && !GameMaster.s_Instance.GetIsChallenge() )
		{
			// Stars and the perfect badge are hidden for level 4 outside challenges.
			for(int i = 0; i < 3; i++)
			{
				m_aShields[i].GetComponent<SpriteRenderer>().enabled = false;
			}
			m_Perfect.GetComponent<SpriteRenderer>().enabled = false;
		}
		else
		{
			// Star i is lit when the rating exceeds i; a rating of 2 lights stars 0 and 1 and
			// leaves star 2 empty and half-opaque black.
			for(int i = 0; i < 3; i++)
			{
				m_aShields[i].GetComponent<SpriteRenderer>().enabled = true;
				m_aShields[i].GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.GetRating() > i ? m_hLitStar : m_hEmptyStar;
				m_aShields[i].GetComponent<SpriteRenderer>().color = GameMaster.s_Instance.GetRating() > i ? m_White : m_BlackHalfOpaque;
			}
		// The perfect badge shows only at the top rating of 3.
		m_Perfect.GetComponent<SpriteRenderer>().enabled = ( GameMaster.s_Instance.GetRating() == 3 );
		}
		
		// Pop up the share dialog after a small delay to prevent it fighting with the autosave notification
		m_SharePopUpDelay = 0.5f;
		// Cleared so that OnTick opens the share overlay again on this entry.
		m_bSharePopUpDisplaied = false;
		
		// Progress is saved each time the results page is entered.
		GameMaster.s_Instance.Save();

		string szDailyReport = null;
		
		// Both shared flags are cleared so this run's report can be shared afresh.
		ShareMenu.s_Instance.SetDailyReportShared(false);
		ShareMenu.s_Instance.SetBagOfTheDayShared(false);
		
		// A found rare item always takes priority over the random report lines.
		if(GameMaster.s_Instance.GetRareItemsFound() > 0)
		{
			szDailyReport = string.Format("{0}\nwas found and confiscated today\nin the name of national security.", GameMaster.s_Instance.GetFoundRareItemName());
		}
		else
		{
			// Unity's integer Random.Range excludes its maximum, so this yields 0 to 3 and value 3
			// reaches the default case, giving each line about a quarter chance.
			switch(UnityEngine.Random.Range(0, 4))
			{
			case 0:
				{
					szDailyReport = string.Format("Saved the skies from\n{0} Criminal masterminds.", GameMaster.s_Instance.GetPassengersProcessed());
					break;
				}
					
			case 1:
				{
					szDailyReport = string.Format("Confiscated {0} pieces\nof contraband.", GameMaster.s_Instance.GetIllegalItemsConfiscated());
					break;
				}
					
			case 2:
				{
					szDailyReport = string.Format("Invaded {0} peoples privacy at\nwork today. Excellent!", GameMaster.s_Instance.GetPassengersProcessed());
					break;
				}

            default:
                {
                    // Format with no arguments returns the text unchanged.
                    szDailyReport = string.Format("I had a boring day!\nSo I played a game!");
                    break;
                }
			}
		}

		// The chosen report is handed to ShareMenu, which the share overlay shows.
		ShareMenu.s_Instance.SetDailyReport(szDailyReport);
		
		// The gameplay objects are hidden while the results are shown.
		GameMaster.s_Instance.GetGameContainer().SetActive(false);
	}

	/// <summary>
	/// Builds every object of the page once; OnPageEnter only restyles them. Offsets are half the
	/// view size, e.g. a width of 640 shifted right by one gives 320.
	/// </summary>
	public override bool OnInit()
	{
		// Setup plate
		int iOffsetX = GameMaster.s_Instance.GetViewWidth() >> 1;
		int iOffsetY = GameMaster.s_Instance.GetViewHeight() >> 1;

		m_hEmptyStar 	  = Resources.Load("Sprites/menu/menu_ratingstar_small_empty", typeof(Sprite)) as Sprite;
		m_hLitStar 		  = Resources.Load("Sprites/menu_ratingstar_small", typeof(Sprite)) as Sprite;
		m_hPerfect 		  = Resources.Load("Sprites/menu/menu_perfect_small", typeof(Sprite)) as Sprite;
		m_hXrayShopButton = Resources.Load("Sprites/menu/menu_xrayshopbutton_small", typeof(Sprite)) as Sprite;
		m_hSmallButton 	  = Resources.Load("Sprites/menu/menu_button_l", typeof(Sprite)) as Sprite;

		// The page gets its own canvas with sorting overridden to 1990 so it draws over other menu
		// content.
		m_Plate = new GameObject("ResultsScreen");	
		m_Plate.AddComponent<Canvas>();
		m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		m_Plate.transform.localPosition = MenuPage.s_vZero;
		m_Plate.transform.localScale = MenuPage.s_vOne;		
		m_Plate.GetComponent<Canvas>().overrideSorting = true;
		m_Plate.GetComponent<Canvas>().sortingOrder = 1990;

		m_BG = new GameObject("BG");
		m_BG.AddComponent<SpriteRenderer>();
		m_BG.GetComponent<SpriteRenderer>().flipY = true;
		m_BG.GetComponent<SpriteRenderer>().sortingOrder = 1900;
		m_BG.transform.SetParent(m_Plate.transform, false);
		Vector3 pos0 = m_BG.transform.localPosition;
		pos0.x = iOffsetX; pos0.y = iOffsetY-322;
		m_BG.transform.localPosition = pos0;
		// The position vector is reused as the scale: x and y become 2, z carries over from the
		// position.
		pos0.x = pos0.y = 2.0f;
		m_BG.transform.localScale = pos0;
		
		m_BGBottom = new GameObject("BGBottom");
		m_BGBottom.AddComponent<SpriteRenderer>();
		m_BGBottom.GetComponent<SpriteRenderer>().flipY = true;
		m_BGBottom.GetComponent<SpriteRenderer>().sortingOrder = 1900;
		m_BGBottom.transform.SetParent(m_Plate.transform, false);
		pos0 = m_BGBottom.transform.localPosition;
		pos0.x = iOffsetX; pos0.y = iOffsetY+280;
		m_BGBottom.transform.localPosition = pos0;
		pos0.x = 2.0f;
		pos0.y = 18.0f;
		m_BGBottom.transform.localScale = pos0;

		m_PlateTop = new GameObject("PlateTop");
		m_PlateTop.AddComponent<SpriteRenderer>();
		m_PlateTop.GetComponent<SpriteRenderer>().flipY = true;
		m_PlateTop.GetComponent<SpriteRenderer>().sortingOrder = 1915;
		m_PlateTop.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_t", typeof(Sprite)) as Sprite;
		m_PlateTop.transform.SetParent(m_Plate.transform, false);
		pos0 = m_PlateTop.transform.localPosition;
		pos0.x = iOffsetX; pos0.y = iOffsetY-434;
		m_PlateTop.transform.localPosition = pos0;
		
		m_PlateBottom = new GameObject("PlateBottom");
		m_PlateBottom.AddComponent<SpriteRenderer>();
		m_PlateBottom.GetComponent<SpriteRenderer>().flipY = true;
		m_PlateBottom.GetComponent<SpriteRenderer>().sortingOrder = 1915;
		m_PlateBottom.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_b", typeof(Sprite)) as Sprite;
		m_PlateBottom.transform.SetParent(m_Plate.transform, false);
		pos0 = m_PlateBottom.transform.localPosition;
		pos0.x = iOffsetX; pos0.y = iOffsetY-14;
		m_PlateBottom.transform.localPosition = pos0;

		m_PlateMid = new GameObject("PlateMid");
		m_PlateMid.AddComponent<SpriteRenderer>();
		m_PlateMid.GetComponent<SpriteRenderer>().flipY = true;
		m_PlateMid.GetComponent<SpriteRenderer>().sortingOrder = 1915;
		m_PlateMid.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_m", typeof(Sprite)) as Sprite;
		m_PlateMid.transform.SetParent(m_Plate.transform, false);
		pos0.x = iOffsetX; pos0.y = iOffsetY-224;
		m_PlateMid.transform.localPosition = pos0;
		pos0.x = 1.0f;
		// Stretches the middle border to 410 units tall whatever the sprite size, e.g. a 41 pixel
		// high sprite gets a y scale of 10.
		pos0.y = 410.0f / m_PlateMid.GetComponent<SpriteRenderer>().sprite.rect.height;
		m_PlateMid.transform.localScale = pos0;
		
		// Shields
		for(int i = 0; i < 3; i++)
		{
			m_aShields[i] = new GameObject("Shield");
			m_aShields[i].AddComponent<SpriteRenderer>();
			m_aShields[i].GetComponent<SpriteRenderer>().flipY = true;
			m_aShields[i].GetComponent<SpriteRenderer>().sortingOrder = 1920;
			m_aShields[i].GetComponent<SpriteRenderer>().sprite = m_hEmptyStar;
			m_aShields[i].GetComponent<SpriteRenderer>().color = m_BlackHalfOpaque;
			m_aShields[i].transform.SetParent(m_Plate.transform, false);
			pos0 = m_aShields[i].transform.localPosition;
			// The three stars sit at the centre and 60 units either side, on the same row as the
			// perfect badge.
			pos0.x = iOffsetX-60 + 60*i; pos0.y = iOffsetY-440 + (m_hEmptyStar.rect.height * 0.5f);
			m_aShields[i].transform.localPosition = pos0;
		}

		// Perfect
		m_Perfect = new GameObject("Perfect");
		m_Perfect.AddComponent<SpriteRenderer>();
		m_Perfect.GetComponent<SpriteRenderer>().flipY = true;
		m_Perfect.GetComponent<SpriteRenderer>().sortingOrder = 1925;
		m_Perfect.GetComponent<SpriteRenderer>().sprite = m_hPerfect;
		m_Perfect.GetComponent<SpriteRenderer>().color = m_White;
		m_Perfect.transform.SetParent(m_Plate.transform, false);
		pos0 = m_Perfect.transform.localPosition;
		pos0.x = iOffsetX; pos0.y = iOffsetY-440 + (m_hEmptyStar.rect.height * 0.5f);
		m_Perfect.transform.localPosition = pos0;
		
		m_Message = new GameObject("Message");
		m_Message.AddComponent<Text>();
		m_Message.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
		m_Message.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
		m_Message.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
		m_Message.GetComponent<Text>().fontSize = 28;
		m_Message.GetComponent<Text>().supportRichText = true;
		m_Message.GetComponent<Text>().color = new Color(0,0,0,1);	// Black
		m_Message.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
		// A pivot y of 1 anchors the text at its top, so the stats grow downward; the width of 500
		// makes long lines wrap.
		Vector3	vec = m_Message.GetComponent<Text>().rectTransform.pivot;
		vec.y = 1.0f;
		m_Message.GetComponent<Text>().rectTransform.pivot = vec;
		m_Message.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 500);
		m_Message.transform.SetParent(m_Plate.transform, false);
		pos0 = m_Message.transform.localPosition;
		pos0.x = iOffsetX; pos0.y = iOffsetY-374;
		m_Message.transform.localPosition = pos0;
		pos0.z = 1.0f;
		pos0.x = 1.0f;
		pos0.y = -1.0f;
		// The y scale of -1 flips the text, matching the flipY used on the sprites.
		m_Message.transform.localScale = pos0;
		
		// Button rows are placed from the top of the plate: 76 down to the big button, then 96 and
		// three steps of 80 for the small rows.
		int	iY = iOffsetY - 14;		// Top of the plate

		// Small buttons at the bottom
		iY += 76;	// The middle of the first row of buttons

		// The ids and labels given here are placeholders that OnPageEnter replaces before the page
		// is shown.
		MenuItemBaseData	MBIBig = new MenuItemBaseData((int)eItemID.IID_PLAY, "menu/menu_tallbutton_green", m_White, false, iOffsetX, iY,
		                                                  0, 0, (int)eGlobalButtonIds.RESULTS_PLAY, 1950);
		
		iY += 96;	// The middle of the second row of buttons
		MenuItemBaseData	MBIr1 = new MenuItemBaseData((int)eItemID.IID_MAIN_MENU, "menu/menu_button_l", m_White, false, iOffsetX, iY,
		                                                 0, 0, (int)eGlobalButtonIds.RESULTS_MAINMENU, 1950);

		iY += 80;	// The middle of the third row of buttons
		MenuItemBaseData	MBIr2 = new MenuItemBaseData((int)eItemID.IID_MAIN_MENU, "menu/menu_button_l", m_White, false, iOffsetX, iY,
		                                                 0, 0, (int)eGlobalButtonIds.RESULTS_MAINMENU, 1950);

		iY += 80;	// The middle of the fourth row of buttons
		MenuItemBaseData	MBIr3 = new MenuItemBaseData((int)eItemID.IID_MAIN_MENU, "menu/menu_button_l", m_White, false, iOffsetX, iY,
		                                                 0, 0, (int)eGlobalButtonIds.RESULTS_MAINMENU, 1950);

		iY += 80;	// The middle of the extra row of buttons
		MenuItemBaseData	MBIr4 = new MenuItemBaseData((int)eItemID.IID_XRAY_SHOP, "menu/menu_xrayshopbutton_small", m_White, false, iOffsetX, iY,
		                                                 0, 0, (int)eGlobalButtonIds.RESULTS_XRAY_SHOP, 1950);

		// Lower Right
		MenuItemBaseData	MBIShare = new MenuItemBaseData((int)eItemID.IID_SHAREBUTTON, "menu/menu_share_button", m_White, false, iOffsetX + 174, iOffsetY - 14 - 28,
		                                                0, 0, (int)eGlobalButtonIds.RESULTS_SHARE, 1950);

		// AddMenuItem returns the item it was given, so the cast recovers the MenuButtonItem for
		// later restyling.
		m_pBigButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), MBIBig);
		m_pBigButton.SetTextShadow(0, 2, m_WhiteHalfOpaque);

		m_apSmallButtons[0] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), MBIr1);
		m_apSmallButtons[0].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "MISSION SELECT");
		m_apSmallButtons[0].SetTextShadow(0, 2, m_WhiteHalfOpaque);

		m_apSmallButtons[1] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), MBIr2);
		m_apSmallButtons[1].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "REPLAY MISSION");
		m_apSmallButtons[1].SetTextShadow(0, 2, m_WhiteHalfOpaque);

		m_apSmallButtons[2] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), MBIr3);
		m_apSmallButtons[2].SetText(0, 16, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, "MAIN MENU");
		m_apSmallButtons[2].SetTextShadow(0, 2, m_WhiteHalfOpaque);

		// Slot 3 gets no text; it shows only the shop button image.
		m_apSmallButtons[3] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), MBIr4);

		// The share button is not kept in a field because its id never changes.
		AddMenuItem(new MenuButtonItem(), MBIShare);
		
		// The plate stays hidden until the page is entered.
		m_Plate.SetActive(false);

		return(true);
	}
	
	/// <summary>
	/// Dispatches on the eItemID value of the touched button; shop, share and mission select open
	/// as overlays, the rest push a new page.
	/// </summary>
	public override void OnTouchEnd(int buttonID)
	{
		switch(buttonID)
		{
		case (int)eItemID.IID_PLAY:
			// Starts from the saved career level and day, at the airport belonging to that level.
			StartDayMenu.s_Instance.SetStartDayArgs(false, GameMaster.s_Instance.GetCareerLevel(), GameMaster.s_Instance.GetCareerDay(), false, GameMaster.s_Instance.GetAirportForLevel(GameMaster.s_Instance.GetCareerLevel()).m_Id);
			m_Manager.PushPage(StartDayMenu.s_Instance);
			break;
		case (int)eItemID.IID_NEXT_CHALLENGE:
			// Starts the following challenge day at the same level and airport.
			StartDayMenu.s_Instance.SetStartDayArgs(true, GameMaster.s_Instance.GetCurrentLevel(), GameMaster.s_Instance.GetCurrentDay() + 1, false, GameMaster.s_Instance.GetCurrentAirportId());
			m_Manager.PushPage(StartDayMenu.s_Instance);
			break;
		case (int)eItemID.IID_PLAY_AGAIN:
			// Pushes StartDayMenu with whatever arguments it already holds, so the same mission is
			// played again.
			m_Manager.PushPage(StartDayMenu.s_Instance);
			break;
		case (int)eItemID.IID_REPLAY:
			StartDayMenu.s_Instance.SetReplay(true);
			m_Manager.PushPage(StartDayMenu.s_Instance);
			break;
		case (int)eItemID.IID_MAIN_MENU:
			m_Manager.PushPage(MainMenu.s_Instance);
			break;
		// Leaderboard taps are accepted but do nothing.
		case (int)eItemID.IID_LEADERBOARD:
			break;
		case (int)eItemID.IID_XRAY_SHOP:
			m_Manager.SetOverlayPage(XRayShopMenu.s_Instance);
			break;
		case (int)eItemID.IID_SHAREBUTTON:
			m_Manager.SetOverlayPage(ShareMenu.s_Instance);
			break;
		case (int)eItemID.IID_MISSION_SELECT:
			m_Manager.SetOverlayPage(MissionSelectMenu.s_Instance);
			break;

		default:
			break;
		}
	}
	
	/// <summary>
	/// Counts down the share delay after the base tick.
	/// </summary>
	public override void OnTick(float fTimeStep)
	{
		base.OnTick(fTimeStep);

		// Pop up the share dialog after a small delay to prevent it fighting with the autosave notification
		m_SharePopUpDelay -= fTimeStep;
		// The flag keeps the overlay from reopening every tick once the delay has passed.
		if(	!m_bSharePopUpDisplaied
		   &&
		   m_SharePopUpDelay < 0.0f)
		{
			m_bSharePopUpDisplaied = true;
			m_Manager.SetOverlayPage(ShareMenu.s_Instance);
		}
	}
}
