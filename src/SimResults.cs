/*
 * Shows the end-of-mission results panel: score and counters, a three-star rating, and navigation
 * buttons whose labels and ids depend on the outcome. OnInit finds, places and tiles the scene
 * objects, and creates every button with a placeholder id. Set the exit reason with
 * PlayAgainCondition or NextDayCondition before the page is entered, because it selects the
 * layout, the message and the save flag. OnPageEnter then fills in the text, chooses which buttons
 * stay and what they do, and saves. OnTouchEnd maps the chosen id to the next page or overlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement; //Needed for scene management code
using UnityEngine.UI;

public class SimResults : MenuPage
{
	/// <summary>
	/// NEXT_DAY selects the longer message with flash challenge results and a lower bottom plate.
	/// PLAY_AGAIN selects the shorter message and a bottom plate 130 units higher.
	/// </summary>
	private enum eExitReason
	{
		PLAY_AGAIN,
		NEXT_DAY
	}

	private enum eItemID
	{
		IID_PLAY = 0,
		IID_PLAY_AGAIN,
		IID_NEXT_CHALLENGE,
		IID_REPLAY,
		IID_MISSION_SELECT,
		IID_LOG_BOOK,
		IID_QUIT,
		IID_ACHIEVEMENTS
	}
	
	public static SimResults s_Instance = null;
	private MenuButtonItem m_pBigButton;
	/// <summary>
	/// The two buttons below the big one. Each page entry reassigns their text and ids, and either
	/// one may be taken out of the item list.
	/// </summary>
	private MenuButtonItem[] m_apSmallButtons = new MenuButtonItem[2];
	private MenuButtonItem m_pQuitButton;
	private MenuButtonItem m_pAchievementsButton;
	/// <summary>
	/// Set by PlayAgainCondition or NextDayCondition. OnPageEnter reads it for the layout and for
	/// the second argument to Save.
	/// </summary>
	private eExitReason m_ExitReason;
	private GameObject m_Message;
	private GameObject m_PlateBottom;
	private GameObject m_Title;
	private GameObject[] m_aRatingStars = new GameObject[3];

	public SimResults()
    {

    }

	public static SimResults GetInstance()
	{
		if (s_Instance == null) s_Instance = new SimResults();
		return s_Instance;
	}

	public void PlayAgainCondition()
	{
		m_ExitReason = eExitReason.PLAY_AGAIN;
	}

	public void NextDayCondition()
	{
		m_ExitReason = eExitReason.NEXT_DAY;
	}

	public override bool OnInit()
	{
		int iCx = GameMaster.s_Instance.GetViewWidth() >> 1;
		int iCy = GameMaster.s_Instance.GetViewHeight() >> 1;
		
		///////////////////
		//Plate
		///////////////////
		m_Plate = GameObject.Find("SimResults");
		
		m_Message = GameObject.Find("SimResults/Message");
		Vector3 vPos = m_Message.transform.localPosition;
		vPos.x = iCx;
		// Panel positions are measured from a top line at iCy - 444; the message sits 146 units
		// below it.
		vPos.y = iCy - 444 + 96 + 50;
		m_Message.transform.localPosition = vPos;

		GameObject pBg = GameObject.Find("SimResults/Bg"); 
		vPos.x = iCx;
		vPos.y = 0;
		pBg.transform.localPosition = vPos;
		
		// Stacks background copies 32 units apart from y 0 until the view height is reached. Each
		// copy is cloned from the previous one and parented to the plate, e.g. a 768-unit view
		// adds 24 copies.
		while(vPos.y < GameMaster.s_Instance.GetViewHeight())
		{
			vPos.y += 32;
			pBg = Object.Instantiate<GameObject>(pBg, vPos, Quaternion.identity);
			pBg.transform.SetParent(m_Plate.transform, false);
		}

		GameObject pHeader = GameObject.Find("SimResults/PlateTop"); 
		vPos.x = iCx;
		// Centres PlateTop half its sprite height below the panel's top line, so its top edge
		// meets that line.
		vPos.y = iCy - 444 + (pHeader.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f);
		pHeader.transform.localPosition = vPos;
		
		pHeader = GameObject.Find("SimResults/PlateMid"); 
		// PlateMid is centred 137 below the 96 mark and scaled to 274 units tall, so it spans 96
		// to 370 below the top line. OnPageEnter places the bottom plate against this span.
		vPos.y = iCy - 444 + 96 + 137;
		pHeader.transform.localPosition = vPos;
		
		vPos.x = 1;
		vPos.y = 274 / pHeader.GetComponent<SpriteRenderer>().sprite.rect.height;
		pHeader.transform.localScale = vPos;
		
		m_PlateBottom = GameObject.Find("SimResults/PlateBottom"); 
		
		m_Title = GameObject.Find("SimResults/Title"); 
		vPos.x = iCx;
		vPos.y = iCy - 444 + 28;
		m_Title.transform.localPosition = vPos;

		vPos.x = iCx;
		GameObject pFooter = GameObject.Find("SimResults/Footer");
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 32;
		pFooter.transform.localPosition = vPos;
		// The footer's horizontal scale is view width over 32, e.g. 32 for a 1024-unit view.
		vPos.x = GameMaster.s_Instance.GetViewWidth() / 32f;
		vPos.y = 1;
		pFooter.transform.localScale = vPos;

		for(int i=0;i<3;i++)
		{
			m_aRatingStars[i] = GameObject.Find("SimResults/RatingStar"+i); 
			// Places three stars 40 units apart, centred on iCx and 126 units below the top line.
			vPos.x = iCx - 40 + 40*i;
			vPos.y = iCy - 444 + 96 + 30;
			m_aRatingStars[i].transform.localPosition = vPos;
		}
		
		// The big button sits at iCy + 146, and the two small buttons follow 104 apart at iCy +
		// 250 and iCy + 354.
		int iY = iCy + 70;
		iY += 76;
		MenuItemBaseData pItemBigButton = new MenuItemBaseData((int)eItemID.IID_PLAY, 
														GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_GREEN],
														MenuPage.s_White,
														false,
														iCx,
														iY,
														0,
														0,
														(int)eAudioKeys.SIMULATION_BUTTON,
														1950);
		iY += 104;
		// All three buttons start with IID_PLAY; OnPageEnter gives the ones it keeps their real
		// ids with SetId.
		MenuItemBaseData pItemSmallButtons0 =	new MenuItemBaseData((int)eItemID.IID_PLAY, 
															GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_L],
															MenuPage.s_White,
															false,
															iCx,
															iY,
															0,
															0,
															(int)eAudioKeys.SIMULATION_BUTTON,
															1950);
		iY += 104;
		MenuItemBaseData pItemSmallButtons1 =	new MenuItemBaseData((int)eItemID.IID_PLAY, 
															GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_L],
															MenuPage.s_White,
															false,
															iCx,
															iY,
															0,
															0,
															(int)eAudioKeys.SIMULATION_BUTTON,
															1950);

		m_pBigButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pItemBigButton);
		m_pBigButton.SetTextShadow(0, 2, s_Black);
		m_apSmallButtons[0] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pItemSmallButtons0);
		m_apSmallButtons[0].SetText(0, (int)eFontSize.CD_FONT_SMALL, GameMaster.s_Instance.m_BigSimFont, s_White, "MISSION SELECT");
		m_apSmallButtons[0].SetTextShadow(0, 2, s_Black);
		m_apSmallButtons[1] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pItemSmallButtons1);
		m_apSmallButtons[1].SetText(0, (int)eFontSize.CD_FONT_SMALL, GameMaster.s_Instance.m_BigSimFont, s_White, "REPLAY MISSION");
		m_apSmallButtons[1].SetTextShadow(0, 2, s_Black);
		
		// Footer row, 32 above the bottom edge: log book at width - 104, MAIN MENU at x 104,
		// achievements centred.
		MenuItemBaseData pItemLogBook =	new MenuItemBaseData((int)eItemID.IID_LOG_BOOK, 
															GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.RANDLAB_ITEMLOG_ICON],
															MenuPage.s_White,
															false,
															GameMaster.s_Instance.GetViewWidth() - 104,
															GameMaster.s_Instance.GetViewHeight() - 32,
															0,
															0,
															(int)eAudioKeys.MENU_LOGBOOK,
															1950);
		AddMenuItem(new MenuButtonItem(), pItemLogBook);

		MenuItemBaseData pItemQuit =	new MenuItemBaseData((int)eItemID.IID_QUIT, 
															GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_RED],
															MenuPage.s_White,
															false,
															104,
															GameMaster.s_Instance.GetViewHeight() - 32,
															0,
															0,
															(int)eAudioKeys.MENU_QUIT,
															1950);
		m_pQuitButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pItemQuit);
		m_pQuitButton.SetText(0, (int)eFontSize.CD_FONT_MICRO, GameMaster.s_Instance.m_SmallSimFont, s_White, "MAIN MENU");
		m_pQuitButton.SetTextShadow(0, 2, s_Black);

		MenuItemBaseData pItemAchievements =	new MenuItemBaseData((int)eItemID.IID_ACHIEVEMENTS, 
															GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_GREEN],
															MenuPage.s_White,
															false,
															iCx,
															GameMaster.s_Instance.GetViewHeight() - 32,
															0,
															0,
															(int)eAudioKeys.ACHIEVEMENTS_BUTTON,
															1950);
		m_pAchievementsButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pItemAchievements);
		m_pAchievementsButton.SetText(0, (int)eFontSize.CD_FONT_MICRO, GameMaster.s_Instance.m_SmallSimFont, s_White, "ACHIEVEMENTS");
		m_pAchievementsButton.SetTextShadow(0, 2, s_Black);

		m_Plate.SetActive(false);
		
		return true;
	}

	public override void OnPageEnter(MenuPage pParent)
	{
		GameMaster pMaster = GameMaster.s_Instance;

        if (Settings.s_Instance.GetMusicOn())
        {
            GameMaster.s_Instance.PlayMusic("Menu_music");
        }

        base.OnPageEnter(pParent);

		sGameDay pDay = pMaster.GetCurrentSimGameDay();

		// Uses the day's own name when set; otherwise shows a tier and level label with a
		// one-based day, e.g. level 2, day 0 gives TIER 2 - LEVEL 1.
		m_Title.GetComponent<Text>().text = pDay.m_pszName != null ? pDay.m_pszName : "TIER " + pMaster.GetCurrentLevel() + " - LEVEL " + (pMaster.GetCurrentDay() + 1);

		// Removing then inserting small button 0 puts it back in the item list whatever a previous
		// entry removed. Small button 1 is reinserted only in the branch that keeps it.
		RemoveItem(m_apSmallButtons[0]);
		InsertItem(m_apSmallButtons[0], null, true);

		Vector3 vPos = m_PlateBottom.transform.localPosition;
		vPos.x = GameMaster.s_Instance.GetViewCenter().x;
		if(m_ExitReason == eExitReason.NEXT_DAY)
		{
			// Puts the bottom plate's top edge on PlateMid's lower edge, 370 below the top line.
			vPos.y = GameMaster.s_Instance.GetViewCenter().y - 444f + 96f + 274f + m_PlateBottom.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
			// The N0 format shows the scores with digit grouping and no decimals.
			m_Message.GetComponent<Text>().text = 
			"<size=36>SCORE: " + pMaster.GetScore().ToString("N0") + "</size>" + 
			"\nPERSONAL BEST: " + pMaster.GetSimLevelHighScore(pMaster.GetCurrentLevel(), pMaster.GetCurrentDay()).ToString("N0") +
			"\n " +
			"\nBAGS SCANNED: " + pMaster.GetPassengersProcessed() + 
			"\nPROHIBITED ITEMS FOUND: " + pMaster.GetIllegalItemsConfiscated() + 
			"\nPROHIBITED ITEMS MISSED: " + pMaster.GetIllegalItemsMissed() + 
			"\nFALSE POSITIVES: " + pMaster.GetNumFalsePositives() + 
			"\n \n " +
			"\n<size=36><color=#ffffffff>FLASH CHALLENGE</color></size>" +
			"\n\n" +
			"<color=#00ff00ff>CORRECT: "+ SimFlashChallenge.s_Instance.GetNumCorrect() + "</color>" +
			"\n<color=#ff0000ff>WRONG: " + SimFlashChallenge.s_Instance.GetNumWrong() + "</color>";

			// A replay or the level's last day offers no next mission, e.g. with 5 days, day index
			// 4 gives 4 + 1 >= 5.
			if (pMaster.GetWasReplay() || pMaster.GetCurrentDay()+1 >= pMaster.GetNumDaysInSimLevel(pMaster.GetCurrentLevel()))
			{
				m_pBigButton.SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "MISSION SELECT");
				m_pBigButton.SetId((int)eItemID.IID_MISSION_SELECT, (int)eAudioKeys.SIMULATION_BUTTON_VERY_HARD);

				// Level 0 keeps only the big button. Otherwise small button 0 offers a replay, and
				// small button 1 is removed either way.
				if (pMaster.GetCurrentLevel() == 0)
				{
					RemoveItem(m_apSmallButtons[0]);
				}
				else
				{
					m_apSmallButtons[0].SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "REPLAY MISSION");
					m_apSmallButtons[0].SetId((int)eItemID.IID_REPLAY, (int)eAudioKeys.SIMULATION_BUTTON_EASY);
				}
				
				RemoveItem(m_apSmallButtons[1]);
			}
			else
			{
				m_pBigButton.SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "NEXT MISSION");
				m_pBigButton.SetId((int)eItemID.IID_PLAY, (int)eAudioKeys.SIMULATION_BUTTON);

				// Sim level 0 shows only NEXT MISSION. Otherwise both small buttons get labels and
				// ids, and small button 1 is removed and reinserted so it is in the list again.
				if (pMaster.GetSimLevel() == 0)
				{
					RemoveItem(m_apSmallButtons[0]);
					RemoveItem(m_apSmallButtons[1]);
				}
				else
				{
					m_apSmallButtons[0].SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "MISSION SELECT");
					m_apSmallButtons[0].SetId((int)eItemID.IID_MISSION_SELECT, (int)eAudioKeys.SIMULATION_BUTTON_VERY_HARD);
					m_apSmallButtons[1].SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "REPLAY MISSION");
					m_apSmallButtons[1].SetId((int)eItemID.IID_REPLAY, (int)eAudioKeys.SIMULATION_BUTTON_EASY);
					RemoveItem(m_apSmallButtons[1]);
					InsertItem(m_apSmallButtons[1], null, true);
				}
			}

		}
		else
		{
			// Sits 130 units higher than in the NEXT_DAY layout, and the message leaves out the
			// flash challenge lines.
			vPos.y = GameMaster.s_Instance.GetViewCenter().y - 444f + 96f + 274f - 130f + m_PlateBottom.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
			m_Message.GetComponent<Text>().text = 
			"<size=36>SCORE: " + pMaster.GetScore().ToString("N0") + "</size>" + 
			"\nPERSONAL BEST: " + pMaster.GetSimLevelHighScore(pMaster.GetCurrentLevel(), pMaster.GetCurrentDay()).ToString("N0") +
			"\n " +
			"\nBAGS SCANNED: " + pMaster.GetPassengersProcessed() + 
			"\nPROHIBITED ITEMS FOUND: " + pMaster.GetIllegalItemsConfiscated() + 
			"\nPROHIBITED ITEMS MISSED: " + pMaster.GetIllegalItemsMissed() + 
			"\nFALSE POSITIVES: " + pMaster.GetNumFalsePositives() + 
			"";
			// Outside a replay, sim level 0 offers only a replay on the big button, while higher
			// levels put mission select on the big button and replay on small button 0. In a
			// replay the two swap.
			if (!pMaster.GetWasReplay())
			{
				if (pMaster.GetSimLevel() == 0)
				{
					m_pBigButton.SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "REPLAY MISSION");
					m_pBigButton.SetId((int)eItemID.IID_PLAY_AGAIN, (int)eAudioKeys.SIMULATION_BUTTON);

					RemoveItem(m_apSmallButtons[0]);
				}
				else
				{
					m_pBigButton.SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "MISSION SELECT");
					m_pBigButton.SetId((int)eItemID.IID_MISSION_SELECT, (int)eAudioKeys.SIMULATION_BUTTON_VERY_HARD);

					m_apSmallButtons[0].SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "REPLAY MISSION");
					m_apSmallButtons[0].SetId((int)eItemID.IID_PLAY_AGAIN, (int)eAudioKeys.SIMULATION_BUTTON);
				}
			}
			else
			{
				m_pBigButton.SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "REPLAY MISSION");
				m_pBigButton.SetId((int)eItemID.IID_PLAY_AGAIN, (int)eAudioKeys.SIMULATION_BUTTON);

				m_apSmallButtons[0].SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "MISSION SELECT");
				m_apSmallButtons[0].SetId((int)eItemID.IID_MISSION_SELECT, (int)eAudioKeys.SIMULATION_BUTTON_VERY_HARD);
			}
			// Small button 1 never appears in this layout.
			RemoveItem(m_apSmallButtons[1]);
		}

		m_PlateBottom.transform.localPosition = vPos;

		// Star i is filled and white when the rating exceeds i, otherwise empty and half-opaque
		// black, e.g. a rating of 2 fills stars 0 and 1.
		for(int i=0;i<3;i++)
		{
			m_aRatingStars[i].GetComponent<SpriteRenderer>().enabled = true;
			m_aRatingStars[i].GetComponent<SpriteRenderer>().sprite = pMaster.GetRating() > i ? pMaster.m_aGenBoxes[(int)eGenBox.SIM_STAR_FILLED_RESULTS] : pMaster.m_aGenBoxes[(int)eGenBox.SIM_STAR_EMPTY_RESULTS];
			m_aRatingStars[i].GetComponent<SpriteRenderer>().color = pMaster.GetRating() > i ? MenuPage.s_White : MenuPage.s_BlackHalfOpaque;
		}
		
		// The second argument is true only when the exit reason is NEXT_DAY.
		pMaster.Save(false, m_ExitReason == eExitReason.NEXT_DAY);
	}
	
	public override void OnTouchEnd(int buttonID)
	{
		GameMaster pMaster = GameMaster.s_Instance;

		switch(buttonID)
		{
			case (int)eItemID.IID_PLAY:
				// Sets the start-day args to the current sim level and day before pushing the
				// start page; IID_NEXT_CHALLENGE does the same with the day plus one.
				SimStartDay.s_Instance.SetStartDayArgs(pMaster.GetSimLevel(), pMaster.GetSimDay(), false, (int)eAirports.AP_SIM);
                m_Manager.PushPage(SimStartDay.s_Instance);
				break;

			case (int)eItemID.IID_NEXT_CHALLENGE:
				SimStartDay.s_Instance.SetStartDayArgs(pMaster.GetSimLevel(), pMaster.GetSimDay()+1, false, (int)eAirports.AP_SIM);
                m_Manager.PushPage(SimStartDay.s_Instance);
				break;

			case (int)eItemID.IID_PLAY_AGAIN:
				// Pushes the start page without calling SetStartDayArgs. IID_REPLAY also sets the
				// replay flag first.
				m_Manager.PushPage(SimStartDay.s_Instance);
				break;

			case (int)eItemID.IID_REPLAY:
				SimStartDay.s_Instance.SetReplay(true);
				m_Manager.PushPage(SimStartDay.s_Instance);
				break;

			case (int)eItemID.IID_MISSION_SELECT:
                m_Manager.PushPage(SimMissionSelect.s_Instance);
				break;
			
			case (int)eItemID.IID_LOG_BOOK:
				// Log book and achievements open as overlays on this page, while the other choices
				// push a new page.
				m_Manager.SetOverlayPage(SimLogBookMenu.s_Instance);
				break;

			case (int)eItemID.IID_ACHIEVEMENTS:
				m_Manager.SetOverlayPage(SimAchievements.s_Instance);
				break;

			case (int)eItemID.IID_QUIT:
				m_Manager.PushPage(LabFront.s_Instance);
				break;
			
			default: break;
		}
	}
}
