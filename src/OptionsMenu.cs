//------------------------------------------------
// OptionsMenu.cs
// Define the options menu in the game
//------------------------------------------------
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Options overlay page that builds its sprite and text layout once in OnInit and leaves it hidden.
/// OnPageEnter refreshes the credits text and the music and sound labels each time the page opens.
/// OnTouchEnd flips the music or sound flag in Settings, saves it and rewrites the label, or closes
/// the overlay. Dragging scrolls the credits text: OnTouch tracks the finger, and OnTick averages
/// per-tick drag speeds in an 8-slot ring buffer, then lets that speed decay after release. The
/// scroll offset is kept between m_MaxScroll and 0, and layout y values grow from the header toward
/// the buttons (m_PlateTop &lt; m_PlateBottom).
/// </summary>
public class OptionsMenu : MenuPage {
    //------------------------------------------------
    // CONSTS
    //------------------------------------------------
    private enum eItemID {
        /// <summary>
        /// These values are handed to MenuItemBaseData as item IDs and come back as buttonID in
        /// OnTouchEnd. Their order fixes their values: music 0, sound 1, close 2.
        /// </summary>
        IID_MUSIC,
        IID_SOUND,
        IID_CLOSE,
    };

	//------------------------------------------------
	// Static Vars
	//------------------------------------------------
	public static OptionsMenu s_Instance = null;
	
	//------------------------------------------------
	// Vars
	//------------------------------------------------	
    GameObject	m_Bg;			// Background image
    GameObject  m_Header;		// Header image
    GameObject  m_Title;		// Title text
    GameObject  m_PlateHeader;  // Header part of the options panel
    GameObject  m_PlateBody;    // Repeatable middle part of the options panel
    GameObject  m_PlateFooter;  // Footer part of the options panel
    GameObject  m_FadeBarBottom;// Fade bar bottom
    GameObject	m_FadeBarTop;	// Fade bar top
    GameObject	m_Message;		// Message
	GameObject	m_BlockBarTop;	// Parts of the menu which block scrolling text out of view
	GameObject  m_BlockBarBottom;
	/// <summary>
	/// Set once in OnInit. A touch that begins between m_PlateTop and m_PlateBottom starts a drag,
	/// and the message text rests at m_PlateTop + 24 plus the scroll offset.
	/// </summary>
	int			m_PlateTop;		// y position of plate top
	int			m_PlateBottom;	// y position of plate bottom
	string		m_szAppVersion;	// Application version string
	/// <summary>
	/// Offset added to the message's resting y. It is clamped to the range m_MaxScroll..0 after
	/// every drag step and every coasting tick.
	/// </summary>
	float		m_ScrollTop;	// Scroll position of top
    /// <summary>
    /// Ring buffer of per-tick drag speeds. Its length of 8 matches the "&amp; 7" wrap and the
    /// sample cap in OnTick.
    /// </summary>
    float[]     m_aScrollSpeedAcc = new float[8];
    /// <summary>
    /// Speed in y units per second. While dragging it is the average of the buffered samples; after
    /// release it is applied and shrunk each tick.
    /// </summary>
    float       m_ScrollSpeed;
	/// <summary>
	/// Number of valid buffer slots, from 0 to 8. It is reset when a drag begins so older drags do
	/// not skew the average.
	/// </summary>
	int			m_nSamples;
	int			m_iSampleIndex;
	/// <summary>
	/// Lowest allowed scroll offset, set on each page entry. Because it is negative, the text can
	/// only move up from its rest position.
	/// </summary>
	int			m_MaxScroll;
	bool		m_bDrag;
	/// <summary>
	/// Despite the name, after each move or end event this holds the latest touch y, so each move
	/// adds only the change since the previous event.
	/// </summary>
	int			m_StartDragY;
	/// <summary>
	/// Touch y as of the previous tick. OnTick's difference from m_StartDragY gives the distance
	/// moved during that tick.
	/// </summary>
	int			m_LastTickDragY;
    MenuButtonItem m_pMusicButton;  // Music button
    MenuButtonItem m_pSoundButton;  // Sound button
    /// <summary>
    /// Label colour for the two toggle buttons.
    /// </summary>
    Color m_BlackHalfOpaque = new Color(0, 0, 0, 0.5f); // Half opaque black
    /// <summary>
    /// Drop shadow colour applied to the toggle labels in OnInit.
    /// </summary>
    Color m_WhiteHalfOpaque = new Color(1, 1, 1, 0.5f); // Half opaque white
    Color m_White = new Color(1, 1, 1, 1);

    //------------------------------------------------
    // GetInstance
    // Return an instance of this class
    //------------------------------------------------
    public static OptionsMenu GetInstance() {
		// If our instance is null, create a new one
		if(s_Instance == null) {
			// Lazy creation: the first caller gets a new instance and later callers get the same
			// one.
			s_Instance = new OptionsMenu();
		}
		return s_Instance;
    }
        
    //------------------------------------------------
    // OnPageEnter
    // Called when the page is activating
    //------------------------------------------------
    public override void OnPageEnter( MenuPage pParent ) {
        // Reset drag info
        m_bDrag = false;
        m_StartDragY = 0;
        m_LastTickDragY = 0;
        m_nSamples = 0;
        m_iSampleIndex = 0;
		// Fixed literal bound. Scrolling past 625 units upward is stopped regardless of how long
		// the credits text is.
		m_MaxScroll = -625;
		m_ScrollTop = 0;

		// Rebuilt on each entry so placeholders {0}-{3} take the current version string, build
		// number, engine version and analytics user ID. m_Message must already exist, so OnInit
		// has to run before this.
		m_Message.GetComponent<Text> ().text = string.Format ("\nAIRPORT SCANNER\n{0} ({1})\n\nCopyright 2012 - 2018\nExample Studio Inc.\n\nProducer/Concept\nJordan Miles\n\nGame Design/Art/Audio\nSam Porter\n\nProgramming\nCasey Rowe\n\nMusic\nMorgan Reed\n\nSpecial Thanks to:\nDrew Parker\n\nhttps://www.studio.example/terms-and-privacy/\n\nThis program was created using Unity {2}. Portions of this program: Copyright 2005-2018 Unity Technologies.\n\n\nUID: {3}\n\n\n",
			GameMaster.s_szAppVersion,
			GameMaster.s_AppBuildNumber,
			Application.unityVersion,
			Analytics.getInstance().getUserId());

        // Update button text
        m_pMusicButton.SetText(0, 14, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, string.Format("MUSIC: {0}", Settings.s_Instance.GetMusicOn() ? "ON" : "OFF"));
        // The labels are read from Settings on entry and use the same formats as OnTouchEnd, so
        // they agree with the stored flags even if those were changed elsewhere.
        m_pSoundButton.SetText(0, 14, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, string.Format("SOUND FX: {0}", Settings.s_Instance.GetSoundOn() ? "ON" : "OFF"));

        // Parent method
        base.OnPageEnter(pParent);
    }



    //------------------------------------------------
    // OnInit
    // Called when the menu page is created
    //------------------------------------------------
    public override bool OnInit() {
        // Middle points for various things
        int x = GameMaster.s_Instance.GetViewWidth() >> 1;
        int y = GameMaster.s_Instance.GetViewHeight() >> 1;

        // Set some non-active init vars
		m_PlateTop = 128;
		// The plate ends 260 above the view bottom, leaving room for the buttons placed at height
		// - 96 and height - 192. For example, height 1136 → plate bottom 876.
		m_PlateBottom = GameMaster.s_Instance.GetViewHeight() - 260;

        // Temporary vector for position and scale
        Vector3 vLoc;
		vLoc = new Vector3();

        // Create a fade plate which can go over the background
        m_FadePlate = new GameObject("FadePlate");
        // The fade plate is parented to the menu parent rather than m_Plate, so it stays in place
        // while SetWipeIn/SetWipeOut move m_Plate.
        m_FadePlate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
        vLoc.x = x;
        vLoc.y = y;
        m_FadePlate.transform.localPosition = vLoc;
        vLoc.x = GameMaster.s_Instance.GetViewWidth();
        vLoc.y = GameMaster.s_Instance.GetViewHeight();
        // Scaling by view width and height stretches the generic box sprite over the whole view.
        m_FadePlate.transform.localScale = vLoc;
        m_FadePlate.AddComponent<SpriteRenderer>();
        m_FadePlate.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.WHITE_1X1];
        m_FadePlate.GetComponent<SpriteRenderer>().flipY = true;
        // 1899 sits just below the backdrop's 1900, so the dimming draws under all of this page's
        // sprites.
        m_FadePlate.GetComponent<SpriteRenderer>().sortingOrder = 1899;
        // Starting colour is half-opaque black. SetFade later replaces only the alpha.
        m_FadePlate.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.5f);

        // Create our base object plate
        m_Plate = new GameObject("OptionsMenu");
        m_Plate.AddComponent<Canvas>();
        m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
        m_Plate.transform.localPosition = s_vZero;
        m_Plate.transform.localScale = s_vOne;
        m_Plate.GetComponent<Canvas>().overrideSorting = true;
        // The page canvas overrides sorting so this page is ordered independently of the canvas it
        // is parented under.
        m_Plate.GetComponent<Canvas>().sortingOrder = 1990;

        // Create our header object
        m_Header = new GameObject("Header");
        m_Header.AddComponent<SpriteRenderer>();
        m_Header.GetComponent<SpriteRenderer>().flipY = true;
        m_Header.GetComponent<SpriteRenderer>().sortingOrder = 1920;
        m_Header.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_header", typeof(Sprite)) as Sprite;
        m_Header.transform.SetParent(m_Plate.transform, false);
        vLoc = m_Header.transform.localPosition;
        vLoc.x = x;
        // Centring the header at half its height puts its top edge at y = 0.
        vLoc.y = m_Header.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_Header.transform.localPosition = vLoc;

        // Create our BG object
        m_Bg = new GameObject("Bg");
        m_Bg.AddComponent<SpriteRenderer>();
        m_Bg.GetComponent<SpriteRenderer>().flipY = true;
        m_Bg.GetComponent<SpriteRenderer>().sortingOrder = 1900;
        m_Bg.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_xrayshop_backdrop", typeof(Sprite)) as Sprite;
        m_Bg.transform.SetParent(m_Plate.transform, false);
        vLoc = m_Bg.transform.localPosition;
        vLoc.x = x;
        // The backdrop is centred in the space below the header, shifted down by half the header
        // height.
        vLoc.y = y + m_Header.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_Bg.transform.localPosition = vLoc;
        vLoc.x = vLoc.y = vLoc.z = 1.0f;
        // Stretches the backdrop to the view height minus the header height. For example, (1136 -
        // 128) / 1008 gives a scale of 1 for a 1008-tall sprite.
        vLoc.y = (GameMaster.s_Instance.GetViewHeight() - m_Header.GetComponent<SpriteRenderer>().sprite.rect.height) / m_Bg.GetComponent<SpriteRenderer>().sprite.rect.height;
        m_Bg.transform.localScale = vLoc;

        // Block bar at bottom
        m_BlockBarBottom = new GameObject("BlockBarBottom");
        m_BlockBarBottom.AddComponent<SpriteRenderer>();
        // Reusing the backdrop sprite lets the block bar hide text that scrolls past the plate
        // while matching the background.
        m_BlockBarBottom.GetComponent<SpriteRenderer>().sprite = m_Bg.GetComponent<SpriteRenderer>().sprite;
        m_BlockBarBottom.GetComponent<SpriteRenderer>().flipY = true;
        // 1919 is above the message canvas (1915) and the plate parts (1910), so scrolled text is
        // covered outside the plate band.
        m_BlockBarBottom.GetComponent<SpriteRenderer>().sortingOrder = 1919;
        m_BlockBarBottom.transform.SetParent(m_Plate.transform, false);
        vLoc = m_BlockBarBottom.transform.localPosition;
        vLoc.x = x;
        // Centred between m_PlateBottom and the view bottom, then scaled to exactly that gap. For
        // example, (1136 + 876) / 2 = 1006 with a height of 260.
        vLoc.y = (GameMaster.s_Instance.GetViewHeight() + m_PlateBottom) * 0.5f;
        m_BlockBarBottom.transform.localPosition = vLoc;
        vLoc.x = vLoc.y = vLoc.z = 1.0f;
        vLoc.y = (GameMaster.s_Instance.GetViewHeight() - m_PlateBottom) / m_BlockBarBottom.GetComponent<SpriteRenderer>().sprite.rect.height;
        m_BlockBarBottom.transform.localScale = vLoc;

        // Block bar at top
        m_BlockBarTop = new GameObject("BlockBarTop");
        m_BlockBarTop.AddComponent<SpriteRenderer>();
        m_BlockBarTop.GetComponent<SpriteRenderer>().sprite = m_Bg.GetComponent<SpriteRenderer>().sprite;
        m_BlockBarTop.GetComponent<SpriteRenderer>().flipY = true;
        m_BlockBarTop.GetComponent<SpriteRenderer>().sortingOrder = 1919;
        m_BlockBarTop.transform.SetParent(m_Plate.transform, false);
        vLoc = m_BlockBarTop.transform.localPosition;
        vLoc.x = x;
        // The top bar covers y from 0 to m_PlateTop, centred at 64 for a top of 128.
        vLoc.y = m_PlateTop * 0.5f;
        m_BlockBarTop.transform.localPosition = vLoc;
        vLoc.x = vLoc.y = vLoc.z = 1.0f;
        vLoc.y = m_PlateTop / m_BlockBarTop.GetComponent<SpriteRenderer>().sprite.rect.height;
        m_BlockBarTop.transform.localScale = vLoc;

        // Create our title text object
        m_Title = new GameObject("Title");
        m_Title.AddComponent<Text>();
        m_Title.GetComponent<Text>().font = GameMaster.s_Instance.m_BigFont;
        m_Title.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
        m_Title.GetComponent<Text>().fontSize = 40;
        m_Title.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
        vLoc = m_Title.GetComponent<Text>().rectTransform.pivot;
        vLoc.y = 1.0f;
        // A pivot y of 1 anchors the text by its top edge, so its y value marks where the first
        // line starts.
        m_Title.GetComponent<Text>().rectTransform.pivot = vLoc;
        m_Title.transform.SetParent(m_Plate.transform, false);
        vLoc = m_Title.transform.localPosition;
        vLoc.x = x;
        vLoc.y = 26;
        m_Title.transform.localPosition = vLoc;
        vLoc.x = vLoc.y = vLoc.z = 1.0f;
        // A negative y scale flips the text to match the layout's y direction, as flipY does for
        // the sprites.
        vLoc.y = -1.0f;
        m_Title.transform.localScale = vLoc;
        m_Title.GetComponent<Text>().text = "OPTIONS";

        m_PlateHeader = new GameObject("PlateHeader");
        m_PlateHeader.AddComponent<SpriteRenderer>();
        m_PlateHeader.GetComponent<SpriteRenderer>().flipY = true;
        m_PlateHeader.GetComponent<SpriteRenderer>().sortingOrder = 1910;
        m_PlateHeader.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_t", typeof(Sprite)) as Sprite;
        m_PlateHeader.transform.SetParent(m_Plate.transform, false);
        vLoc = m_PlateHeader.transform.localPosition;
        vLoc.x = x;
		// Places the border's top edge exactly on m_PlateTop.
		vLoc.y = m_PlateTop + m_PlateHeader.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_PlateHeader.transform.localPosition = vLoc;

        m_PlateFooter = new GameObject("PlateFooter");
        m_PlateFooter.AddComponent<SpriteRenderer>();
        m_PlateFooter.GetComponent<SpriteRenderer>().flipY = true;
        m_PlateFooter.GetComponent<SpriteRenderer>().sortingOrder = 1910;
        m_PlateFooter.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_b", typeof(Sprite)) as Sprite;
        m_PlateFooter.transform.SetParent(m_Plate.transform, false);
        vLoc = m_PlateFooter.transform.localPosition;
        vLoc.x = x;
		// Places the footer's bottom edge exactly on m_PlateBottom.
		vLoc.y = m_PlateBottom - m_PlateFooter.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_PlateFooter.transform.localPosition = vLoc;

        m_PlateBody = new GameObject("PlateBody");
        m_PlateBody.AddComponent<SpriteRenderer>();
        m_PlateBody.GetComponent<SpriteRenderer>().flipY = true;
        m_PlateBody.GetComponent<SpriteRenderer>().sortingOrder = 1910;
        m_PlateBody.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_border_m", typeof(Sprite)) as Sprite;
        m_PlateBody.transform.SetParent(m_Plate.transform, false);
        vLoc = m_PlateBody.transform.localPosition;
        vLoc.x = x;
		// The body is centred on the plate band.
		vLoc.y = m_PlateTop + (m_PlateBottom - m_PlateTop) * 0.5f;
        m_PlateBody.transform.localPosition = vLoc;
        vLoc.x = vLoc.y = vLoc.z = 1.0f;
		// Stretches the body over the plate height less the header and footer heights. For
		// example, (876 - 128 - 32 - 32) / 16 = 42.75.
		vLoc.y = (m_PlateBottom - m_PlateTop - m_PlateHeader.GetComponent<SpriteRenderer> ().sprite.rect.height - m_PlateFooter.GetComponent<SpriteRenderer> ().sprite.rect.height) / m_PlateBody.GetComponent<SpriteRenderer> ().sprite.rect.height;
        m_PlateBody.transform.localScale = vLoc;

        // Create our bottom fade bar object
        m_FadeBarBottom = new GameObject("FadeBarFooter");
        m_FadeBarBottom.AddComponent<SpriteRenderer>();
        m_FadeBarBottom.GetComponent<SpriteRenderer>().sortingOrder = 1920;
        m_FadeBarBottom.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_logbook_fade", typeof(Sprite)) as Sprite;
        m_FadeBarBottom.transform.SetParent(m_Plate.transform, false);
        vLoc = m_FadeBarBottom.transform.localPosition;
        vLoc.x = x;
		// Sits 4 units inside the plate bottom so the gradient overlaps the text edge.
		vLoc.y = m_PlateBottom - m_FadeBarBottom.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f - 4;
        m_FadeBarBottom.transform.localPosition = vLoc;
        vLoc.x = vLoc.y = vLoc.z = 1.0f;
        // Scales the bar width to 540 units whatever the sprite's own width.
        vLoc.x = (540.0f / m_FadeBarBottom.GetComponent<SpriteRenderer>().sprite.rect.width);
        m_FadeBarBottom.transform.localScale = vLoc;

        // Create our top fade bar object
        m_FadeBarTop = new GameObject("FadeBarTop");
        m_FadeBarTop.AddComponent<SpriteRenderer>();
        // The top bar sets flipY while the bottom bar leaves it unset, so the shared sprite is
        // drawn mirrored between them.
        m_FadeBarTop.GetComponent<SpriteRenderer>().flipY = true;
        m_FadeBarTop.GetComponent<SpriteRenderer>().sortingOrder = 1920;
        m_FadeBarTop.GetComponent<SpriteRenderer>().sprite = m_FadeBarBottom.GetComponent<SpriteRenderer>().sprite;
        m_FadeBarTop.transform.SetParent(m_Plate.transform, false);
        vLoc = m_FadeBarTop.transform.localPosition;
        vLoc.x = x;
		vLoc.y = m_PlateTop + m_FadeBarBottom.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f + 4;
        m_FadeBarTop.transform.localPosition = vLoc;
        vLoc.x = vLoc.y = vLoc.z = 1.0f;
        vLoc.x = (540.0f / m_FadeBarTop.GetComponent<SpriteRenderer>().sprite.rect.width);
        m_FadeBarTop.transform.localScale = vLoc;

        // Create our message text object
        m_Message = new GameObject("Message");
        m_Message.AddComponent<Canvas>();
        m_Message.GetComponent<Canvas>().overrideSorting = true;
        // Its own canvas at 1915 draws the text over the plate sprites (1910) but under the block
        // bars (1919) and fade bars (1920).
        m_Message.GetComponent<Canvas>().sortingOrder = 1915;
        m_Message.GetComponent<Canvas>().overrideSorting = true;
        m_Message.AddComponent<Text>();
        m_Message.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallFont;
        m_Message.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
        m_Message.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
        m_Message.GetComponent<Text>().fontSize = 28;
        m_Message.GetComponent<Text>().supportRichText = true;
        m_Message.GetComponent<Text>().color = new Color(0, 0, 0);
        m_Message.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
        vLoc = m_Message.GetComponent<Text>().rectTransform.pivot;
        vLoc.y = 1.0f;
        m_Message.GetComponent<Text>().rectTransform.pivot = vLoc;
		// A width of 400 forces wrapping, while vertical overflow lets the text run past its rect
		// so scrolling can reveal it.
		m_Message.GetComponent<Text>().rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 400);
        m_Message.transform.SetParent(m_Plate.transform, false);
        vLoc = m_Message.transform.localPosition;
        vLoc.x = x;
		// Same resting y that OnTick adds the scroll offset to.
		vLoc.y = m_PlateTop + 24;
        m_Message.transform.localPosition = vLoc;
        vLoc.x = vLoc.y = vLoc.z = 1.0f;
        vLoc.y = -1.0f;
        m_Message.transform.localScale = vLoc;
        m_Message.GetComponent<Canvas>().overrideSorting = true;

        // Add items
		MenuItemBaseData ibMenuClose = new MenuItemBaseData(	(short)eItemID.IID_CLOSE, 
            "menu/menu_closebutton", 
            m_White, 
			false,
			x + 272,
			48,
			0, 0, 160, 1950);

        // The toggle buttons stack upward from the view bottom in steps of 96: music at height -
        // 96, sound at height - 192.
        int iY = GameMaster.s_Instance.GetViewHeight() - 96;
		MenuItemBaseData ibMusic = new MenuItemBaseData(	(short)eItemID.IID_MUSIC, 
            "menu/menu_button_l", 
            m_White, 
            false, 
			x,
            iY,
            0, 0, 161, 1950);
        iY -= 96;
		MenuItemBaseData ibSounds = new MenuItemBaseData(	(short)eItemID.IID_SOUND, 
            "menu/menu_button_l", 
            m_White, 
            false, 
			x,
            iY,
            0, 0, 162, 1950);

		// The close button's returned item is not kept because its look never changes.
		AddMenuItem(new MenuButtonItem(), ibMenuClose);
		// Both toggle buttons are kept so OnPageEnter and OnTouchEnd can rewrite their labels.
		m_pMusicButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), ibMusic);
        m_pMusicButton.SetTextShadow(0, 2, m_WhiteHalfOpaque);
        m_pSoundButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), ibSounds);
        m_pSoundButton.SetTextShadow(0, 2, m_WhiteHalfOpaque);


        // Disable the display
        m_Plate.SetActive( false );
        m_FadePlate.SetActive( false );

        return true;
    }

    //------------------------------------------------
    // OnTouchEnd
    // On touch end
    //------------------------------------------------
    public override void OnTouchEnd(int buttonID) {
        // buttonID carries the eItemID value given to each item in OnInit. Unknown IDs fall
        // through and do nothing.
        switch (buttonID) {
            case (int)eItemID.IID_MUSIC:
                {
                    // Turn on or off the music
                    Settings.s_Instance.SetMusicOn(!Settings.s_Instance.GetMusicOn());
                    // The flag is flipped, then read back to decide whether to start or stop
                    // playback.
                    if (Settings.s_Instance.GetMusicOn()) {
                        GameMaster.s_Instance.StartMusic();
                    } else {
                        GameMaster.s_Instance.StopMusic();
                    }

                    // Update button text
                    m_pMusicButton.SetText(0, 14, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, string.Format("MUSIC: {0}", Settings.s_Instance.GetMusicOn() ? "ON" : "OFF"));
                    // Saving after every toggle persists each change immediately.
                    Settings.s_Instance.Save();
                }
                break;
            case (int)eItemID.IID_SOUND:
                {
                    // Turn on or off the sound
                    Settings.s_Instance.SetSoundOn(!Settings.s_Instance.GetSoundOn());

                    // Update button text
                    m_pSoundButton.SetText(0, 14, GameMaster.s_Instance.m_BigFont, m_BlackHalfOpaque, string.Format("SOUND FX: {0}", Settings.s_Instance.GetSoundOn() ? "ON" : "OFF"));
                    // Only the stored flag and label change here; no audio call is made for sound
                    // effects.
                    Settings.s_Instance.Save();
                }
                break;
            case (int)eItemID.IID_CLOSE:
                {
                    // Cancel this menu
                    m_Manager.ClearOverlayPage(0);
                }
                break;
        }
    }

    //------------------------------------------------
    // OnTouch
    // On touch update
    //------------------------------------------------
    public override void OnTouch(float fTimeStep, List<TouchEvent> rTouch) {
        // Parent method
        base.OnTouch(fTimeStep, rTouch);

		// Only process if no button was hit
		if(m_bItemHit == false) {
			// Touches are handled in list order, so a begin and an end in the same batch both take
			// effect.
			for(int i=0;i < rTouch.Count; ++i) {
				TouchEvent touch = rTouch[i];
				if(touch.m_event == eTouchEvent.TE_BEGIN) {
					// Touches that begin outside the plate band are ignored for scrolling.
					if( touch.m_pos.y >= m_PlateTop && touch.m_pos.y <= m_PlateBottom) {
						m_StartDragY = (int)touch.m_pos.y;
						m_LastTickDragY = m_StartDragY;
						m_bDrag = true;
						m_nSamples = 0;
						m_iSampleIndex = 0;
						// Clearing the speed and samples means a new drag starts with no momentum
						// left over from the previous one.
						m_ScrollSpeed = 0;
					}
				}				
				
				if(m_bDrag) {
					if((touch.m_event == eTouchEvent.TE_MOVE) || (touch.m_event == eTouchEvent.TE_END)) {
						// Incremental move: for example, a touch going from 500 to 470 gives Diff
						// -30, lowering m_ScrollTop by 30 before clamping.
						int Diff =(int)touch.m_pos.y - m_StartDragY;
						m_StartDragY = (int)touch.m_pos.y;
						m_ScrollTop += Diff;
						if(m_ScrollTop > 0) {
							m_ScrollTop = 0;
						}
						if(m_ScrollTop < m_MaxScroll) {
							m_ScrollTop = m_MaxScroll;
						}
					}
				}
				
				// An end event is applied as a final move above before the drag is cleared.
				if((touch.m_event == eTouchEvent.TE_CANCEL) || (touch.m_event == eTouchEvent.TE_END)) {
					m_bDrag = false;
				}
			}
		}
    }

    //------------------------------------------------
    // OnTick
    // Called on tick update
    //------------------------------------------------
    public override void OnTick(float fTimeStep) {
		// Scroll
		if(!m_bDrag) {		
			// After release the last averaged speed keeps scrolling the text, clamped to the same
			// range as dragging.
			m_ScrollTop += m_ScrollSpeed * fTimeStep;
			if(m_ScrollTop > 0) {
				m_ScrollTop = 0;
			}
			if(m_ScrollTop < m_MaxScroll) {
				m_ScrollTop = m_MaxScroll;
			}
			// Decays per tick, not per second. For example, 1000 becomes 950 after one tick and
			// about 599 after ten.
			m_ScrollSpeed *= 0.95f;
		}
		else {
			// Speed over the last tick. For example, moving -12 in 0.016 s gives -750 units per
			// second.
			m_aScrollSpeedAcc[m_iSampleIndex] = (m_StartDragY - m_LastTickDragY) / fTimeStep;
			// The mask wraps the index through 0-7, overwriting the oldest sample.
			m_iSampleIndex = (m_iSampleIndex + 1) & 7;
			if(m_nSamples < 8) {
				m_nSamples ++;
			}
			
			m_ScrollSpeed = 0;
			// Since the index restarts at 0 on each drag, the first m_nSamples slots are exactly
			// the ones written in this drag.
			for(int i=0;i < m_nSamples;++i) {
				m_ScrollSpeed += m_aScrollSpeedAcc[i];
			}
			m_ScrollSpeed /= m_nSamples;
			
			// Records this tick's touch y as the baseline for the next sample.
			m_LastTickDragY = m_StartDragY;
		}
		
		// Move Text
		Vector3 vLoc = m_Message.transform.localPosition;
		// Runs on every tick, so the text follows both direct dragging and coasting.
		vLoc.y = m_PlateTop + 24 + m_ScrollTop;
		m_Message.transform.localPosition = vLoc;

        // Parent method
        base.OnTick(fTimeStep);
    }

    //------------------------------------------------
    // SetFade
    //------------------------------------------------
    public override void SetFade(float fFade) {
        // Fade the fade plate
        if (fFade != 0.0f) {
            // Only the alpha changes, so the plate keeps its black colour. A fade of exactly 0
            // hides the plate instead of drawing it fully transparent.
            Color FadeCol = m_FadePlate.GetComponent<SpriteRenderer>().color;
            FadeCol.a = fFade;
            m_FadePlate.GetComponent<SpriteRenderer>().color = FadeCol;
            m_FadePlate.SetActive(true);
        } else {
            m_FadePlate.SetActive(false);
        }
    }

    //------------------------------------------------
    // SetWipeIn
    //------------------------------------------------
    public override void SetWipeIn(float fTime) {
        // Move the whole plate off the screen
        Vector3 plateLoc = m_Plate.transform.localPosition;
        // Offsets the whole page by fTime view heights. For example, 0 leaves it at rest and 0.5
        // with height 1136 moves it 568.
        plateLoc.y = GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = plateLoc;
    }

    //------------------------------------------------
    // SetWipeOut
    //------------------------------------------------    
    public override void SetWipeOut(float fTime) {
        // Move the whole plate off the screen
        Vector3 plateLoc = m_Plate.transform.localPosition;
        // Uses the same formula as SetWipeIn, so the direction of travel depends only on how fTime
        // changes over the wipe.
        plateLoc.y = GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = plateLoc;
    }
}
