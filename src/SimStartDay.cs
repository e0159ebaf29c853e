/*
 * A menu page shown before a simulator day starts. A caller stores the level, day, replay flag and
 * airport with SetStartDayArgs, then the page is entered. OnInit lays out the background, plates,
 * stars and buttons once, relative to the view centre, and hides the page. OnPageEnter fills the
 * title, intro text, plate and stars from GameMaster's data for that day. OnTouchEnd routes button
 * presses to other pages. OnTick shows the day's challenge intro once the menu manager starts
 * wiping this page away.
 */
using System;
using UnityEngine;

public class SimStartDay : MenuPage
{
	/// <summary>
	/// Created on the first GetInstance call; other pages are reached through their own static
	/// s_Instance fields.
	/// </summary>
	public static SimStartDay s_Instance = null;

	/// <summary>
	/// Values are passed to MenuItemBaseData as button IDs and come back as buttonID in OnTouchEnd.
	/// </summary>
	private enum eItemID
	{
		IID_START_DAY,
		IID_MISSION_SELECT,
		IID_LOG_BOOK,
		IID_QUIT,
		IID_ACHIEVEMENTS,
	}

	/// <summary>
	/// Candidate item IDs for the new intel highlight challenge; Random.Range(0,6) has an exclusive
	/// upper bound, so it can pick any of the six indices 0 to 5.
	/// </summary>
	private static int[] s_aHighLightItems = new int[]
	{
		252,251,247,254,256,265
	};

	/// <summary>
	/// Recomputed on every page entry, as true for any challenge other than SCI_NONE.
	/// </summary>
	private bool m_bChallenge;
	private bool m_bReplay;
	/// <summary>
	/// Level and day must be set before the page is entered, because OnPageEnter and OnTick look up
	/// the day from them.
	/// </summary>
	private int m_iLevel;
	private int m_iDay;
	private int m_iAirport;
	private GameObject m_Title;
	private GameObject m_Intro;
	private GameObject m_PlateTop;
	private GameObject m_PlateTopChallenge;
	/// <summary>
	/// Filled left to right in OnInit.
	/// </summary>
	private GameObject[] m_aRatingStars = new GameObject[3];
	/// <summary>
	/// Both star sprites are read from the scene in OnInit: the empty one from RatingStar0's
	/// starting sprite and the lit one from RatingStar1's.
	/// </summary>
	private Sprite m_hEmptyStar;
	private Sprite m_hLitStar;
	/// <summary>
	/// Cleared in OnPageEnter so that OnTick's intro block runs once per entry.
	/// </summary>
	private bool m_bChallengeIntroShown;
	private MenuButtonItem m_pLogButton;
	private MenuButtonItem m_pQuitButton;
	private MenuButtonItem m_pAchievementsButton;
	private MenuButtonItem m_pStart;
	private MenuButtonItem m_pMissionSelect;
	private string m_InfoText;

	public SimStartDay()
	{
	}

	public static SimStartDay GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new SimStartDay();
		}
		return s_Instance;
	}

	/// <summary>
	/// Only stores values; all lookups happen later in OnPageEnter, OnTick and OnTouchEnd.
	/// </summary>
	public void SetStartDayArgs(int iLevel,int iDay,bool bReplay,int iAirport)
	{
		m_iLevel = iLevel;
		m_iDay = iDay;
		m_bReplay = bReplay;
		m_iAirport = iAirport;
	}

	/// <summary>
	/// Changes the replay flag that OnTouchEnd passes to StartDay, leaving level and day as they
	/// were.
	/// </summary>
	public void SetReplay(bool bReplay)
	{
		m_bReplay = bReplay;
	}

	public override void OnPageEnter(MenuPage pParent)
	{
		GameMaster pMaster = GameMaster.s_Instance;

		sGameDay pDay = pMaster.GetSimGameDay(m_iLevel,m_iDay);
		pMaster.SetCurrentAirportId(m_iAirport);

		// Select a random highlight item for this day
		if(pDay.m_eSimChallenge == eSimChallenge.SCI_NEW_INTEL_HIGHLIGHT)
			pMaster.SetSimHighLightItemId(s_aHighLightItems[UnityEngine.Random.Range(0,6)]);

		// Rating stars for this day
		m_bChallenge = pDay.m_eSimChallenge != eSimChallenge.SCI_NONE;
		m_PlateTop.GetComponent<SpriteRenderer>().enabled = !m_bChallenge;
		m_PlateTopChallenge.GetComponent<SpriteRenderer>().enabled = m_bChallenge;
		int iRating = pMaster.GetSimRating(m_iLevel,m_iDay);
		// With iRating 2, stars 0 and 1 are lit (2>0, 2>1) and star 2 stays empty. Assessment days
		// hide all three stars.
		for (int i = 0; i < 3; i++)
		{
			m_aRatingStars[i].GetComponent<SpriteRenderer>().enabled = pDay.m_eSimChallenge != eSimChallenge.SCI_ASSESSMENT;
			m_aRatingStars[i].GetComponent<SpriteRenderer>().sprite = iRating > i ? m_hLitStar : m_hEmptyStar;
		}

		if(pDay.m_eSimChallenge == eSimChallenge.SCI_ASSESSMENT)
		{
			// The attempt number is completions plus one, so 2 completed shows ATTEMPT 3. Only
			// later attempts add the previous best, formatted with N0 thousands separators.
			if (pMaster.GetAssessmentChallengesCompleted() == 0)
			{
				m_Intro.GetComponent<UnityEngine.UI.Text>().text = "TRY TO DO AS WELL AS YOU CAN!\n \n<size=36>ATTEMPT " + (pMaster.GetAssessmentChallengesCompleted() + 1) + "</size>";
			}
			else
			{
				m_Intro.GetComponent<UnityEngine.UI.Text>().text = "TRY TO DO AS WELL AS YOU CAN!\n \n<size=36>ATTEMPT " + (pMaster.GetAssessmentChallengesCompleted() + 1) + "</size>"
					+ "\nPREVIOUS BEST: " + pMaster.GetAssessmentChallengeHiScore().ToString("N0");
			}
		}
		else
		{
			m_Intro.GetComponent<UnityEngine.UI.Text>().text = "<size=36>PERSONAL BEST:</size>";
		}

		pMaster.SetCurrentLevel(m_iLevel);
		m_bChallengeIntroShown = false;

		// m_iDay is zero-based, so the fallback for day 0 of level 2 reads "TIER 2 - LEVEL 1".
		m_Title.GetComponent<UnityEngine.UI.Text>().text = pDay.m_pszName != null ? pDay.m_pszName : "TIER " + m_iLevel + " - LEVEL " + (m_iDay + 1);

		// Called after all text and sprites are set.
		base.OnPageEnter(pParent);
	}

	public override bool OnInit()
	{
		// Shifting right by one halves the view size to get the centre.
		int iCentreX = GameMaster.s_Instance.GetViewWidth() >> 1;
		int iCentreY = GameMaster.s_Instance.GetViewHeight() >> 1;

		m_Plate = GameObject.Find("SimStartDay");
		GameObject pObj;
		Vector3 iPos;

		/* Background */
		pObj = GameObject.Find("SimStartDay/Bg");
		// The background keeps the plate's z and is centred in x. The loop clones the 32-unit tile
		// downward until y reaches the view height. For a height of 100 it adds clones at 32, 64,
		// 96 and 128. Each clone copies the previous one and is parented with worldPositionStays
		// false, so iPos is used as a local position.
		iPos = m_Plate.transform.localPosition;
		iPos.x = iCentreX;
		iPos.y = 0;
		pObj.transform.localPosition = iPos;
		while (iPos.y < GameMaster.s_Instance.GetViewHeight())
		{
			iPos.y += 32;
			pObj = UnityEngine.Object.Instantiate(pObj,iPos,Quaternion.identity);
			pObj.transform.SetParent(m_Plate.transform,false);
		}

		pObj = GameObject.Find("SimStartDay/Title");
		// The title sits 20 units above the top plate, and the intro text sits 60 units below the
		// plate.
		iPos.y = iCentreY - 118 - 20;
		pObj.transform.localPosition = iPos;
		m_Title = pObj;

		pObj = GameObject.Find("SimStartDay/Intro");
		iPos.y = iCentreY - 58;
		pObj.transform.localPosition = iPos;
		m_Intro = pObj;

		pObj = GameObject.Find("SimStartDay/PlateTop");
		iPos.y = iCentreY - 118;
		pObj.transform.localPosition = iPos;
		m_PlateTop = pObj;

		pObj = GameObject.Find("SimStartDay/PlateTopChallenge");
		iPos.y = iCentreY - 118;
		pObj.transform.localPosition = iPos;
		m_PlateTopChallenge = pObj;

		pObj = GameObject.Find("SimStartDay/PlateBottom");
		iPos.y = iCentreY + 90;
		pObj.transform.localPosition = iPos;

		pObj = GameObject.Find("SimStartDay/PlateMid");
		iPos.y = iCentreY + 2;
		pObj.transform.localPosition = iPos;
		// iPos is reused as a scale, stretching the sprite's height to 144 units; a 48-pixel-high
		// sprite gets a y scale of 3.
		iPos.x = 1;
		iPos.y = 144 / pObj.GetComponent<SpriteRenderer>().sprite.rect.height;
		pObj.transform.localScale = iPos;

		// Restores x after it was used as a scale factor.
		iPos.x = iCentreX;

		pObj = GameObject.Find("SimStartDay/Footer");
		iPos.y = GameMaster.s_Instance.GetViewHeight() - 32;
		pObj.transform.localPosition = iPos;
		// The footer is stretched across the full width; a 640-wide view gives an x scale of 20.
		iPos.x = GameMaster.s_Instance.GetViewWidth() / 32.0f;
		iPos.y = 1;
		pObj.transform.localScale = iPos;

		pObj = GameObject.Find("SimStartDay/RatingStar0");
		m_hEmptyStar = pObj.GetComponent<SpriteRenderer>().sprite;
		// All three stars share y = centre + 18 and sit 40 units apart in x.
		iPos.x = iCentreX - 40;
		iPos.y = iCentreY + 18;
		pObj.transform.localPosition = iPos;
		m_aRatingStars[0] = pObj;

		pObj = GameObject.Find("SimStartDay/RatingStar1");
		m_hLitStar = pObj.GetComponent<SpriteRenderer>().sprite;
		iPos.x = iCentreX;
		pObj.transform.localPosition = iPos;
		m_aRatingStars[1] = pObj;

		pObj = GameObject.Find("SimStartDay/RatingStar2");
		iPos.x = iCentreX + 40;
		pObj.transform.localPosition = iPos;
		m_aRatingStars[2] = pObj;

		// Start is placed 174 below the centre, and the second button 112 further down.
		int iY = iCentreY + 174;
		MenuItemBaseData pStartButton = new MenuItemBaseData((int)eItemID.IID_START_DAY,GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_GREEN],
			MenuPage.s_White, false, iCentreX,iY,0,0,39,1650);
		iY += 112;
		MenuItemBaseData pMissionSelect = new MenuItemBaseData((int)eItemID.IID_MISSION_SELECT,GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_L],
			MenuPage.s_White, false, iCentreX,iY,0,0,114,1650);

		m_pStart = (MenuButtonItem) AddMenuItem(new MenuButtonItem(),pStartButton);
		m_pStart.SetText(0,28,GameMaster.s_Instance.m_BigSimFont,MenuPage.s_White,"START");
		m_pStart.SetTextShadow(0,2,MenuPage.s_Black);

		// The IID_MISSION_SELECT button is labelled CANCEL and leads back to a selection page, as
		// OnTouchEnd shows.
		m_pMissionSelect = (MenuButtonItem) AddMenuItem(new MenuButtonItem(),pMissionSelect);
		m_pMissionSelect.SetText(0,28,GameMaster.s_Instance.m_BigSimFont,MenuPage.s_White,"CANCEL");
		m_pMissionSelect.SetTextShadow(0,2,MenuPage.s_Black);

		// The log book button shows only its icon and sits 104 units in from the right edge. Quit
		// mirrors it at 104 from the left, and achievements is centred.
		MenuItemBaseData pLogBookButton = new MenuItemBaseData((int)eItemID.IID_LOG_BOOK,GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.RANDLAB_ITEMLOG_ICON],MenuPage.s_White,
			false,GameMaster.s_Instance.GetViewWidth() - 104,GameMaster.s_Instance.GetViewHeight() - 32,0,0,41,1650);
		m_pLogButton = (MenuButtonItem) AddMenuItem(new MenuButtonItem(),pLogBookButton);

		MenuItemBaseData pQuitButton = new MenuItemBaseData((int)eItemID.IID_QUIT,GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_RED],MenuPage.s_White,
			false,104,GameMaster.s_Instance.GetViewHeight() - 32,0,0,42,1650);
		m_pQuitButton = (MenuButtonItem) AddMenuItem(new MenuButtonItem(),pQuitButton);
		m_pQuitButton.SetText(0,12,GameMaster.s_Instance.m_SmallSimFont,MenuPage.s_White,"MAIN MENU");
		m_pQuitButton.SetTextShadow(0,2,MenuPage.s_Black);

		MenuItemBaseData pAchievementsButton = new MenuItemBaseData((int)eItemID.IID_ACHIEVEMENTS,GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_GREEN],MenuPage.s_White,
			false,iCentreX,GameMaster.s_Instance.GetViewHeight() - 32,0,0,157,1650);
		m_pAchievementsButton = (MenuButtonItem) AddMenuItem(new MenuButtonItem(),pAchievementsButton);
		m_pAchievementsButton.SetText(0,12,GameMaster.s_Instance.m_SmallSimFont,MenuPage.s_White,"ACHIEVEMENTS");
		m_pAchievementsButton.SetTextShadow(0,2,MenuPage.s_Black);

		// The plate stays hidden until the menu manager shows the page.
		m_Plate.SetActive(false);

		return true;
	}

	public override void OnTouchEnd(int buttonID)
	{
		switch(buttonID)
		{
		// StartDay runs before ExitMenu. ExitMenu starts the wipe that OnTick watches for, so the
		// challenge intro appears once the day has started.
		case (int)eItemID.IID_START_DAY:
			GameMaster.s_Instance.StopMusic();
			GameMaster.s_Instance.StartDay(m_iLevel,m_iDay,false,m_bReplay);
			GameMaster.s_Instance.Pause(false);
			m_Manager.SetStaticPage(IngameMenu.s_Instance);
			m_Manager.ExitMenu(buttonID);
		break;

		case (int)eItemID.IID_MISSION_SELECT:
			// Level 0 returns to LabFront; any other level returns to SimMissionSelect.
			m_Manager.PushPage(m_iLevel == 0 ? (MenuPage)LabFront.s_Instance : (MenuPage)SimMissionSelect.s_Instance);
		break;

		case (int)eItemID.IID_LOG_BOOK:
			// The log book and achievements pages open as overlays and do not replace this page.
			m_Manager.SetOverlayPage(SimLogBookMenu.s_Instance);
		break;

		case (int)eItemID.IID_ACHIEVEMENTS:
			m_Manager.SetOverlayPage(SimAchievements.s_Instance);
		break;

		case (int)eItemID.IID_QUIT:
			// Goes to the same LabFront page as CANCEL does on level 0.
			m_Manager.PushPage(LabFront.s_Instance);
		break;
		}
	}

	public override void	OnTick(float fTimeStep)
	{
		// This runs once per page entry. m_bChallengeIntroShown is cleared in OnPageEnter and set
		// here when the menu manager starts wiping this page out, which START's ExitMenu does after
		// starting the day. The intro therefore appears over the running day, not on this screen.
		if(m_bChallengeIntroShown == false && m_Manager.GetState() == eWipeState.WS_WIPENEW)
		{
			m_bChallengeIntroShown = true;
			GameMaster pMaster = GameMaster.s_Instance;
			sGameDay pDay = pMaster.GetSimGameDay(m_iLevel,m_iDay);

			// The day is looked up again from level and day. SCI_NONE and any unlisted challenge
			// show no intro.
			switch(pDay.m_eSimChallenge)
			{
			case eSimChallenge.SCI_ACCURACY:
				SimChallengeIntro.s_Instance.Init("CHALLENGE","<size=36><color=#ff0000ff>ACCURACY</color></size>\n\n \nDO NOT MAKE ANY MISTAKES.\n \n" +
					"IF YOU MISS A PROHIBITED ITEM\nOR MARK AN ALLOWED ITEM\nYOU WILL LOSE.",eChallengeIntroImage.CII_ACCURACY,0,false);
			break;
			case eSimChallenge.SCI_ASSESSMENT:
				if(pMaster.GetAssessmentChallengesCompleted() == 0)	// Only show this the first time!
				{
					SimChallengeIntro.s_Instance.Init("CHALLENGE","<size=36><color=#ff0000ff>BIG PLANE CHALLENGE</color></size>\n\nYOU WILL HAVE SEVERAL OPPORTUNITIES TO\n" +
						"COMPLETE THE BIG PLANE CHALLENGE.\n \nPROCESS EVERY BAG AS ACCURATELY\n" +
						"AND QUICKLY AS YOU CAN AND\nTRY TO IMPROVE YOUR RESULTS.",eChallengeIntroImage.CII_ASSESSMENT,0,false);
				}
			break;
			case eSimChallenge.SCI_LOW_PREVALENCE:
				SimChallengeIntro.s_Instance.Init("CHALLENGE","<size=36><color=#ff0000ff>LOW PREVALENCE</color></size>\n\n \nPAY ATTENTION!\n \n" +
					"PROHIBITED ITEMS WILL\nAPPEAR VERY RARELY.\n \nDO NOT MISS THEM!",eChallengeIntroImage.CII_LOW_PREVALENCE,0,false);
			break;
			// Uses the highlight ID that OnPageEnter stored in GameMaster.
			case eSimChallenge.SCI_NEW_INTEL_HIGHLIGHT:
				SimChallengeIntro.s_Instance.Init("CHALLENGE","<size=36><color=#ff0000ff>NEW INTEL</color></size>\n\n \nBE ON THE LOOKOUT\nFOR THE FOLLOWING ITEM\n" +
					"DURING THIS CHALLENGE:\n \n <color=#ff0000ff>" + BaggageItem.GetIllegalItemDef(pMaster.GetSimHighLightItemId()).m_pszName.ToUpper() + "</color>",
					eChallengeIntroImage.CII_NEW_INTEL_HIGHLIGHT,pMaster.GetSimHighLightItemId(),true);
			break;
			case eSimChallenge.SCI_NEW_INTEL_ADDED:
				SimChallengeIntro.s_Instance.Init("CHALLENGE","<size=36><color=#ff0000ff>NEW INTEL</color></size>\n\n \nTHE FOLLOWING ITEM HAS\n" +
					"BEEN ADDED TO THE\nPROHIBITED LIST\nFOR THIS CHALLENGE ONLY:\n \n <color=#ff0000ff>" + BaggageItem.GetIllegalItemDef(pDay.m_ItemAdded).m_pszName.ToUpper() + "</color>",
					eChallengeIntroImage.CII_NEW_INTEL_ADD,pDay.m_ItemAdded,true);
			break;
			// Although the item is removed, its ID still comes from m_ItemAdded and its name from
			// GetOkItemDef rather than GetIllegalItemDef.
			case eSimChallenge.SCI_NEW_INTEL_REMOVED:
				SimChallengeIntro.s_Instance.Init("CHALLENGE","<size=36><color=#ff0000ff>NEW INTEL</color></size>\n\n \nTHE FOLLOWING ITEM HAS\n" +
					"BEEN REMOVED FROM THE\nPROHIBITED LIST\nFOR THIS CHALLENGE ONLY:\n \n <color=#ff0000ff>" + BaggageItem.GetOkItemDef(pDay.m_ItemAdded).m_pszName.ToUpper() + "</color>",
					eChallengeIntroImage.CII_NEW_INTEL_REMOVE,pDay.m_ItemAdded,false);
			break;
			case eSimChallenge.SCI_SPEED:
				SimChallengeIntro.s_Instance.Init("CHALLENGE","<size=36><color=#ff0000ff>HIGH SPEED</color></size>\n\n \nIN THIS CHALLENGE\nTIME ALLOWED IS REDUCED.",eChallengeIntroImage.CII_SPEED,0,false);
			break;
			}

			// Show a quick tip if this is the first time the player has gone into this screen
			Tutorial.s_Instance.InitTutorial((int)eTutorialId.TID_LAB_RULES,"TIP","<size=36><color=#bc0000ff>DIFFERENCES</color></size>\n\nITEMS IN THE R&D LAB ARE DIFFERENT\nAND MORE REALISTIC.\n \nIT MAY BE HARDER TO IDENTIFY\nPROHIBITED ITEMS.<color=#bc0000ff>\n \nSTUDY THE ITEM LOG CAREFULLY!</color>",28,false,true);
		}

		// The base tick runs every frame, whether or not the intro block ran.
		base.OnTick(fTimeStep);
	}

}
