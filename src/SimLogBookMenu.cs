/*
 * Shows the log book of baggage items as a scrollable overlay page with an illegal tab and a legal
 * tab. OnInit lays out the sprites once and builds a pool of ten RenderEntry rows. OnPageEnter and
 * the tab cases of OnTouchEnd reset the scroll state and recompute the scroll limit for the chosen
 * list. Render then refills the rows from the newest log entry backwards. OnTouch moves the list
 * while a finger drags, and OnTick turns that movement into an averaged speed that keeps scrolling
 * and decays after release, rendering on every tick. ShowNewItems and AddDefaultItems write
 * entries into the log book, and ShowNewItems opens this page when AddEntry returns true for any
 * item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SimLogBookMenu : MenuPage {
    /// <summary>
    /// These values are the menu item ids given to AddMenuItem, so OnTouchEnd can cast buttonID
    /// back to them; the two tab values also record the open tab in m_Tab.
    /// </summary>
    private enum eItemID {
        IID_CLOSE,

        IID_TAB_LEGAL,
        IID_TAB_ILLEGAL,
    }

    /// <summary>
    /// Shared instance, created lazily by GetInstance; ShowNewItems opens this instance as the
    /// overlay page.
    /// </summary>
    public static SimLogBookMenu s_Instance = null;

    /// <summary>
    /// Holds IID_TAB_LEGAL or IID_TAB_ILLEGAL; Render fills rows only from entries whose type
    /// matches.
    /// </summary>
    private eItemID       m_Tab;
    /// <summary>
    /// OnExit passes this to GameMaster.Pause. It is true when the page was entered with a parent;
    /// ShowNewItems sets it false after SetOverlayPage returns, so a value set during that call
    /// does not survive.
    /// </summary>
    private bool          m_bPauseOnExit = false;
    private GameObject    m_NewIllegal   = null;
    private GameObject    m_NewLegal     = null;
    /// <summary>
    /// Pool of reusable rows. Render and its hiding loop use the literal 10, so changing this
    /// length means changing those too.
    /// </summary>
    private RenderEntry[] m_aItems       = new RenderEntry[10];
    /// <summary>
    /// Scroll offset in pixels, kept within [m_MaxScroll, 0]; 0 shows the top of the list and more
    /// negative values move the list up.
    /// </summary>
    private float         m_ScrollTop    = 0.0f;
    private float         m_ScrollSpeed  = 0.0f;
    /// <summary>
    /// Ring buffer of the last eight per-tick drag speeds; m_iSampleIndex wraps with "&amp; 7",
    /// which only works while the length stays 8.
    /// </summary>
    private float[]       m_aScrollSpeedAcc = new float[8];
    /// <summary>
    /// Number of filled samples, capped at 8; it is reset together with m_iSampleIndex at drag
    /// start, so slots 0..m_nSamples-1 are the filled ones.
    /// </summary>
    private int           m_nSamples     = 0;
    private int           m_iSampleIndex = 0;
    /// <summary>
    /// Lowest allowed m_ScrollTop, zero or negative.
    /// </summary>
    private int           m_MaxScroll    = 0;
    /// <summary>
    /// Despite the name, OnTouch updates this to the y of the latest move event, so it tracks the
    /// finger rather than the drag origin.
    /// </summary>
    private int           m_StartDragY   = 0;
    /// <summary>
    /// Value of m_StartDragY at the previous tick; OnTick uses the difference as the movement since
    /// that tick.
    /// </summary>
    private int           m_LastTickDragY= 0;
    private bool          m_bDrag        = false;

    private Color         m_HalfGreen    = new Color(0.0f, 0.5f, 0.0f, 1.0f);
    private Color         m_HalfRed      = new Color(0.5f, 0.0f, 0.0f, 1.0f);

    // Tab buttons.
    private MenuButtonItem m_pTabLegal    = null;
    private MenuButtonItem m_pTabIllegal  = null;

    public SimLogBookMenu() : base() {
    }

    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards.
    /// </summary>
    public static SimLogBookMenu GetInstance() {
        if (SimLogBookMenu.s_Instance == null) {
            SimLogBookMenu.s_Instance = new SimLogBookMenu();
        }
        return SimLogBookMenu.s_Instance;
    }

    /// <summary>
    /// Every entry opens on the illegal tab, scrolled to the top, with drag and speed sampling
    /// cleared; it relies on OnInit having created the tab buttons.
    /// </summary>
    public override void OnPageEnter(MenuPage pParent) {
        GameMaster.s_Instance.GetWallet().Hide();

        m_bPauseOnExit   = (pParent != null);
        m_bDrag          = false;
        m_StartDragY     = 0;
        m_LastTickDragY  = 0;
        m_nSamples       = 0;
        m_iSampleIndex   = 0;

        // Compute the limits of our scrolling.
        m_MaxScroll = GameMaster.s_Instance.GetViewHeight() - GameMaster.s_Instance.GetLogBook().GetIllegalHeight()
                      - 248;
        // A list shorter than the space available gives a positive value, which is clamped so the
        // list cannot scroll. Example: view 800, illegal height 400 gives 800 - 400 - 248 = 152,
        // clamped to 0; with height 1200 it gives -648.
        if (m_MaxScroll > 0) {
            m_MaxScroll = 0;
        }

        m_ScrollTop   = 0.0f;
        m_nSamples    = 0;
        m_ScrollSpeed = 0.0f;
        m_pTabLegal.SetSelected(false);
        m_pTabIllegal.SetSelected(true);
        m_Tab = eItemID.IID_TAB_ILLEGAL;

        // Tab selection and state are set before the base call, and Render runs after it, so the
        // first drawn frame already matches the illegal tab.
        base.OnPageEnter(pParent);

        Render();
    }

    /// <summary>
    /// Clears the new-item marks so entries are no longer flagged the next time Render runs, then
    /// pauses or resumes the game according to how the page was entered.
    /// </summary>
    public override void OnExit(int userData) {
        GameMaster.s_Instance.GetLogBook().ClearNewItemMarks();
        GameMaster.s_Instance.Pause(m_bPauseOnExit);
    }

    /// <summary>
    /// Positions every sprite relative to the view size and creates the buttons and row pool; it
    /// must run before OnPageEnter, which dereferences the tab buttons.
    /// </summary>
    public override bool OnInit() {
        // Grab the references.
        int iCenterX = GameMaster.s_Instance.GetViewWidth()  >> 1;
        int iCenterY = GameMaster.s_Instance.GetViewHeight() >> 1;
        Vector3 vPos;

        vPos = new Vector3();

        m_FadePlate = GameObject.Find("SimLogBookMenuFadePlate");
        vPos.x = iCenterX;
        vPos.y = iCenterY;
        m_FadePlate.transform.localPosition = vPos;

        vPos.x = GameMaster.s_Instance.GetViewWidth();
        vPos.y = GameMaster.s_Instance.GetViewHeight();
        // The fade plate's scale is set to the view size in pixels, so it spans the whole view.
        m_FadePlate.transform.localScale    = vPos;

        m_Plate = GameObject.Find("SimLogBookMenu");

        GameObject pHeader = GameObject.Find("SimLogBookMenu/Header");
        vPos.x = iCenterX;
        // Centring the header at half its height puts its top edge at y 0. vPos.y then takes the
        // full header height, so the tab bar is centred just below it. Example: header 80 and tab
        // bar 60 give centres at 40 and 80 + 30 = 110.
        vPos.y = pHeader.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        pHeader.transform.localPosition = vPos;
        vPos.y = pHeader.GetComponent<SpriteRenderer>().sprite.rect.height;

        GameObject pTabBar = GameObject.Find("SimLogBookMenu/TabBar");
        vPos.y += pTabBar.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        pTabBar.transform.localPosition = vPos;

        GameObject pTitle = GameObject.Find("SimLogBookMenu/Title");
        vPos.x = iCenterX;
        vPos.y = 26;
        pTitle.transform.localPosition = vPos;

        GameObject pBg = GameObject.Find("SimLogBookMenu/Bg");
        vPos.x = iCenterX;
        vPos.y = iCenterY;
        pBg.transform.localPosition = vPos;
        vPos.x = 1.0f;
        // Stretches the background vertically to the view height. Example: a 512-pixel sprite in a
        // 1024 view gets scale 2.
        vPos.y = (float)GameMaster.s_Instance.GetViewHeight() / pBg.GetComponent<SpriteRenderer>().sprite.rect.height;
        pBg.transform.localScale = vPos;

        GameObject pFadeBar = GameObject.Find("SimLogBookMenu/FadeBar");
        vPos.x = iCenterX;
        vPos.y = 160 + pFadeBar.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        pFadeBar.transform.localPosition = vPos;
        vPos.y = 1.0f;
        // Scales the fade bar so it is 620 pixels wide whatever its sprite width.
        vPos.x = 620.0f / pFadeBar.GetComponent<SpriteRenderer>().sprite.rect.width;
        pFadeBar.transform.localScale = vPos;

        m_NewLegal    = GameObject.Find("SimLogBookMenu/NewLegalBadge");
        // The legal badge's left edge sits at the centre and the illegal badge's left edge at
        // centre - 320. These match the tab buttons, which are 316 wide and placed at centre + 158
        // and centre - 158.
        vPos.x        = iCenterX + m_NewLegal.GetComponent<SpriteRenderer>().sprite.rect.width * 0.5f;
        vPos.y        = 100 + m_NewLegal.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_NewLegal.transform.localPosition = vPos;
        m_NewIllegal  = GameObject.Find("SimLogBookMenu/NewIllegalBadge");
        vPos.x        = iCenterX - 320 + m_NewIllegal.GetComponent<SpriteRenderer>().sprite.rect.width * 0.5f;
        vPos.y        = 100 + m_NewIllegal.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_NewIllegal.transform.localPosition = vPos;

        // Only the close button uses this y; the tabs use a fixed 129.
        int locY = 50;

        MenuItemBaseData Header = new MenuItemBaseData((int)eItemID.IID_CLOSE, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_CLOSE_BUTTON], MenuPage.s_White, false, iCenterX + 272, locY, 0, 0, (int)eGlobalButtonIds.LOGBOOK_CLOSE, 4250);
        MenuItemBaseData TabLegal   = new MenuItemBaseData((int)eItemID.IID_TAB_LEGAL, (string)null, MenuPage.s_White, false, iCenterX + 158, 129, 316, 62, (int)eGlobalButtonIds.LOGBOOK_LEGAL, 4250);
        MenuItemBaseData TabIllegal = new MenuItemBaseData((int)eItemID.IID_TAB_ILLEGAL, (string)null, MenuPage.s_White, false, iCenterX - 158, 129, 316, 62, (int)eGlobalButtonIds.LOGBOOK_ILLEGAL, 4250);

        AddMenuItem(new MenuButtonItem(), Header);
        // The tab buttons are kept so later code can switch which one shows its selected graphic.
        m_pTabLegal   = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), TabLegal);
        m_pTabLegal.SetSelectedGfx(GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TAB_ALLOWED]);
        m_pTabLegal.SetSelected(false);
        m_pTabIllegal = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), TabIllegal);
        m_pTabIllegal.SetSelectedGfx(GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TAB_PROHIBITED]);
        m_pTabIllegal.SetSelected(true);
        // All ten rows are built once here and reused by Render; none are created later.
        for (int i = 0; i < m_aItems.Length; i++) {
            m_aItems[i] = new RenderEntry(m_Plate, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_NEWBADGE],
                                                   GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_DIVIDER],
                                                   GameMaster.s_Instance.m_SmallFont, null, 4200);
        }

        // Both plates stay hidden until the page is shown.
        m_Plate.SetActive(false);
        m_FadePlate.SetActive(false);

        return true;
    }

    public override void OnTouchEnd(int buttonID) {
        switch ((eItemID)buttonID) {
        // Clears the overlay and reports no new items to IngameMenu, which also drives
        // m_NewIllegal in Render.
        case eItemID.IID_CLOSE:
            GameMaster.s_Instance.GetWallet().WipeOut();
            m_Manager.ClearOverlayPage(0);
            IngameMenu.s_Instance.NewItems(false, false);
            break;
        // Switching tab resets the scroll to the top, stops any inertia and recomputes the limit
        // from the legal list height, using the same clamp as OnPageEnter.
        case eItemID.IID_TAB_LEGAL:
            GameMaster.s_Instance.GetWallet().WipeOut();
            m_pTabLegal.SetSelected(true);
            m_pTabIllegal.SetSelected(false);
            m_Tab         = eItemID.IID_TAB_LEGAL;
            m_ScrollTop   = 0.0f;
            m_nSamples    = 0;
            m_ScrollSpeed = 0.0f;
            m_MaxScroll = GameMaster.s_Instance.GetViewHeight() - GameMaster.s_Instance.GetLogBook().GetLegalHeight() 
                          - 248;
            if (m_MaxScroll > 0) {
                m_MaxScroll = 0;
            }

            Render();
            break;
        // Mirrors the legal case but uses the illegal list height.
        case eItemID.IID_TAB_ILLEGAL:
            GameMaster.s_Instance.GetWallet().WipeOut();
            m_pTabLegal.SetSelected(false);
            m_pTabIllegal.SetSelected(true);
            m_Tab         = eItemID.IID_TAB_ILLEGAL;
            m_ScrollTop   = 0.0f;
            m_nSamples    = 0;
            m_ScrollSpeed = 0.0f;
            m_MaxScroll = GameMaster.s_Instance.GetViewHeight() - GameMaster.s_Instance.GetLogBook().GetIllegalHeight() 
                          - 248;
            if (m_MaxScroll > 0) {
                m_MaxScroll = 0;
            }

            Render();
            break;
        default:
            break;
        }
        return;
    }

    public override void OnTouch(float fTimeStep, List<TouchEvent> rTouch) {
        base.OnTouch(fTimeStep, rTouch);
        // Dragging is handled only when base.OnTouch hit no menu item, so tapping a button does
        // not scroll.
        if (m_bItemHit == false) {
            for (int i = 0; i < rTouch.Count; i++) {
                TouchEvent e = rTouch[i];

                // A drag starts only at y >= 172, so touches on the header and tab area never
                // scroll the list.
                if ((e.m_event == eTouchEvent.TE_BEGIN) && (e.m_pos.y >= 172.0f)) {
                    m_StartDragY    = (int)e.m_pos.y;
                    m_LastTickDragY = m_StartDragY;
                    m_bDrag         = true;
                    m_nSamples      = 0;
                    m_iSampleIndex  = 0;
                    m_ScrollSpeed   = 0.0f;
                }

                if (m_bDrag == true) {
                    // Each move or end event adds the movement since the previous event and clamps
                    // to [m_MaxScroll, 0]. Because the end check comes later, an end event still
                    // applies its final movement before the drag stops.
                    if ((e.m_event == eTouchEvent.TE_MOVE) || (e.m_event == eTouchEvent.TE_END)) {
                        int iDelta  = (int)e.m_pos.y - m_StartDragY;

                        m_StartDragY = (int)e.m_pos.y;

                        m_ScrollTop += iDelta;
                        if (m_ScrollTop > 0.0f) {
                            m_ScrollTop = 0.0f;
                        }
                        if (m_ScrollTop < m_MaxScroll) {
                            m_ScrollTop = m_MaxScroll;
                        }
                    }
                }

                if ((e.m_event == eTouchEvent.TE_CANCEL) ||
                    (e.m_event == eTouchEvent.TE_END)) {
                    m_bDrag = false;
                }
            }
        }
    }

    /// <summary>
    /// While dragging, it samples speed and does not move the list itself. Otherwise it applies the
    /// speed and decays it, and then renders every tick.
    /// </summary>
    public override void OnTick(float fTimeStep) {
        // Update the scroll based on the inertia.
        if (m_bDrag == false) {
            m_ScrollTop += m_ScrollSpeed * fTimeStep;
            if (m_ScrollTop > 0.0f) {
                m_ScrollTop = 0.0f;
            }
            if (m_ScrollTop < m_MaxScroll) {
                m_ScrollTop = m_MaxScroll;
            }
            // The decay is per tick and is not scaled by fTimeStep. Example: 1000 px/s falls to
            // about 358 px/s after 20 ticks (0.95^20 ≈ 0.358).
            m_ScrollSpeed = m_ScrollSpeed * 0.95f;
        } else {
            // Pixels moved since the last tick divided by the tick time. Example: 12 pixels in
            // 0.016 s gives 750 px/s.
            m_aScrollSpeedAcc[m_iSampleIndex] = (m_StartDragY - m_LastTickDragY) / fTimeStep;
            m_iSampleIndex                    = (m_iSampleIndex + 1) & 7;
            // m_nSamples is incremented before the division below, so it is at least 1 and never
            // divides by zero.
            if (m_nSamples < 8) {
                m_nSamples++;
            }
            m_ScrollSpeed = 0.0f;
            for (int i = 0; i < m_nSamples; i++) {
                m_ScrollSpeed += m_aScrollSpeedAcc[i];
            }
            // The average of up to eight samples smooths uneven frames; on release the last
            // average becomes the inertia speed.
            m_ScrollSpeed    /= m_nSamples;
            m_LastTickDragY   = m_StartDragY;
        }

        base.OnTick(fTimeStep);

        Render();
    }

    /// <summary>
    /// Walks the entries from newest to oldest, starting at y 210 plus the scroll offset. It stops
    /// at the bottom of the view, after ten rows, or when entries run out. Entries of the other
    /// type take no space.
    /// </summary>
    private void Render() {
        // Here we render the item list.
        bool    bFadeInNewLegal = false;
        int     iListTop        = 210;
        int     iCurrentLoc     = iListTop + (int)m_ScrollTop;
        int     iScreenHeight   = GameMaster.s_Instance.GetViewHeight();
        int     iCenterX        = GameMaster.s_Instance.GetViewWidth() >> 1;
        LogBook pLogBook        = GameMaster.s_Instance.GetLogBook();
        int     iItem           = 0;

        // We start from the end, get us there.
        for (int i = pLogBook.GetNumEntries() - 1; (i >= 0) && (iCurrentLoc < iScreenHeight) && (iItem < 10); i--) {
            sLogEntry pEntry = pLogBook.GetEntry(i);
            sBaggageItemDefinition pDef = null;
            Color colText = MenuPage.s_White;
            Sprite hView = null;

            switch(pEntry.m_Type) {
            case eLogEntryType.LET_LEGAL:
                if (m_Tab == eItemID.IID_TAB_LEGAL) {
                    pDef    = BaggageItem.GetOkItemDef(pEntry.m_ItemId);
                    hView   = pDef.m_ahBoxes[0];
                    colText = m_HalfGreen;
                }
                if (pEntry.m_bIsNew == true) {
                    bFadeInNewLegal = true;
                }
                break;
            case eLogEntryType.LET_ILLEGAL:
                if (m_Tab == eItemID.IID_TAB_ILLEGAL) {
                    pDef    = BaggageItem.GetIllegalItemDef(pEntry.m_ItemId);
                    hView   = pDef.m_ahBoxes[0];
                    colText = m_HalfRed;
                }
                break;
            default:
                break;
            }

            if (pDef != null) {
                // A row takes the item height plus 112 (8 + 64 + 40 when drawn, 16 + 32 + 64 when
                // skipped), so both paths advance equally. Example: scroll -300 and height 100 put
                // the row at -90; its bottom is -90 + 212 = 122, which is not below 210, so the
                // row is skipped and the next starts at 122.
                if (iCurrentLoc + (int)hView.rect.height + 16 + 32 + 64 > iListTop)  {
                    // We're visible.
                    RenderEntry pItem = m_aItems[iItem];
                    // Starting from the plate's current position keeps its z; only x and y are
                    // replaced.
                    Vector3     vPos  = pItem.m_Plate.transform.localPosition;

                    vPos.x = iCenterX;
                    vPos.y = iCurrentLoc;
                    pItem.m_Plate.transform.localPosition = vPos;

                    // Up to four sprite layers are drawn, each tinted with the scanner's colour
                    // for its material. All are centred at half the height of the first box, and
                    // layers past m_nLayers are disabled.
                    for (int l = 0; l < 4; l++) {
                        if (l < pDef.m_nLayers) {
                            pItem.m_ItemLayers[l].GetComponent<SpriteRenderer>().color  = GameMaster.s_Instance.GetScanner().GetMaterialColor(pDef.m_aMaterials[l]);
                            pItem.m_ItemLayers[l].GetComponent<SpriteRenderer>().sprite = pDef.m_ahBoxes[l];
                            vPos.x = 0.0f;
                            vPos.y = (int)hView.rect.height * 0.5f;
                            pItem.m_ItemLayers[l].transform.localPosition = vPos;
                            pItem.m_ItemLayers[l].GetComponent<SpriteRenderer>().enabled = true;
                        } else {
                            pItem.m_ItemLayers[l].GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }
                    pItem.m_NewBadge.GetComponent<SpriteRenderer>().enabled = pEntry.m_bIsNew;
                    // The item area is the first box height plus an 8-pixel gap; 64 more are left
                    // for the name and 40 after the divider.
                    iCurrentLoc += (int)hView.rect.height + 8;
                    if (pDef.m_pszName != null) {
                        vPos.x = 0.0f;
                        vPos.y = (int)hView.rect.height + 8;
                        pItem.m_Description.GetComponent<Text>().text  = pDef.m_pszName;
                        pItem.m_Description.GetComponent<Text>().color = colText;
                        pItem.m_Description.GetComponent<Text>().enabled = true;
                        pItem.m_Description.transform.localPosition = vPos;
                    } else {
                        pItem.m_Description.GetComponent<Text>().enabled = false;
                    }
                    iCurrentLoc += 64;
                    vPos.x = 0.0f;
                    vPos.y = (int)hView.rect.height + 8 + 64;
                    pItem.m_Divider.transform.localPosition = vPos;
                    iCurrentLoc += 40;
                    pItem.m_Plate.SetActive(true);
                    iItem++;
                } else {
                    iCurrentLoc += (int)hView.rect.height + 16 + 32 + 64;
                }
            }
        }
        // Hides the rows not used this frame, so entries that scrolled out do not linger.
        for (; iItem < 10; iItem++) {
            m_aItems[iItem].m_Plate.SetActive(false);
        }
        // The legal badge shows if any new legal entry was reached above, on either tab. The
        // illegal badge depends only on IngameMenu.
        m_NewLegal.SetActive(bFadeInNewLegal);
        m_NewIllegal.SetActive(IngameMenu.s_Instance.GetNewIllegalItem());
    }

    /// <summary>
    /// Adds the items of the current level to the log book. If AddEntry returns true for any item,
    /// it pauses the game and opens this page as the overlay.
    /// </summary>
    public void ShowNewItems() {
        GameMaster   pMaster = GameMaster.s_Instance;
        sGameDay     pDay    = pMaster.GetCurrentSimGameDay();
        bool         bFound  = false;

        if(pMaster.isAssessmentLevel()==true)
        {
            for (int j = 0; j < Baggage.GetAssessmentLevelIllegalItems(); j++) {
                // Illegal slots may hold -1 (no item) and are skipped. Legal slots are not checked.
                if (Baggage.GetAssessmentLevelIllegalItemId(j) != -1) {
                    sBaggageItemDefinition pDef = BaggageItem.GetIllegalItemDef(Baggage.GetAssessmentLevelIllegalItemId(j));
                    if (pMaster.GetLogBook().AddEntry(pDef.m_Id, eLogEntryType.LET_ILLEGAL, pDef.m_ahBoxes[0]) == true) {
                        bFound = true;
                    }
                }
            }
            for (int j = 0; j < Baggage.GetAssessmentLevelLegalItems(); j++) {
                sBaggageItemDefinition pDef = BaggageItem.GetOkItemDef(Baggage.GetAssessmentLevelLegalItemId(j));
                if (pMaster.GetLogBook().AddEntry(pDef.m_Id, eLogEntryType.LET_LEGAL, pDef.m_ahBoxes[0]) == true) {
                    bFound = true;
                }
            }
        }
        else
        {
            // Three groups are visited; for each, the current day's maximum counts decide how many
            // illegal and legal ids are taken from Baggage.
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < pDay.m_aMaxIllegalItems[i]; j++) {
                    sBaggageItemDefinition pDef = BaggageItem.GetIllegalItemDef(Baggage.GetIllegalItemId(i, j));
                    if (pMaster.GetLogBook().AddEntry(pDef.m_Id, eLogEntryType.LET_ILLEGAL, pDef.m_ahBoxes[0]) == true) {
                        bFound = true;
                    }
                }
                for (int j = 0; j < pDay.m_aMaxLegalItems[i]; j++) {
                    sBaggageItemDefinition pDef = BaggageItem.GetOkItemDef(Baggage.GetLegalItemId(i, j));
                    if (pMaster.GetLogBook().AddEntry(pDef.m_Id, eLogEntryType.LET_LEGAL, pDef.m_ahBoxes[0]) == true) {
                        bFound = true;
                    }
                }
            }
        }
        if (bFound == true) {
            pMaster.Pause(true);
            m_Manager.SetOverlayPage(SimLogBookMenu.s_Instance);
            m_bPauseOnExit = false;
        }
    }

    /// <summary>
    /// Seeds the log book with the items of sim day (0, 0), using the same three-group walk as
    /// ShowNewItems. It ignores AddEntry's result and does not open the page.
    /// </summary>
    public void AddDefaultItems() {
        GameMaster  pMaster = GameMaster.s_Instance;
        sGameDay    pDay   = pMaster.GetSimGameDay(0, 0);

        for (int i = 0; i < 3; i++) {
            for (int j = 0; j < pDay.m_aMaxIllegalItems[i]; j++) {
                sBaggageItemDefinition pDef = BaggageItem.GetIllegalItemDef(Baggage.GetIllegalItemId(i, j));
                pMaster.GetLogBook().AddEntry(pDef.m_Id, eLogEntryType.LET_ILLEGAL, pDef.m_ahBoxes[0]);
            }
            for (int j = 0; j < pDay.m_aMaxLegalItems[i]; j++) {
                sBaggageItemDefinition pDef = BaggageItem.GetOkItemDef(Baggage.GetLegalItemId(i, j));
                pMaster.GetLogBook().AddEntry(pDef.m_Id, eLogEntryType.LET_LEGAL, pDef.m_ahBoxes[0]);
            }
        }
    }

    /// <summary>
    /// A non-zero fade sets the fade plate's alpha and shows it; exactly zero hides it instead.
    /// </summary>
    public override void SetFade(float fFade) {
        if (fFade != 0.0f) {
            Color c = m_FadePlate.GetComponent<SpriteRenderer>().color;
            c.a = fFade;
            m_FadePlate.GetComponent<SpriteRenderer>().color = c;
            m_FadePlate.SetActive(true);
        } else {
            m_FadePlate.SetActive(false);
        }
    }

    /// <summary>
    /// Both wipes place the plate fTime view heights down. Example: view 1024 and fTime 0.5 give y
    /// 512, and 0 gives the resting position.
    /// </summary>
    public override void SetWipeIn(float fTime) {
        Vector3 vPos = m_Plate.transform.localPosition;
        vPos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = vPos;
    }
    public override void SetWipeOut(float fTime) {
        Vector3 vPos = m_Plate.transform.localPosition;
        vPos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = vPos;
    }
}
