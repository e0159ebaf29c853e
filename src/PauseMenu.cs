/*
 * OnInit builds two hidden pieces under the manager's menu parent: a view-sized dimming plate and
 * a canvas panel holding a header, a backdrop, a title and three buttons. The menu manager then
 * drives SetFade, SetWipeIn and SetWipeOut to animate them. A button press reaches OnTouchEnd,
 * which does the press's immediate work and passes the button id to ClearOverlayPage. That same id
 * later arrives in OnExit, which picks the next page or unpauses, so the game stays paused until
 * the wipe out ends.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Career pause overlay, opened by IngameMenu's pause button over the paused day: resume, restart
/// the day or go to the main menu. The lab uses SimPauseMenu instead. Leaving only changes the
/// page; GameMaster notices that and tears the running day down.
/// </summary>
public class PauseMenu : MenuPage
{
	/// <summary>
	/// Numbering starts at 1, and the same values serve as button ids in OnTouchEnd and as userData
	/// in OnExit; any other value, such as 0, reaches the default branch and does nothing.
	/// </summary>
	private enum eItemID
	{
		IID_RESUME = 1,
		IID_MAIN_MENU,
		IID_RESTART
	}

	public static PauseMenu			s_Instance = null;

	public PauseMenu()
	{
	}

	public static PauseMenu GetInstance()
	{
		// Creates the instance on first use; later calls return that same object.
		if (s_Instance == null) s_Instance = new PauseMenu();
		return s_Instance;
	}

	/// <summary>
	/// Runs when the overlay has wiped out; userData is the pressed button. Restart goes back to
	/// StartDayMenu, which still holds the running day's arguments.
	/// </summary>
	public override void OnExit(int userData)
	{
		switch (userData)
		{
		case (int)eItemID.IID_RESTART:
			m_Manager.SetPage(StartDayMenu.s_Instance, true);
			break;
		case (int)eItemID.IID_MAIN_MENU:
			m_Manager.SetPage(MainMenu.s_Instance, true);
			break;
		case (int)eItemID.IID_RESUME:
			// Resume only unpauses here, because its music and conveyor sound were already
			// restarted in OnTouchEnd, before the wipe.
			GameMaster.s_Instance.Pause(false);
			break;
		default: break;
		}
		// Runs after every branch, including default, so the base exit handling follows whichever
		// page change or unpause came first.
		base.OnExit(userData);
	}

	public override bool OnInit()
	{
		// Half the view size, e.g. 320 and 480 for a 640 by 960 view, is the centre used for the
		// plates and the x of each button.
		int iCx = GameMaster.s_Instance.GetViewWidth() >> 1;
		int iCy = GameMaster.s_Instance.GetViewHeight() >> 1;

		// Scratch vector reused for every position and scale below; any field not reassigned keeps
		// its previous value.
		Vector3 pos = new Vector3();

		//////////////////
		//FadePlate
		//////////////////
		m_FadePlate = new GameObject("PauseMenuFadePlate");
		m_FadePlate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		m_FadePlate.AddComponent<SpriteRenderer>();
		m_FadePlate.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.WHITE_1X1];
		m_FadePlate.GetComponent<SpriteRenderer>().flipY = true;
		// Order 1899 puts the dimming plate just below the backdrop at 1900; its half alpha lasts
		// only until SetFade gets a non-zero fade.
		m_FadePlate.GetComponent<SpriteRenderer>().sortingOrder = 1899;
		m_FadePlate.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.5f);
		pos.x = iCx;
		pos.y = iCy;
		m_FadePlate.transform.localPosition = pos;
		// Scaling by the view's width and height stretches the white box sprite across the whole
		// view from its centred position.
		pos.x = GameMaster.s_Instance.GetViewWidth();
		pos.y = GameMaster.s_Instance.GetViewHeight();
		m_FadePlate.transform.localScale = pos;

		//////////////////
		//Plate
		//////////////////
		m_Plate = new GameObject("PauseMenu");
		m_Plate.AddComponent<Canvas>();
		m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		m_Plate.transform.localPosition = s_vZero;
		m_Plate.transform.localScale = s_vOne;
		// With overrideSorting the canvas uses its own order 1990, which lifts the title text
		// above the panel's sprites at 1900 to 1950.
		m_Plate.GetComponent<Canvas>().overrideSorting = true;
		m_Plate.GetComponent<Canvas>().sortingOrder = 1990;

		GameObject pHeader = new GameObject("Header");
		pHeader.AddComponent<SpriteRenderer>();
		pHeader.GetComponent<SpriteRenderer>().flipY = true;
		pHeader.GetComponent<SpriteRenderer>().sortingOrder = 1920;
		pHeader.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_header", typeof(Sprite)) as Sprite;
		pHeader.transform.SetParent(m_Plate.transform, false);
		pos.x = iCx;
		// The header's y is half its sprite height, e.g. 60 for a sprite 120 pixels tall, measured
		// from the panel's origin.
		pos.y = pHeader.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
		pHeader.transform.localPosition = pos;

		GameObject pBg = new GameObject("Bg");
		pBg.AddComponent<SpriteRenderer>();
		pBg.GetComponent<SpriteRenderer>().flipY = true;
		pBg.GetComponent<SpriteRenderer>().sortingOrder = 1900;
		pBg.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_xrayshop_backdrop", typeof(Sprite)) as Sprite;
		pBg.transform.SetParent(m_Plate.transform, false);
		pos.x = iCx;
		pos.y = iCy;
		pBg.transform.localPosition = pos;
		pos.x = 1;
		// Stretched so its sprite height fills the view.
		pos.y = GameMaster.s_Instance.GetViewHeight() / pBg.GetComponent<SpriteRenderer>().sprite.rect.height;
		pBg.transform.localScale = pos;

		GameObject pTitle = new GameObject("Title");
		pTitle.AddComponent<Text>();
		pTitle.GetComponent<Text>().font = GameMaster.s_Instance.m_BigFont;
		pTitle.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
		pTitle.GetComponent<Text>().fontSize = 40;
		pTitle.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
		pTitle.GetComponent<Text>().text = "PAUSED";
		// The text's pivot moves to its top edge while its x is kept, so the position set below
		// fixes where the top of the text sits.
		pos = pTitle.GetComponent<Text>().rectTransform.pivot;
		pos.y = 1.0f;
		pTitle.GetComponent<Text>().rectTransform.pivot = pos;
		pTitle.transform.SetParent(m_Plate.transform, false);
		pos.x = iCx;
		pos.y = 26;
		pos.z = 0;
		pTitle.transform.localPosition = pos;
		// A y scale of -1 counters the flipped y axis, as on the sprites' flipY.
		pTitle.transform.localScale = new Vector3(1.0f, -1.0f, 1.0f);

		/////////////////
		//Buttons
		/////////////////
		// Stacked upward from 128 above the bottom edge in 128 px steps: MAIN MENU, RESTART, RESUME.
		int iY = GameMaster.s_Instance.GetViewHeight() - 128;
		MenuItemBaseData pQuit = new MenuItemBaseData((int)eItemID.IID_MAIN_MENU, "menu/menu_button_l", s_White, false,
			iCx, iY, 0, 0, (int)eGlobalButtonIds.PAUSE_MAINMENU, 1950);

		iY -= 128;
		MenuItemBaseData pRestart = new MenuItemBaseData((int)eItemID.IID_RESTART, "menu/menu_button_l", s_White, false,
			iCx, iY, 0, 0, (int)eGlobalButtonIds.PAUSE_RESTART, 1950);

		// For a 960 high view the buttons end up at y 832 for MAIN MENU, 704 for RESTART and 576
		// for RESUME.
		iY -= 128;
		MenuItemBaseData pResume = new MenuItemBaseData((int)eItemID.IID_RESUME, "menu/menu_tallbutton_green", s_White, false,
			iCx, iY, 0, 0, (int)eGlobalButtonIds.PAUSE_RESUME, 1950);

		// Each item is built as a MenuButtonItem, so the cast of AddMenuItem's result holds and
		// lets the text be set.
		MenuButtonItem pButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pQuit);
		pButton.SetTextShadow(0, 2, s_WhiteHalfOpaque);
		pButton.SetText(0, 16, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, "MAIN MENU");

		pButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pRestart);
		pButton.SetTextShadow(0, 2, s_WhiteHalfOpaque);
		pButton.SetText(0, 16, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, "RESTART");

		pButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pResume);
		pButton.SetTextShadow(0, 2, s_WhiteHalfOpaque);
		pButton.SetText(0, 30, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, "RESUME");

		// Both pieces stay hidden after building; SetFade shows the dimming plate again once a
		// non-zero fade comes in.
		m_Plate.SetActive(false);
		m_FadePlate.SetActive(false);

		return true;
	}

	public override void OnTouchEnd(int buttonID)
	{
		switch (buttonID)
		{
			case (int)eItemID.IID_RESUME:
				// Music and the conveyor loop restart at once, while the unpause waits for OnExit
				// after the overlay has wiped out.
				GameMaster.s_Instance.StartMusic();
				// The id comes back as userData in OnExit, which unpauses the game.
				m_Manager.ClearOverlayPage((int)eItemID.IID_RESUME);
				GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_CONVEYORBELT_LOOP);
				break;

			case (int)eItemID.IID_MAIN_MENU:
			case (int)eItemID.IID_RESTART:
				// Leaving mid-day reports the day as CANCELED before the style pack and menu music
				// are restored.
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
		// A fade of exactly 0 hides the plate; any other value becomes its alpha, e.g. 0.3 gives a
		// 30% black veil.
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
		Vector3 pos = m_Plate.transform.localPosition;
		// The panel slides on y alone and keeps its x: fTime 0 puts it at its built y of 0, and
		// 0.5 on a 960 high view puts it at 480.
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}

	public override void SetWipeOut(float fTime)
	{
		Vector3 pos = m_Plate.transform.localPosition;
		// Same mapping as SetWipeIn, so the wipe's direction depends only on the fTime values the
		// manager passes.
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}
}
