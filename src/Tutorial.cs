/*
 * Builds and drives one modal popup page that shows a titled tip with an image and body text over
 * a darkened backdrop. OnInit loads every sprite and creates the backdrop, plate pieces, text
 * objects and three buttons, leaving them hidden. InitTutorial then fills them in for one tip,
 * picks the simulator or normal look, registers the page with the manager and may pause the game.
 * Shown tips are recorded in Settings, so a tip appears once unless forced. A button press reaches
 * OnTouchEnd, which clears the page, and OnExit lifts any pause that InitTutorial set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MenuPage
{
    /// <summary>
    /// Both OK buttons share IID_QUIT, so OnTouchEnd treats the normal and simulator continue
    /// buttons the same way.
    /// </summary>
    private enum eItemID
    {
        IID_QUIT,
        IID_CANCEL
    }
    /// <summary>
    /// Sizes of the image arrays; the constructor reads them once, so changing them later does not
    /// resize arrays already built.
    /// </summary>
    public static int NUM_TUTORIAL_IMAGES = 29;
    public static int NUM_SIM_TUTORIAL_IMAGES = 49;

	/// <summary>
	/// Shared instance, created lazily by GetInstance.
	/// </summary>
	public static Tutorial s_Instance;
	
	private Sprite m_hHeader;
	private Sprite m_hAlert;
	private Sprite m_hPlateMid;
	private Sprite m_hPlateBottom;
	/// <summary>
	/// Indexed by the image number passed to InitTutorial; OnInit fills indices 1 through 28, so
	/// index 0 stays null.
	/// </summary>
	private Sprite[] m_ahImages; //[NUM_TUTORIAL_IMAGES];
	/// <summary>
	/// Only the indices listed in OnInit plus 48 get a sprite; any other index stays null.
	/// </summary>
	private Sprite[] m_ahSimImages; //[NUM_SIM_TUTORIAL_IMAGES];
	private Sprite m_hSimHeader;
	/// <summary>
	/// Set by InitTutorial when it pauses the game, and read by OnExit to unpause it.
	/// </summary>
	private bool m_bResumeGame;
	
	private GameObject m_Header;
	private GameObject m_PlateMid;
	private GameObject m_PlateBottom;
	private GameObject m_Title;
	private GameObject m_Image;
	private GameObject m_Message;
	
	/// <summary>
	/// Tutorial id of the tip currently shown; OnTouchEnd checks it to decide whether to open the
	/// help page.
	/// </summary>
	private int m_iTutId;

	private MenuButtonItem m_OkButton;
	private MenuButtonItem m_SimOkButton;
	private MenuButtonItem m_CancelButton;

    public Tutorial()
    {
        m_ahImages = new Sprite[NUM_TUTORIAL_IMAGES];
        m_ahSimImages = new Sprite[NUM_SIM_TUTORIAL_IMAGES];
    }
	
//------------------------------------------------------------------------------
//	GetInstance
//------------------------------------------------------------------------------
	public static Tutorial GetInstance()
	{
		// The first call creates the page; every later call returns that same object.
		if (s_Instance == null) {
			s_Instance = new Tutorial();
		}
		return s_Instance;
	}

//------------------------------------------------------------------------------
//	OnExit
//------------------------------------------------------------------------------
	public override void OnExit(int userData)
	{
		// Only userData 0 unpauses; other values go straight to the base exit handling.
		switch (userData) {
		case 0:			// exit menu
			// Undoes the Pause(true) that InitTutorial issues when bResumeGame is set.
			if (m_bResumeGame) {
				GameMaster.s_Instance.Pause(false);
			}
			break;
		}
		
		base.OnExit(userData);
	}

//------------------------------------------------------------------------------
//	OnInit
//------------------------------------------------------------------------------
	public override bool OnInit()
	{
		// Screen centre; every element below is placed by fixed pixel offsets from it. For
		// example, a 1024-high view gives y = 512 and puts the header at 512 - 416 + 34 = 130.
		int x = GameMaster.s_Instance.GetViewWidth() >> 1;
		int y = GameMaster.s_Instance.GetViewHeight() >> 1;

		m_hHeader = Resources.Load("Sprites/menu/menu_largepopup_t", typeof(Sprite)) as Sprite;
		m_hAlert = Resources.Load("Sprites/menu/menu_largepopup_t_red", typeof(Sprite)) as Sprite;
		m_hPlateMid = Resources.Load("Sprites/menu/menu_largepopup_m", typeof(Sprite)) as Sprite;
		m_hPlateBottom = Resources.Load("Sprites/menu/menu_largepopup_b", typeof(Sprite)) as Sprite;
		m_hSimHeader = Resources.Load("Sprites/lab/sim_menu_tipheader", typeof(Sprite)) as Sprite;
		
		// Starts at 1, so m_ahImages[0] is never loaded; the files are numbered tutorial_1 to
		// tutorial_28.
		for (int i = 1; i < NUM_TUTORIAL_IMAGES; i++) {
			m_ahImages[i] = Resources.Load("Sprites/menu/tutorial_" + i, typeof(Sprite)) as Sprite;
		}
		
		// Sim image numbers loaded from files; the loop bound 15 must match this list's length,
		// and each value must stay below NUM_SIM_TUTORIAL_IMAGES.
		int[] tutorials = { 1, 2, 3, 4, 5, 6, 7, 8, 16, 20, 27, 44, 45, 28, 29 };
		for (int i = 0; i < 15; i++) {
			m_ahSimImages[tutorials[i]] = Resources.Load("Sprites/lab/sim_tutorial" + tutorials[i], typeof(Sprite)) as Sprite;
		}
		// The last sim slot comes from the shared generated boxes rather than from a file.
		m_ahSimImages[48] = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_TUTORIAL_48];
		
		Vector3 pos = new Vector3();
		
		// Full-screen backdrop: a 1x1 white sprite centred and scaled by the view size, tinted
		// black. SetFade later replaces its alpha.
		m_FadePlate = new GameObject("FadePlate");
		m_FadePlate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		pos.x = x;
		pos.y = y;
		m_FadePlate.transform.localPosition = pos;
		pos.x = GameMaster.s_Instance.GetViewWidth();
		pos.y = GameMaster.s_Instance.GetViewHeight();
		m_FadePlate.transform.localScale = pos;
		m_FadePlate.AddComponent<SpriteRenderer>();
		m_FadePlate.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.WHITE_1X1];
		m_FadePlate.GetComponent<SpriteRenderer>().flipY = true;
		m_FadePlate.GetComponent<SpriteRenderer>().sortingOrder = 5000;
		m_FadePlate.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.5f);
		
		// Root of the popup; its own Canvas with override sorting at 5500 lets the Text children
		// sort above the backdrop's 5000. The wipe methods slide the whole popup by moving this
		// one transform.
		m_Plate = new GameObject("Tutorial");
		m_Plate.AddComponent<Canvas>();
		m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		m_Plate.transform.localPosition = s_vZero;
		m_Plate.transform.localScale = s_vOne;
		m_Plate.GetComponent<Canvas>().overrideSorting = true;
		m_Plate.GetComponent<Canvas>().sortingOrder = 5500;
		
		// InitTutorial chooses the header sprite for each tip; only the position is set here.
		m_Header = new GameObject("Header");
		m_Header.AddComponent<SpriteRenderer>();
		m_Header.GetComponent<SpriteRenderer>().flipY = true;
		m_Header.GetComponent<SpriteRenderer>().sortingOrder = 5100;
		m_Header.transform.SetParent(m_Plate.transform, false);
		pos = m_Header.transform.localPosition;
		pos.x = x;
		pos.y = y - 416 + 34;
		m_Header.transform.localPosition = pos;
		
		m_PlateMid = new GameObject("PlateMid");
		m_PlateMid.AddComponent<SpriteRenderer>();
		m_PlateMid.GetComponent<SpriteRenderer>().sprite = m_hPlateMid;
		m_PlateMid.GetComponent<SpriteRenderer>().flipY = true;
		m_PlateMid.GetComponent<SpriteRenderer>().sortingOrder = 5100;
		m_PlateMid.transform.SetParent(m_Plate.transform, false);
		pos = m_PlateMid.transform.localPosition;
		pos.x = x;
		pos.y = y + 18;
		m_PlateMid.transform.localPosition = pos;
		// Stretches the middle plate vertically to fill the gap between the header and bottom
		// pieces.
		pos.x = pos.z = 1.0f;
		pos.y = 22.875f;
		m_PlateMid.transform.localScale = pos;
		
		m_PlateBottom = new GameObject("PlateBottom");
		m_PlateBottom.AddComponent<SpriteRenderer>();
		m_PlateBottom.GetComponent<SpriteRenderer>().sprite = m_hPlateBottom;
		m_PlateBottom.GetComponent<SpriteRenderer>().flipY = true;
		m_PlateBottom.GetComponent<SpriteRenderer>().sortingOrder = 5100;
		m_PlateBottom.transform.SetParent(m_Plate.transform, false);
		pos = m_PlateBottom.transform.localPosition;
		pos.x = x;
		pos.y = y + 416 - 16;
		m_PlateBottom.transform.localPosition = pos;
		
		m_Title = new GameObject("Title");
		m_Title.AddComponent<Text>();
		m_Title.GetComponent<Text>().font = GameMaster.s_Instance.m_BigFont;
		m_Title.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
		m_Title.GetComponent<Text>().fontSize = 40;
		m_Title.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
		// The pivot sits on the top edge, so the text box extends from its position on one side
		// only. The negative y scale set below mirrors the text the way flipY does for the
		// sprites.
		pos = m_Title.GetComponent<Text>().rectTransform.pivot;
		pos.y = 1;
		m_Title.GetComponent<Text>().rectTransform.pivot = pos;
		m_Title.transform.SetParent(m_Plate.transform, false);
		pos = m_Title.transform.localPosition;
		pos.x = x;
		pos.y = y - 416 + 10;
		m_Title.transform.localPosition = pos;
		pos.x = pos.z = 1;
		pos.y = -1;
		m_Title.transform.localScale = pos;
		
		// The image and buttons sort at 5150, above the 5100 plate pieces they sit on.
		m_Image = new GameObject("Image");
		m_Image.AddComponent<SpriteRenderer>();
		m_Image.GetComponent<SpriteRenderer>().flipY = true;
		m_Image.GetComponent<SpriteRenderer>().sortingOrder = 5150;
		m_Image.transform.SetParent(m_Plate.transform, false);
		pos = m_Image.transform.localPosition;
		pos.x = x;
		// Image centre at y - 416 + 214; the message starts at y - 416 + 346, 132 pixels further.
		pos.y = y - 416 + 68 + 24 + 122;
		m_Image.transform.localPosition = pos;
		
		m_Message = new GameObject("Message");
		m_Message.AddComponent<Text>();
		m_Message.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
		m_Message.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
		m_Message.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
		m_Message.GetComponent<Text>().fontSize = 28;
		m_Message.GetComponent<Text>().supportRichText = true;
		m_Message.GetComponent<Text>().color = new Color(0, 0, 0, 1);
		m_Message.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
		pos = m_Message.GetComponent<Text>().rectTransform.pivot;
		pos.y = 1;
		m_Message.GetComponent<Text>().rectTransform.pivot = pos;
		// A fixed 480-pixel width makes long bodies wrap; vertical overflow lets them run past the
		// box instead of being cut.
		m_Message.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 480);
		m_Message.transform.SetParent(m_Plate.transform, false);
		pos = m_Message.transform.localPosition;
		pos.x = x;
		pos.y = y - 416 + 68 + 24 + 244 + 10;
		m_Message.transform.localPosition = pos;
		pos.x = pos.z = 1;
		pos.y = -1;
		m_Message.transform.localScale = pos;
		
		// Normal continue button; InitTutorial keeps only one of the two OK buttons inserted at a
		// time.
		MenuItemBaseData okData = new MenuItemBaseData(
			(int)eItemID.IID_QUIT, "menu/menu_continue_button", s_White, false, 
			x, y + 416 - 40 - 32, 0, 0, 0, 5150);
		m_OkButton = AddMenuItem(new MenuButtonItem(), okData) as MenuButtonItem;
		
		MenuItemBaseData simData = new MenuItemBaseData(
			(int)eItemID.IID_QUIT, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_CONTINUE_BUTTON], s_White, false, 
			x, y + 416 - 40 - 48, 0, 0, 0, 5150);
		m_SimOkButton = AddMenuItem(new MenuButtonItem(), simData) as MenuButtonItem;
		// InitTutorial may change this label to HELP OUT, and resets it to CONTINUE for other
		// tips.
		m_SimOkButton.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, s_White, "CONTINUE");
		m_SimOkButton.SetTextShadow(0, 2, s_Black);
		
		// The popup stays hidden until InitTutorial accepts a tip.
		m_Plate.SetActive(false);
		
		MenuItemBaseData qbData = new MenuItemBaseData(
			(int)eItemID.IID_CANCEL, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_RED], s_White, false, 
			x, y + 416 - 40 - 16, 0, 0, 0, 5150);
		// InitTutorial inserts this button only for the lab-help tip and removes it for all
		// others.
		m_CancelButton = AddMenuItem(new MenuButtonItem(), qbData) as MenuButtonItem;
		m_CancelButton.SetText(0, 12, GameMaster.s_Instance.m_SmallSimFont, s_White, "CANCEL");
		m_CancelButton.SetTextShadow(0, 2, s_Black);
		
		m_FadePlate.SetActive(false);
		
		return true;
	}

    /// <summary>
    /// Both buttons close the popup through the manager. On the lab-help tip, the OK button also
    /// opens an external page in the browser, passing the user's id token in the address.
    /// </summary>
    public override void OnTouchEnd(int buttonID)
    {
        switch (buttonID)
        {
            case (int)eItemID.IID_QUIT:
                m_Manager.ClearTutorialPage(0, true);
                // Checked after ClearTutorialPage, using the id stored by InitTutorial.
                if (m_iTutId == (int)eTutorialId.TID_LAB_HELP)
                {
                    Application.OpenURL("https://www.tutorialsite.example/en/color-detection-evaluation/" + Settings.s_Instance.GetIdToken());
                }
                break;
            case (int)eItemID.IID_CANCEL:
                m_Manager.ClearTutorialPage(0, true);
                break;

            default:
                break;
        }
    }

//------------------------------------------------------------------------------
//	SetFade
//------------------------------------------------------------------------------
	public override void SetFade(float fFade)
	{
		// Zero hides the backdrop entirely rather than drawing it fully transparent. Any other
		// value becomes its alpha, overwriting the 0.5 set in OnInit.
		if (fFade != 0) {
			Color col = m_FadePlate.GetComponent<SpriteRenderer>().color;
			col.a = fFade;
			m_FadePlate.GetComponent<SpriteRenderer>().color = col;
			m_FadePlate.SetActive(true);
		} else {
			m_FadePlate.SetActive(false);
		}
	}

//------------------------------------------------------------------------------
//	SetWipeIn
//------------------------------------------------------------------------------
	public override void SetWipeIn(float fTime ) {
		// Only the plate root moves; its children keep their offsets. fTime 0 puts it at rest and
		// 1 shifts it by one full view height; for example, 0.5 on a 1024 view gives 512.
		Vector3 pos = m_Plate.transform.localPosition;
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}

//------------------------------------------------------------------------------
//	SetWipeOut
//------------------------------------------------------------------------------
	public override void SetWipeOut(float fTime) {
		// Same mapping as SetWipeIn; the slide direction depends only on the fTime values the
		// caller passes.
		Vector3 pos = m_Plate.transform.localPosition;
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}

//------------------------------------------------------------------------------
//	InitTutorial
//------------------------------------------------------------------------------
	public bool InitTutorial(int iTut, string pszTitle, string pszBody, int iImage, bool bAlert, bool bResumeGame, bool bAlwaysShow = false)
	{
		// Stays false when the tip was already shown and not forced, when another tutorial page is
		// up, or in the tutorial airport; nothing changes in those cases.
		bool bInit = false;
		
		if (!Settings.s_Instance.GetIsTutorialShown(iTut) || bAlwaysShow) {
			int y = GameMaster.s_Instance.GetViewHeight() >> 1;
			
			bool bSim = GameMaster.s_Instance.GetSimulatorMode();

			if ((m_Manager.GetTutorialPage() == null) && (GameMaster.s_Instance.GetCurrentAirportId() != (int)GameMaster.eAirportId.AID_TUTORIAL)) {
				// Removing all three buttons before reinserting leaves exactly the buttons this
				// tip needs and clears any left over from an earlier tip.
				RemoveItem(m_OkButton);
				RemoveItem(m_SimOkButton);
				RemoveItem(m_CancelButton);
				InsertItem(bSim ? m_SimOkButton : m_OkButton, null, true);

				// The lab-help tip adds the cancel button and lifts the sim OK button 64 pixels so
				// both fit. Other tips put it back at its OnInit position and label.
				if (iTut == (int)eTutorialId.TID_LAB_HELP) {
					InsertItem(m_CancelButton, null, true);
					m_SimOkButton.SetPosition((int)m_SimOkButton.GetTargetPos().x, y + 416 - 40 - 48 - 64);
					m_SimOkButton.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, s_White, "HELP OUT");
				} else {
					m_SimOkButton.SetPosition((int)m_SimOkButton.GetTargetPos().x, y + 416 - 40 - 48);
					m_SimOkButton.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, s_White, "CONTINUE");
				}

				m_iTutId = iTut;
				m_Title.GetComponent<Text>().text = pszTitle;
				m_Message.GetComponent<Text>().text = pszBody;

				// Both branches set every shared element, so the popup never keeps the other
				// mode's look from a previous tip.
				if (bSim) {
					// iImage must be a loaded index for the chosen array, or the image shows
					// nothing.
					m_Image.GetComponent<SpriteRenderer>().sprite = m_ahSimImages[iImage];
					m_Header.GetComponent<SpriteRenderer>().sprite = m_hSimHeader;
					m_PlateMid.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_BORDER_M];
					m_PlateBottom.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_BORDER_B];
					m_Title.GetComponent<Text>().font = GameMaster.s_Instance.m_BigSimFont;
					m_Title.GetComponent<Text>().fontSize = 36;
					m_Message.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallSimFont;
					m_Message.GetComponent<Text>().fontSize = 20;
					Vector3 pos = m_Header.transform.localPosition;
					pos.y = y - 416 + 36;
					m_Header.transform.localPosition = pos;
				} else {
					m_Image.GetComponent<SpriteRenderer>().sprite = m_ahImages[iImage];
					m_Header.GetComponent<SpriteRenderer>().sprite = bAlert ? m_hAlert : m_hHeader;
					m_PlateMid.GetComponent<SpriteRenderer>().sprite = m_hPlateMid;
					m_PlateBottom.GetComponent<SpriteRenderer>().sprite = m_hPlateBottom;
					m_Title.GetComponent<Text>().font = GameMaster.s_Instance.m_BigFont;
					m_Title.GetComponent<Text>().fontSize = 40;
					m_Message.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
					m_Message.GetComponent<Text>().fontSize = 28;
					Vector3 pos = m_Header.transform.localPosition;
					pos.y = y - 416 + 34;
					m_Header.transform.localPosition = pos;
				}
				
				// Kept for OnExit, which unpauses only when this is set.
				m_bResumeGame = bResumeGame;
				m_Manager.SetTutorialPage(this, true);
				if (bResumeGame) {
					GameMaster.s_Instance.Pause(true);
				}
				// Recorded and saved before the popup appears, so the tip counts as shown even if
				// the game exits while it is open.
				Settings.s_Instance.SetTutorialShown(iTut);
				Settings.s_Instance.Save();
				bInit = true;
				m_Plate.SetActive(true);
			}
		}
		return bInit;
	}
}
