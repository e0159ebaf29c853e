/*
 * Builds and drives the in-game pause overlay. OnInit finds named scene objects, lays them out
 * from the view size, registers four buttons and hides everything. OnTouchEnd does the immediate
 * work for a button (music, analytics, style pack) and passes its item id to ClearOverlayPage.
 * OnExit then switches on the same ids to move to the start-day page, move to the lab front page,
 * or unpause. SetFade, SetWipeIn and SetWipeOut animate the dimming plate and the sliding panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement; //Needed for scene management code
using UnityEngine.UI;

public class SimPauseMenu : MenuPage
{
	/// <summary>
	/// Ids start at 1. Two buttons share IID_RESUME, so both the corner button and the green RESUME
	/// button resume play.
	/// </summary>
	private enum eItemID
	{
		IID_RESUME = 1,
		IID_QUIT,
		IID_RESTART
	}

	public static SimPauseMenu 			s_Instance = null;
	private GameObject m_Title;
	
	public SimPauseMenu()
    {

    }

	/// <summary>
	/// Creates the shared instance on the first call; later calls return that same object.
	/// </summary>
	public static SimPauseMenu GetInstance()
	{
		if (s_Instance == null) s_Instance = new SimPauseMenu();
		return s_Instance;
	}

	/// <summary>
	/// Acts on the ids that OnTouchEnd passes to ClearOverlayPage: restart and quit switch pages,
	/// and resume lifts the pause. Any other value gets only the base handling.
	/// </summary>
	public override void OnExit(int userData)
	{
		switch (userData)
		{
		case (int)eItemID.IID_RESTART:
			m_Manager.SetPage(SimStartDay.s_Instance, true);
			break;
		case (int)eItemID.IID_QUIT:
			m_Manager.SetPage(LabFront.s_Instance, true);
			break;
		case (int)eItemID.IID_RESUME:
			GameMaster.s_Instance.Pause(false);
			break;
		default: break;
		}
		base.OnExit(userData);
	}

	public override bool OnInit()
	{
		// Halves the view size with a shift, e.g. a 1024 by 768 view gives a centre of 512, 384.
		int iCx = GameMaster.s_Instance.GetViewWidth() >> 1;
		int iCy = GameMaster.s_Instance.GetViewHeight() >> 1;
		
		Vector3 pos = new Vector3();
		
		m_FadePlate = GameObject.Find("SimPauseMenuFadePlate");
		
		//////////////////
		//FadePlate
		//////////////////
		pos.x = iCx;
		pos.y = iCy;
		m_FadePlate.transform.localPosition = pos;

		// Scaling by the view's width and height makes the centred fade plate cover the whole
		// view.
		pos.x = GameMaster.s_Instance.GetViewWidth();
		pos.y = GameMaster.s_Instance.GetViewHeight();
		m_FadePlate.transform.localScale = pos;

		//////////////////
		//Plate
		//////////////////
		m_Plate = GameObject.Find("SimPauseMenu"); 
		
		GameObject pHeader = GameObject.Find("SimPauseMenu/Header"); 
		pos.x = iCx;
		pos.y = pHeader.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
		pHeader.transform.localPosition = pos;

		GameObject pBg = GameObject.Find("SimPauseMenu/Bg"); 
		pos.y = iCy;
		pBg.transform.localPosition = pos;
		pos.x = 1;
		// Stretches the background to the view height, e.g. a 384-unit sprite in a 768-unit view
		// gets a vertical scale of 2.
		pos.y = GameMaster.s_Instance.GetViewHeight() / pBg.GetComponent<SpriteRenderer>().sprite.rect.height;
		pBg.transform.localScale = pos;

		GameObject pTitle = GameObject.Find("SimPauseMenu/Title"); 
		pos.x = iCx;
		pos.y = 26;
		pTitle.transform.localPosition = pos;
		
		/////////////////
		//Buttons
		/////////////////
		MenuItemBaseData pResume = new MenuItemBaseData((int)eItemID.IID_RESUME, 
														GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_CLOSE_BUTTON],
														MenuPage.s_White,
														false,
														iCx + 272,
														48,
														0,
														0,
														(int)eAudioKeys.POPUP_BUTTON,
														1950);

		// The three tall buttons stack upward, 128 apart, starting 128 above the bottom edge: MAIN
		// MENU, then RESTART, then RESUME.
		int iY = GameMaster.s_Instance.GetViewHeight() - 128;
		MenuItemBaseData pQuit =	new MenuItemBaseData(	(int)eItemID.IID_QUIT, 
															GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_RED],
															MenuPage.s_White,
															false,
															iCx,
															iY,
															0,
															0,
															(int)eAudioKeys.MENU_GO,
															1950);

		iY -= 128;
		MenuItemBaseData pRestart =	new MenuItemBaseData(	(int)eItemID.IID_RESTART, 
															GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_L],
															MenuPage.s_White,
															false,
															iCx,
															iY,
															0,
															0,
															(int)eAudioKeys.MENU_RESTART,
															1950);

		iY -= 128;
		MenuItemBaseData pClose =	new MenuItemBaseData(	(int)eItemID.IID_RESUME, 
															GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_GREEN],
															MenuPage.s_White,
															false,
															iCx,
															iY,
															0,
															0,
															(int)eAudioKeys.POPUP_BUTTON,
															1950);
		
		AddMenuItem(new MenuButtonItem(), pResume);
		
		MenuButtonItem pButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pQuit);
		pButton.SetTextShadow(0, 2, s_Black);
		pButton.SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "MAIN MENU");

		pButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pClose);
		pButton.SetTextShadow(0, 2, s_Black);
		pButton.SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "RESUME");

		pButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pRestart);
		pButton.SetTextShadow(0, 2, s_Black);
		pButton.SetText(0, (int)eFontSize.CD_FONT_LARGE, GameMaster.s_Instance.m_BigSimFont, s_White, "RESTART");
		
		// Both plates start hidden; SetFade later shows the fade plate only while the fade is
		// nonzero.
		m_Plate.SetActive(false);
		m_FadePlate.SetActive(false);
		
		return true;
	}
	
	public override void OnTouchEnd(int buttonID)
	{
		switch(buttonID)
		{
			// Restarts the music and the conveyor loop sound before closing the overlay with the
			// resume id.
			case (int)eItemID.IID_RESUME:
				GameMaster.s_Instance.StartMusic();
				m_Manager.ClearOverlayPage((int)eItemID.IID_RESUME);
				GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_CONVEYORBELT_LOOP); //make sure we're not off for some reason
				break;
			
			// Logs the unfinished day to analytics as canceled, restores the style pack and plays
			// menu music only when music is on. The overlay then closes with the pressed id, which
			// OnExit uses to pick the next page.
			case (int)eItemID.IID_QUIT:
			case (int)eItemID.IID_RESTART:
				Analytics.getInstance().reportDayStatistics(GameMaster.s_Instance.GetCurrentDay(), "CANCELED", GameMaster.s_Instance.GetCareerLevel(), GameMaster.s_Instance.GetGameTime());
				GameMaster.s_Instance.RestoreStylePack();
                if (Settings.s_Instance.GetMusicOn())
                {
                    GameMaster.s_Instance.PlayMusic("Menu_music");
                }
                m_Manager.ClearOverlayPage(buttonID);
				break;
			
			default: break;
		}
	}
	
	public override void SetFade(float fFade)
	{
		// Zero deactivates the plate rather than drawing it fully transparent; any other value
		// becomes the sprite's alpha.
		if (fFade != 0)
		{
			Color pColor = m_FadePlate.GetComponent<SpriteRenderer>().color;
			pColor.a = fFade;
			m_FadePlate.GetComponent<SpriteRenderer>().color = pColor;
			m_FadePlate.SetActive(true);
		}
		else
		{
			m_FadePlate.SetActive(false);
		}
	}
	
	public override void SetWipeIn(float fTime)
	{
		// Sets the panel's y to a fraction of the view height, e.g. 0.5 in a 768-unit view gives y
		// 384. SetWipeOut uses the same mapping.
		Vector3 pos = m_Plate.transform.localPosition;
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}
	
	public override void SetWipeOut(float fTime)
	{
		Vector3 pos = m_Plate.transform.localPosition;
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}
}
