/*
 * Shows the log book as an overlay page with three tabs (legal, illegal, rare) and lists the log
 * book's entries for the chosen tab, newest first, in a list that can be dragged and keeps
 * scrolling with inertia. OnInit builds the sprite and canvas hierarchy once, including a pool of
 * ten reusable rows, each with a sell button that is registered and then detached. OnPageEnter and
 * the tab handlers in OnTouchEnd reset the scroll state and work out the scroll limit. OnTouch
 * moves the list while a finger drags, OnTick turns drag samples into a speed or applies decaying
 * inertia, and Render then lays out the rows again on every tick. Selling a found rare item goes
 * from its row's sell button to the log book and the wallet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LogBookMenu : MenuPage
{
    /// <summary>
    /// Button IDs passed to OnTouchEnd. IID_SELL (4) is the base of ten sell-button IDs, 4 to 13,
    /// one per pooled row, so any value added after it would collide with those IDs.
    /// </summary>
    enum eItemID
    {
        IID_CLOSE,
        IID_TAB_LEGAL,
        IID_TAB_ILLEGAL,
        IID_TAB_RARE,
        IID_SELL,
    };

    public LogBookMenu()
    {		
    }

    /// <summary>
    /// Sell-button sprites indexed by career level 0 to 4. Levels 0 and 1 share a sprite, matching
    /// the payout rule in OnTouchEnd where level 0 pays as level 1.
    /// </summary>
    Sprite[] m_ahSellButtons = new Sprite[5];

	public static LogBookMenu s_Instance = null;

	/// <summary>
	/// Returns the shared instance and creates it on the first call.
	/// </summary>
	public static LogBookMenu GetInstance()												
	{																		
		if(s_Instance == null)
			s_Instance = new LogBookMenu();										
		
		return s_Instance;														
	}																		

    public override void OnPageEnter(MenuPage pParent)
    {
        // hide wallet
        GameMaster.s_Instance.GetWallet().Hide();

        // Remembered so that OnExit can pass it to Pause; it is true only when the page was
        // entered from a parent page.
        m_bPauseOnExit = pParent != null;

        m_bDrag = false;
        m_StartDragY = 0;
		m_LastTickDragY = 0;
		m_nSamples = 0;
		m_iSampleIndex = 0;

        // The scroll limit is the view height minus the content height minus 248, clamped so it is
        // never positive. For example, a view of 1136 with an illegal height of 1500 gives -612,
        // so m_ScrollTop ranges from -612 to 0. Content that fits gives 0, which means no
        // scrolling.
        m_MaxScroll = GameMaster.s_Instance.GetViewHeight() - GameMaster.s_Instance.GetLogBook().GetIllegalHeight() - 248;
        if(m_MaxScroll > 0)
            m_MaxScroll = 0;

        m_ScrollTop = 0;
        m_nSamples = 0;
		m_ScrollSpeed = 0;

        // The page always opens on the illegal tab, whichever tab was open last.
        m_pTabLegal.SetSelected(false);
        m_pTabIllegal.SetSelected(true);
        m_pTabRare.SetSelected(false);
        
        m_Tab = eItemID.IID_TAB_ILLEGAL;

        // Sell buttons take the sprite for the current career level; a level outside 0 to 4 would
        // index past m_ahSellButtons.
        for(int i = 0; i < 10; i++)
            m_aItems[i].m_SellButton.SetImage(m_ahSellButtons[GameMaster.s_Instance.GetCareerLevel()]);

        base.OnPageEnter(pParent);

        // Lays out the rows at once so the first frame shows the illegal list at the top.
        Render();
    }

    public override void OnExit(int userData)
    {
        // Clears the new-item marks before resuming, so the badges shown during this visit are
        // gone the next time the page opens.
        GameMaster.s_Instance.GetLogBook().ClearNewItemMarks();
        GameMaster.s_Instance.Pause(m_bPauseOnExit);
    }

    /// <summary>
    /// Builds every visual object once. The page's layout treats y as growing down the screen (rows
    /// stop at the view height), which is why sprites set flipY and the title uses a y scale of -1
    /// to appear upright.
    /// </summary>
    public override bool OnInit()
    {
        int halfWidth = GameMaster.s_Instance.GetViewWidth() >> 1;
        int halfHeight = GameMaster.s_Instance.GetViewHeight() >> 1;
                
        m_hDivider          = Resources.Load("Sprites/menu/menu_divider", typeof(Sprite)) as Sprite;
        m_hNewBadge         = Resources.Load("Sprites/menu/menu_newbadge", typeof(Sprite)) as Sprite;
        m_hRareUnSeen       = Resources.Load("Sprites/menu/menu_missingitem", typeof(Sprite)) as Sprite;
        m_hSold             = Resources.Load("Sprites/menu/menu_soldmarker", typeof(Sprite)) as Sprite;

        m_ahSellButtons[0] = Resources.Load("Sprites/menu/menu_sellbutton", typeof(Sprite)) as Sprite;
        m_ahSellButtons[1] = Resources.Load("Sprites/menu/menu_sellbutton", typeof(Sprite)) as Sprite;
        m_ahSellButtons[2] = Resources.Load("Sprites/menu/menu_sellbutton2", typeof(Sprite)) as Sprite;
        m_ahSellButtons[3] = Resources.Load("Sprites/menu/menu_sellbutton3", typeof(Sprite)) as Sprite;
        m_ahSellButtons[4] = Resources.Load("Sprites/menu/menu_sellbutton4", typeof(Sprite)) as Sprite;

        Vector3 vPos = new Vector3();
		
		// The fade plate is the 1x1 white box sprite, centred on the view and scaled to its full
		// size, tinted half-transparent black. SetFade later replaces only its alpha.
		m_FadePlate = new GameObject("FadePlate");
		m_FadePlate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		vPos.x = halfWidth;
		vPos.y = halfHeight;
		m_FadePlate.transform.localPosition = vPos;
		
		vPos.x = GameMaster.s_Instance.GetViewWidth();
		vPos.y = GameMaster.s_Instance.GetViewHeight();
		m_FadePlate.transform.localScale = vPos;
		
		m_FadePlate.AddComponent<SpriteRenderer>();
		m_FadePlate.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.WHITE_1X1];
		m_FadePlate.GetComponent<SpriteRenderer>().flipY = true;
		// Order 1899 keeps the fade plate below the backdrop tiles at 1900 and every other log
		// book sprite.
		m_FadePlate.GetComponent<SpriteRenderer>().sortingOrder = 1899;		
		m_FadePlate.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.5f);
				
        // Root of the page's visuals. A canvas with overrideSorting at 1990 holds the header,
        // backdrop, tabs and rows, and SetWipeIn and SetWipeOut slide it as one.
        m_Plate = new GameObject("LogBook");
        m_Plate.AddComponent<Canvas>();
        m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
        m_Plate.transform.localPosition = s_vZero;
        m_Plate.transform.localScale = s_vOne;
        m_Plate.GetComponent<Canvas>().overrideSorting = true;
        m_Plate.GetComponent<Canvas>().sortingOrder = 1990;

        m_Header = new GameObject("Header");
        m_Header.AddComponent<SpriteRenderer>();
        m_Header.GetComponent<SpriteRenderer>().flipY = true;
        m_Header.GetComponent <SpriteRenderer>().sortingOrder = 1920;
        m_Header.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_header", typeof(Sprite)) as Sprite;
        m_Header.transform.SetParent(m_Plate.transform, false);        
        vPos = m_Header.transform.localPosition;
        vPos.x = halfWidth;
        // Placing the header at half its sprite height puts its top edge at y 0.
        vPos.y = m_Header.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_Header.transform.localPosition = vPos;

        
        // Create title
        m_Title = new GameObject("Title");
        m_Title.AddComponent<Text>();
        m_Title.GetComponent<Text>().font = GameMaster.s_Instance.m_BigFont;
        m_Title.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
        m_Title.GetComponent<Text>().fontSize = 40;
        m_Title.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
        // A pivot y of 1 makes the title text hang from y 26, with its top edge there.
        vPos = m_Title.GetComponent<Text>().rectTransform.pivot;
        vPos.y = 1;
        m_Title.GetComponent<Text>().rectTransform.pivot = vPos;
        m_Title.transform.SetParent(m_Plate.transform, false);

        vPos = m_Title.transform.localPosition;
        vPos.x = halfWidth;
        vPos.y = 26;
        m_Title.transform.localPosition = vPos;

        vPos.x = 1;
        vPos.y = -1;
        vPos.z = 1;
        m_Title.transform.localScale = vPos;

        m_Title.GetComponent<Text>().text = "LOG BOOK";
                
        // Create bg
        vPos.x = halfWidth;
        // Backdrop tiles start at the header's bottom edge.
        vPos.y = m_Header.GetComponent<SpriteRenderer>().sprite.rect.height * 1.0f;
        Sprite hBg = Resources.Load("Sprites/menu/menu_logbookbackdrop", typeof(Sprite)) as Sprite;
        
        // Stacks backdrop tiles down the screen until the view height is reached. For example,
        // with a header of 100, a tile of 400 and a view of 1136, tiles go at 100, 500 and 900,
        // and the loop ends at 1300.
        while(vPos.y < GameMaster.s_Instance.GetViewHeight())
        {
            GameObject bg = new GameObject("Bg");
            bg.AddComponent<SpriteRenderer>();
            bg.GetComponent<SpriteRenderer>().sprite = hBg;
            bg.GetComponent<SpriteRenderer>().flipY = true;
		    bg.GetComponent <SpriteRenderer>().sortingOrder = 1900;
		    bg.transform.SetParent(m_Plate.transform, false);
            bg.transform.localPosition = vPos;

            vPos.y += hBg.rect.height;
        }
        
        m_TabBar = new GameObject("TabBar");
        m_TabBar.AddComponent<SpriteRenderer>();
        m_TabBar.GetComponent<SpriteRenderer>().flipY = true;
        m_TabBar.GetComponent <SpriteRenderer>().sortingOrder = 1940;
        m_TabBar.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_logbook_tabs", typeof(Sprite)) as Sprite;
        m_TabBar.transform.SetParent(m_Plate.transform, false);        
        vPos = m_TabBar.transform.localPosition;
        vPos.x = halfWidth;
        vPos.y = 134;
        m_TabBar.transform.localPosition = vPos;

        m_FadeBarTop = new GameObject("FadeBarTop");
        m_FadeBarTop.AddComponent<SpriteRenderer>();
        m_FadeBarTop.GetComponent<SpriteRenderer>().flipY = true;
        m_FadeBarTop.GetComponent <SpriteRenderer>().sortingOrder = 1940;
        m_FadeBarTop.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/menu/menu_logbook_fade", typeof(Sprite)) as Sprite;
        m_FadeBarTop.transform.SetParent(m_Plate.transform, false);        
        vPos = m_FadeBarTop.transform.localPosition;
        vPos.x = halfWidth;
        // The top edge of the fade bar sits at y 172, the same line below which OnTouch starts a
        // drag.
        vPos.y = 172 + m_FadeBarTop.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_FadeBarTop.transform.localPosition = vPos;

        m_NewLegal = new GameObject("NewLegal");
        m_NewLegal.AddComponent<SpriteRenderer>();
        m_NewLegal.GetComponent<SpriteRenderer>().flipY = true;
        m_NewLegal.GetComponent <SpriteRenderer>().sortingOrder = 1960;
        m_NewLegal.GetComponent<SpriteRenderer>().sprite = m_hNewBadge;
        m_NewLegal.transform.SetParent(m_Plate.transform, false);        
        vPos = m_NewLegal.transform.localPosition;
        // Each new badge sits 110 left of and 65 above its tab's centre (tabs at halfWidth-181,
        // halfWidth and halfWidth+184 with y 135), shifted by half the badge size. The three
        // badges differ only in x.
        vPos.x = halfWidth - 181 - 110 + m_hNewBadge.rect.width * 0.5f;
        vPos.y = 135 - 65 + m_hNewBadge.rect.height * 0.5f;
        m_NewLegal.transform.localPosition = vPos;

        m_NewIllegal = new GameObject("NewIllegal");
        m_NewIllegal.AddComponent<SpriteRenderer>();
        m_NewIllegal.GetComponent<SpriteRenderer>().flipY = true;
        m_NewIllegal.GetComponent <SpriteRenderer>().sortingOrder = 1960;
        m_NewIllegal.GetComponent<SpriteRenderer>().sprite = m_hNewBadge;
        m_NewIllegal.GetComponent<SpriteRenderer>().enabled = true;
        m_NewIllegal.transform.SetParent(m_Plate.transform, false);        
        vPos = m_NewIllegal.transform.localPosition;
        vPos.x = halfWidth - 110 + m_hNewBadge.rect.width * 0.5f;
        vPos.y = 135 - 65 + m_hNewBadge.rect.height * 0.5f;
        m_NewIllegal.transform.localPosition = vPos;

        m_NewRare = new GameObject("NewRare");
        m_NewRare.AddComponent<SpriteRenderer>();
        m_NewRare.GetComponent<SpriteRenderer>().flipY = true;
        m_NewRare.GetComponent <SpriteRenderer>().sortingOrder = 1960;
        m_NewRare.GetComponent<SpriteRenderer>().sprite = m_hNewBadge;
        m_NewRare.GetComponent<SpriteRenderer>().enabled = true;
        m_NewRare.transform.SetParent(m_Plate.transform, false);        
        vPos = m_NewRare.transform.localPosition;
        vPos.x = halfWidth + 184 - 110 + m_hNewBadge.rect.width * 0.5f;
        vPos.y = 135 - 65 + m_hNewBadge.rect.height * 0.5f;
        m_NewRare.transform.localPosition = vPos;



        int iCenterY = 91 - 43;

        // The close button sits at halfWidth+272 with y 48.
        MenuItemBaseData clsTouchDataClose      = new MenuItemBaseData((int)eItemID.IID_CLOSE,              "menu/menu_closebutton",    m_White, false, halfWidth + 272, iCenterY, 0,   0,  163, 1950);
      
        // SORT ORDER IS WACKED - BUT WORKS...
        MenuItemBaseData clsTouchDataLegal      = new MenuItemBaseData((int)eItemID.IID_TAB_LEGAL,          (string)null,               m_White, false, halfWidth - 181, 135 - 11, 182, 56, 164, 1950);
        MenuItemBaseData clsTouchDataIllegal    = new MenuItemBaseData((int)eItemID.IID_TAB_ILLEGAL,        (string)null,               m_White, false, halfWidth,       135 - 11, 182, 56, 165, 1950);
        MenuItemBaseData clsTouchDataRare       = new MenuItemBaseData((int)eItemID.IID_TAB_RARE,           (string)null,               m_White, false, halfWidth + 184, 135 - 11, 182, 56, 166, 1950);

		AddMenuItem(new MenuButtonItem(), clsTouchDataClose);
		// The tab buttons have no image of their own; their selected graphic shows which tab is
		// active.
		m_pTabLegal = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), clsTouchDataLegal);
        m_pTabLegal.SetSelectedGfx(Resources.Load("Sprites/menu/menu_logbook_tab_legal", typeof(Sprite)) as Sprite);
		m_pTabLegal.SetSelected(false);
		m_pTabIllegal = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), clsTouchDataIllegal);
        m_pTabIllegal.SetSelectedGfx(Resources.Load("Sprites/menu/menu_logbook_tab_illegal", typeof(Sprite)) as Sprite);
		m_pTabIllegal.SetSelected(true);
		m_pTabRare = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), clsTouchDataRare);
        m_pTabRare.SetSelectedGfx(Resources.Load("Sprites/menu/menu_logbook_tab_rare", typeof(Sprite)) as Sprite);
		m_pTabRare.SetSelected(false);

        // Ten pooled rows share one plate parent. Render never shows more than these ten at once.
        for(int i = 0; i < 10; i++)
        {
            m_aItems[i] = new RenderEntry(m_Plate, m_hNewBadge, m_hDivider, GameMaster.s_Instance.m_SmallFont, m_hSold, 1900);

            // Row i's sell button gets ID IID_SELL + i, which OnTouchEnd maps back to the row. Its
            // y of 0 is replaced by Render.
            MenuItemBaseData pTouchData = new MenuItemBaseData((int)eItemID.IID_SELL + i, "menu/menu_sellbutton", m_White, false, halfWidth + 175, 0, 0, 0, 167, 1908);
            m_aItems[i].m_SellButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pTouchData);

            // AddMenuItem registers the button and RemoveItem detaches it right away. It stays out
            // of the page until Render inserts it again for a found rare entry.
            RemoveItem(m_aItems[i].m_SellButton);
        }
        
        

        m_Plate.SetActive(false);
        m_FadePlate.SetActive(false);

        return true;
    }

    public override void OnTouchEnd(int buttonID)
    {
        switch(buttonID)
        {
            case (int)eItemID.IID_CLOSE:
                // The wallet is wiped out on close and on the legal and illegal tabs, and wiped in
                // only on the rare tab, where selling adds money.
                GameMaster.s_Instance.GetWallet().WipeOut();
                m_Manager.ClearOverlayPage(0);
                IngameMenu.s_Instance.NewItems(false, false);
                break;

            // Legal and illegal tabs reset the scroll on every tap, even if they are already
            // selected.
            case (int)eItemID.IID_TAB_LEGAL:
                GameMaster.s_Instance.GetWallet().WipeOut();

                m_pTabLegal.SetSelected(true);
                m_pTabIllegal.SetSelected(false);
                m_pTabRare.SetSelected(false);
                
                m_Tab = eItemID.IID_TAB_LEGAL;
                m_ScrollTop = 0;
                m_nSamples = 0;
		        m_ScrollSpeed = 0;
                
                m_MaxScroll = GameMaster.s_Instance.GetViewHeight() - GameMaster.s_Instance.GetLogBook().GetLegalHeight() - 248;
                if(m_MaxScroll > 0)
                    m_MaxScroll = 0;

                Render();
                break;

            case (int)eItemID.IID_TAB_ILLEGAL:
                GameMaster.s_Instance.GetWallet().WipeOut();

                m_pTabLegal.SetSelected(false);
                m_pTabIllegal.SetSelected(true);
                m_pTabRare.SetSelected(false);
                
                m_Tab = eItemID.IID_TAB_ILLEGAL;
                m_ScrollTop = 0;
                m_nSamples = 0;
		        m_ScrollSpeed = 0;
                
                m_MaxScroll = GameMaster.s_Instance.GetViewHeight() - GameMaster.s_Instance.GetLogBook().GetIllegalHeight() - 248;
                if(m_MaxScroll > 0)
                    m_MaxScroll = 0;

                Render();
                break;

            case (int)eItemID.IID_TAB_RARE:
                // Tapping the rare tab again while it is selected does nothing, so the wallet is
                // not wiped in twice and the scroll position is kept.
                if(m_Tab != eItemID.IID_TAB_RARE)
                {
                    GameMaster.s_Instance.GetWallet().WipeIn();

                    m_pTabLegal.SetSelected(false);
                    m_pTabIllegal.SetSelected(false);
                    m_pTabRare.SetSelected(true);
                
                    m_Tab = eItemID.IID_TAB_RARE;
                    m_ScrollTop = 0;
                    m_nSamples = 0;
		            m_ScrollSpeed = 0;
                    
                    // The rare tab subtracts a further 600 from the limit. For example, a view of
                    // 1136 with a rare height of 400 gives 1136 - 400 - 248 - 600 = -112.
                    m_MaxScroll = GameMaster.s_Instance.GetViewHeight() - GameMaster.s_Instance.GetLogBook().GetRareHeight() - 248 - 600;
                    if(m_MaxScroll > 0)
                        m_MaxScroll = 0;

                    Render();
                }
                break;

            default:
                if(buttonID >= (int)eItemID.IID_SELL && buttonID < (int)eItemID.IID_SELL + 10)
                {
                    // Maps the button ID back to its row; for example, button ID 7 is row 3.
                    int i = buttonID - (int)eItemID.IID_SELL;
                    // The button is detached before the sale. Render puts it back only while that
                    // row's entry still has RIS_FOUND status.
                    RemoveItem(m_aItems[i].m_SellButton);
                    GameMaster.s_Instance.GetLogBook().RareItemSold(m_aItems[i].m_ItemId);
                    // Bills spawn from the sell button's rectangle, which is still read after the
                    // button is detached.
                    GameMaster.s_Instance.GetWallet().SetBillSpawnPos(m_aItems[i].m_SellButton.GetRect().GetPos());
                    // The shift binds more loosely than the minus, so the payout is 5000 << (level
                    // - 1). Level 1 pays 5000, level 2 pays 10000, and level 4 pays 40000. Level 0
                    // pays as level 1, whose sell button it shows.
                    GameMaster.s_Instance.GetWallet().AddBucks((5000 << Mathf.Max(GameMaster.s_Instance.GetCareerLevel() - 1, 0)), 0.5f);
                }
                break;
        }
    }

    public override void OnTouch(float fTimeStep, List<TouchEvent> rTouch)
    {
        // The base call decides m_bItemHit first, so a touch that hits a button never starts a
        // scroll drag.
        base.OnTouch(fTimeStep, rTouch);

        if(!m_bItemHit)
        {
			for(int i = 0; i < rTouch.Count; i++)
			{
				TouchEvent clsTouch = rTouch[i];
                
                // Detect touch and start of drag in the Entry area
                if(clsTouch.m_event == eTouchEvent.TE_BEGIN && clsTouch.m_pos.y >= 172)
                {
                    // Only touches at y 172 or below, the list area beneath the tab bar, start a
                    // drag. A new drag also drops any inertia and old speed samples.
                    m_StartDragY = (int)clsTouch.m_pos.y;
			        m_LastTickDragY = m_StartDragY;
                    m_bDrag = true;
			        m_nSamples = 0;
			        m_iSampleIndex = 0;
			        m_ScrollSpeed = 0;
                }
                
                // Drag - always update to current settings
                if(m_bDrag)
                {
                    // sample speed on move or end
                    if(clsTouch.m_event == eTouchEvent.TE_MOVE || clsTouch.m_event == eTouchEvent.TE_END)
                    {
                        // The move is measured from the previous touch position, because
                        // m_StartDragY is overwritten with each new y. For example, moving from
                        // 400 to 430 adds 30 to m_ScrollTop, and the result is then clamped to the
                        // range m_MaxScroll to 0.
                        int Diff = (int)clsTouch.m_pos.y - m_StartDragY;
                        m_StartDragY = (int)clsTouch.m_pos.y;
                        m_ScrollTop += Diff;

                        // Clip scroll
                        if(m_ScrollTop > 0)
                            m_ScrollTop = 0;
                        if(m_ScrollTop < m_MaxScroll)
                            m_ScrollTop = m_MaxScroll;
                    }
                }

                // Stop any drag going
                if(clsTouch.m_event == eTouchEvent.TE_CANCEL || clsTouch.m_event == eTouchEvent.TE_END)
                    m_bDrag = false;
            }
        }
    }

    public override void OnTick(float fTimeStep)
    {
        // With no drag, the list coasts at m_ScrollSpeed in pixels per second and is clamped to
        // the scroll range.
        if(!m_bDrag)
        {
            // Inertia movement
            m_ScrollTop += m_ScrollSpeed * fTimeStep;

            // Clip scroll
            if(m_ScrollTop > 0)
                m_ScrollTop = 0;
            if(m_ScrollTop < m_MaxScroll)
                m_ScrollTop = m_MaxScroll;

            // Speed decays by 5% per tick; for example, 600 becomes 570 and then 541.5.
            m_ScrollSpeed *= 0.95f;
        }
        else
        {
            // calculate speed while dragging
            m_aScrollSpeedAcc[m_iSampleIndex] = (m_StartDragY - m_LastTickDragY) / fTimeStep;
            m_iSampleIndex = (m_iSampleIndex + 1) & 7;
            // m_nSamples is at least 1 by the time of the division. The speed is the average of
            // the filled slots; for example, samples of 300, 600 and 900 give 600. That speed
            // carries into inertia when the drag ends.
            if(m_nSamples < 8)
                m_nSamples++;
            m_ScrollSpeed = 0;
            for(int i = 0; i < m_nSamples; i++)
                m_ScrollSpeed += m_aScrollSpeedAcc[i];
            m_ScrollSpeed /= m_nSamples;

			// Marks this tick's position as the start of the next sample.
			m_LastTickDragY = m_StartDragY;
        }

        base.OnTick(fTimeStep);
        
        // Render runs on every tick, so scrolling, selling and tab changes all show up without any
        // other trigger.
        Render();
    }

    /// <summary>
    /// Walks the log book from the last entry back to the first, placing the rows that match the
    /// tab from y 210 plus the scroll offset. It stops when y reaches the view height or all ten
    /// rows are used, then hides the unused rows.
    /// </summary>
    void Render()
    {
		bool bNewLegalEntry = false;
        int yStart = 135 + 45 + 30;
        int yEnd = yStart + (int)m_ScrollTop;
        
        int ScreenHeight = GameMaster.s_Instance.GetViewHeight();
        int ScreenCenter = GameMaster.s_Instance.GetViewWidth() >> 1;
        LogBook clsLogBook = GameMaster.s_Instance.GetLogBook();
        
        int j = 0;
        // Every shown entry takes its box height plus 112 pixels (8 + 64 + 40), the same as the
        // height + 16 + 32 + 64 that is skipped for culled entries, so culling leaves the
        // positions unchanged.
        for(int i = clsLogBook.GetNumEntries() - 1; i >= 0; i--)
        {
            if(yEnd >= ScreenHeight || j >= 10)
                break;

            sLogEntry clsEntry = clsLogBook.GetEntry(i);
            sBaggageItemDefinition pItemDef = null;
            Color pDescriptionColor = m_White;
            Sprite hBox = null;
            bool bSoldMarker = false;

            switch(clsEntry.m_Type)
            {
                case eLogEntryType.LET_LEGAL:

                    if(m_Tab == eItemID.IID_TAB_LEGAL)
                    {
                        pItemDef = BaggageItem.GetOkItemDef(clsEntry.m_ItemId);
                        hBox = pItemDef.m_ahBoxes[0];
                        pDescriptionColor = m_HalfGreen;
                    }

                    // Legal entries set the legal new badge whatever tab is open, but only entries
                    // reached before the loop stops are checked.
                    if(clsEntry.m_bIsNew)
                        bNewLegalEntry = true;
                    break;

                case eLogEntryType.LET_ILLEGAL:

                    if(m_Tab == eItemID.IID_TAB_ILLEGAL)
                    {
                        pItemDef = BaggageItem.GetIllegalItemDef(clsEntry.m_ItemId);
                        hBox = pItemDef.m_ahBoxes[0];
                        pDescriptionColor = m_HalfRed;
                    }
                    break;

                case eLogEntryType.LET_RARE:

                    if(m_Tab == eItemID.IID_TAB_RARE)
                    {
                        pItemDef = BaggageItem.GetRareItemDef(clsEntry.m_ItemId);
                        // Found or sold rare items show their own box. Any other status shows the
                        // missing-item sprite, whose height then sets the row size.
                        hBox = clsEntry.m_Status == eRareItemStatus.RIS_FOUND || clsEntry.m_Status == eRareItemStatus.RIS_SOLD ? pItemDef.m_ahBoxes[0] : m_hRareUnSeen;
                        pDescriptionColor = m_HalfBlue;
                    }
                    break;
            }

            // Entries that belong to another tab leave pItemDef null and take no vertical space.
            if(pItemDef != null)
            {
                // Culling
                if(yEnd + (int)hBox.rect.height + 16 + 32 + 64 > yStart)
                {
                    Vector3 pos = m_aItems[j].m_Plate.transform.localPosition;
                    pos.x = ScreenCenter;
					pos.y = yEnd;
                    // A reused row may still hold a sell button from the last frame, so it is
                    // detached here and inserted again only for a found rare entry.
                    RemoveItem(m_aItems[j].m_SellButton);
                    m_aItems[j].m_Plate.transform.localPosition = pos;

                    // Draw box
                    for(int k = 0; k < 4; k++)
                    {
                        // Up to four layers are drawn, and layers beyond the item's m_nLayers are
                        // disabled.
                        if(k < pItemDef.m_nLayers)
                        {
                            // Rare items not yet found draw each layer as a black silhouette of
                            // the missing-item sprite.
                            if(m_Tab == eItemID.IID_TAB_RARE && clsEntry.m_Status != eRareItemStatus.RIS_FOUND && clsEntry.m_Status != eRareItemStatus.RIS_SOLD)
                            {
                                m_aItems[j].m_ItemLayers[k].GetComponent<SpriteRenderer>().color = m_Black;
                                m_aItems[j].m_ItemLayers[k].GetComponent<SpriteRenderer>().sprite = m_hRareUnSeen;
                                pos.x = 0;
                                pos.y = (int)hBox.rect.height * 0.5f;
                                m_aItems[j].m_ItemLayers[k].transform.localPosition = pos;
                            }
                            else
                            {
                                // Each layer is tinted by the colour the scanner gives for that
                                // layer's material.
                                m_aItems[j].m_ItemLayers[k].GetComponent<SpriteRenderer>().color = GameMaster.s_Instance.GetScanner().GetMaterialColor(pItemDef.m_aMaterials[k]);
                                m_aItems[j].m_ItemLayers[k].GetComponent<SpriteRenderer>().sprite = pItemDef.m_ahBoxes[k];
                                pos.x = 0;
                                pos.y = (int)hBox.rect.height * 0.5f;
                                m_aItems[j].m_ItemLayers[k].transform.localPosition = pos;
                            }

                            m_aItems[j].m_ItemLayers[k].GetComponent<SpriteRenderer>().enabled = true;
                        }
                        else
                            m_aItems[j].m_ItemLayers[k].GetComponent<SpriteRenderer>().enabled = false;                        
                    }

                    m_aItems[j].m_NewBadge.GetComponent<SpriteRenderer>().enabled = clsEntry.m_bIsNew;
                
                    if(m_Tab == eItemID.IID_TAB_RARE)
                    {
                        if(clsEntry.m_Status == eRareItemStatus.RIS_FOUND)
                        {
						    m_aItems[j].m_ItemId = clsEntry.m_ItemId;
                            // The sell button keeps its target x and is centred on the box, using
                            // yEnd from before this row's advance.
                            m_aItems[j].m_SellButton.SetPosition((int)m_aItems[j].m_SellButton.GetTargetPos().x, yEnd + (int)(hBox.rect.height * 0.5f));
                            InsertItem(m_aItems[j].m_SellButton, null, true);
                        }
                        else if(clsEntry.m_Status == eRareItemStatus.RIS_SOLD)
                        {
                            m_aItems[j].m_SoldBadge.SetActive(true);
                            bSoldMarker = true;
                        }
                    }
                    // This also clears the sold badge on rows reused from a sold entry.
                    m_aItems[j].m_SoldBadge.SetActive(bSoldMarker);

                    yEnd += (int)hBox.rect.height + 8;

                    // Draw description
                    if(pItemDef.m_pszName != null)
                    {
                        pos.x = 0;
                        // Description and divider positions are relative to the row's plate, while
                        // yEnd tracks page positions.
                        pos.y = (int)hBox.rect.height + 8;
                        m_aItems[j].m_Description.GetComponent<Text>().text = pItemDef.m_pszName;
                        m_aItems[j].m_Description.GetComponent<Text>().color = pDescriptionColor;
                        m_aItems[j].m_Description.GetComponent<Text>().enabled = true;
                        m_aItems[j].m_Description.transform.localPosition = pos;
                    }
                    else
                        m_aItems[j].m_Description.GetComponent<Text>().enabled = false;
					
					// Draw divider
					yEnd += 64;
					pos.x = 0;
					pos.y = (int)hBox.rect.height + 8 + 64;
					m_aItems[j].m_Divider.transform.localPosition = pos;
					yEnd += 40;

                    m_aItems[j++].m_Plate.SetActive(true);
                }
                else
                    yEnd += (int)hBox.rect.height + 16 + 32 + 64;
            }
        }
        
        // Rows left over are hidden and lose their sell buttons, so no hidden row can be sold.
        while(j < 10)
        {
            RemoveItem(m_aItems[j].m_SellButton);
            m_aItems[j++].m_Plate.SetActive(false);
        }
		
		m_NewLegal.SetActive(bNewLegalEntry);
		// The illegal and rare badges come from IngameMenu's flags, not from the entries scanned
		// here.
		m_NewIllegal.SetActive(IngameMenu.s_Instance.GetNewIllegalItem());
		m_NewRare.SetActive(IngameMenu.s_Instance.GetNewRareItem());
    }

    public override void SetFade(float fFade)
    {
        // A fade of 0 hides the plate. Any other value replaces the alpha of 0.5 that was set in
        // OnInit.
        if(fFade != 0)
        {
            Color fadeColor = m_FadePlate.GetComponent<SpriteRenderer>().color;
            fadeColor.a = fFade;
            m_FadePlate.GetComponent<SpriteRenderer>().color = fadeColor;
            m_FadePlate.SetActive(true);
        }
        else
            m_FadePlate.SetActive(false);
    }

    public override void SetWipeIn(float fTime)
    {
        Vector3 v = m_Plate.transform.localPosition;
        // Sets the plate's y to the view height times fTime. A value of 0 leaves the page in place
        // and 1 moves it down by a full view height.
        v.y = GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = v;
    }

    public override void SetWipeOut(float fTime)
    {
        Vector3 v = m_Plate.transform.localPosition;
        // Same movement as SetWipeIn; only the caller's fTime decides which way it goes.
        v.y = GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = v;
    }

    /// <summary>
    /// Which tab Render filters on; it is only ever set to one of the three tab IDs.
    /// </summary>
    eItemID m_Tab;

    bool m_bPauseOnExit;
    
    Sprite m_hNewBadge;
    GameObject m_Header;
    
    Sprite m_hDivider;

    GameObject m_FadeBarTop;
    GameObject m_FadeBarBottom;
    GameObject m_TabBar;
    GameObject m_Title;
    GameObject m_NewIllegal;
    GameObject m_NewLegal;
    GameObject m_NewRare;

	/// <summary>
	/// Scroll offset added to the row positions; the clamps keep it between m_MaxScroll and 0.
	/// </summary>
	float m_ScrollTop;
	float m_ScrollSpeed;
	int m_nSamples;
	int m_iSampleIndex;
	int m_MaxScroll;
	int m_StartDragY;
	int m_LastTickDragY;
	bool m_bDrag;
	/// <summary>
	/// Ring buffer of recent drag speeds in pixels per second, averaged over the first m_nSamples
	/// slots.
	/// </summary>
	float[] m_aScrollSpeedAcc = new float[8];
    
    MenuButtonItem m_pTabLegal;
    MenuButtonItem m_pTabIllegal;
    MenuButtonItem m_pTabRare;
    /// <summary>
    /// Row pool reused by Render. Its index is also the sell button's offset from IID_SELL.
    /// </summary>
    RenderEntry[] m_aItems = new RenderEntry[10];
    Sprite m_hRareUnSeen;
    Sprite m_hSold;
    
    Color m_BlackHalfOpaque = new Color(0.0f, 0.00f, 0.0f, 0.50f);
    Color m_WhiteHalfOpaque = new Color(1.0f, 1.00f, 1.0f, 0.50f);
    Color m_White = new Color(1.0f, 1.00f, 1.0f, 1.00f);
    Color m_Black = new Color(0.0f, 0.00f, 0.0f, 1.00f);
    Color m_HalfGreen = new Color(0.0f, 0.50f, 0.0f, 1.00f);
    Color m_HalfRed = new Color(0.5f, 0.00f, 0.0f, 1.00f);
    Color m_HalfBlue = new Color(0.0f, 0.00f, 0.5f, 1.00f);
}
