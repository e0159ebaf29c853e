/*
 * Runs a timed sorting minigame page. Items drawn from the log book slide in one at a time, and
 * the player flicks each one toward the prohibited zone or the allowed zone until a 20-second
 * clock or 22 judged items end the round. OnInit lays out the scene objects once and builds the
 * footer buttons. OnPageEnter resets the counters, picks the illegal-item odds and picks the first
 * item. OnTouch turns touches into dragging and a release velocity, and OnTick drives the intro,
 * the per-item animation cycle, scoring and the end plate. The two handlers share the item
 * position, the item state and the timers, and OnTick writes m_vItemPos to the item object every
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SimFlashChallenge : MenuPage
{
    /// <summary>
    /// Filled lazily by GetInstance.
    /// </summary>
    public static SimFlashChallenge s_Instance = null;

    // ITEMS
    private MenuButtonItem m_pQuitButton;
    /// <summary>
    /// Button references are kept so their label text and shadow can be set right after AddMenuItem
    /// creates them.
    /// </summary>
    private MenuButtonItem m_pAchievementsButton;

    /// <summary>
    /// Drop-zone sprites. OnTick puts them back at their resting position, scale and tint on every
    /// idle frame, then tints or animates them after each judgement.
    /// </summary>
    private GameObject m_AllowedArea;
    private GameObject m_ProhibitedArea;
    /// <summary>
    /// Intro text holding the instructions and the countdown. It fades in during INIT and is hidden
    /// when play starts.
    /// </summary>
    private GameObject m_Intro;
    /// <summary>
    /// Parent of the item sprite layers; it is moved to m_vItemPos at the end of every OnTick.
    /// </summary>
    private GameObject m_Item;
    /// <summary>
    /// Up to four sprite layers draw the current item. Layers past the item definition's m_nLayers
    /// are disabled.
    /// </summary>
    private SpriteRenderer[] m_aItemLayers = new SpriteRenderer[4];
    /// <summary>
    /// Image whose fillAmount shows the remaining share of m_fGameTime.
    /// </summary>
    private GameObject m_TimeBar;
    /// <summary>
    /// One result icon per item slot. The 22 slots match the item count that ends play in OnTick.
    /// </summary>
    private GameObject[] m_aIcons = new GameObject[22];
    /// <summary>
    /// End plate and its children stay hidden until the END state shows them.
    /// </summary>
    private GameObject m_EndPlate;
    private GameObject m_EndText;
    private GameObject m_Bill;
    private GameObject m_BucksText;

    /// <summary>
    /// Resting tints that the zones get back on every idle frame.
    /// </summary>
    private Color m_AllowedNormal = new Color(0.27058825f, 0.5058824f, 0.28627452f, 1f);
    private Color m_ProhibitedNormal = new Color(0.56078434f, 0.3137255f, 0.28235295f, 1f);
    /// <summary>
    /// Replace a zone's tint during MOVE_OUT after a correct or a wrong drop.
    /// </summary>
    private Color m_FlashRight = new Color(0.13333334f, 0.8627451f, 0.15294118f, 1f);
    private Color m_FlashWrong = new Color(0.99215686f, 0.12156863f, 0.10980392f, 1f);

    /// <summary>
    /// Per-zone feedback, set when an item is judged. A value of 1 tints the zone with m_FlashRight
    /// and pulses its scale, -1 tints it with m_FlashWrong and shakes it sideways, and 0 leaves it
    /// at rest.
    /// </summary>
    private int m_iFlashAllowed;
    private int m_iFlashProhibited;

    // ENUMERATIONS
    enum eItemID
    {
        /// <summary>
        /// Button identifiers. Each value is passed to MenuItemBaseData as an id and compared
        /// against in OnTouchEnd, so their order matters.
        /// </summary>
        IID_ALLOWED,
        IID_PROHIBITED,
        IID_LOG_BOOK,
        IID_QUIT,
        IID_ACHIEVEMENTS,
        IID_START
    }

    // An enumeration to declare 'states'
    private enum eState
    {
        /// <summary>
        /// Page phases, in order. OnTick has no branch for EXIT, so after the results page is
        /// pushed no phase logic runs.
        /// </summary>
        INIT,
        PLAY,
        END,
        EXIT
    }

    /// <summary>
    /// Item cycle: MOVE_IN slides the item from off the left edge to the center and WAIT holds it
    /// there. DRAG follows the finger, RELEASED lets the item fly on its release velocity until it
    /// crosses a zone threshold, and MOVE_OUT plays the zone feedback before the next MOVE_IN. A
    /// touch on a flying RELEASED item puts it back into DRAG.
    /// </summary>
    private enum eItemState
    {
        MOVE_IN,
        WAIT,
        DRAG,
        RELEASED,
        MOVE_OUT
    }

    // VARIABLES

    private eState m_eState;
    private eItemState m_eItemState;
    /// <summary>
    /// Shared by the phases with different meanings. It counts seconds up in INIT and END, runs
    /// from 1 down to 0 as the slide fraction in MOVE_IN, and runs from 0 up to 1 in MOVE_OUT.
    /// </summary>
    private float m_fStateTimer;

    /// <summary>
    /// m_fTimer counts down from m_fGameTime during PLAY. m_fGameTime - m_fTimer gives the elapsed
    /// play seconds, which are used for every recorded timestamp and for drag timing.
    /// </summary>
    private float m_fTimer;
    private float m_fGameTime;

    /// <summary>
    /// The log entry being sorted now. Its m_Type decides which item definition lookup is used and
    /// which zone counts as correct.
    /// </summary>
    private sLogEntry m_pCurrentItem;
    private Vector2 m_vItemPos;
    /// <summary>
    /// Drag bookkeeping: the touch point where the grab began, the offset from the item center to
    /// the finger (so the item does not jump under the finger), and the velocity worked out at
    /// release.
    /// </summary>
    private Vector2 m_vStartItemDrag;
    private Vector2 m_vItemDragDiff;
    private Vector2 m_vItemVelocity;
    private float m_fStartDragTime;
    /// <summary>
    /// True between a grabbing TE_BEGIN and the TE_END or TE_CANCEL that releases it.
    /// </summary>
    private bool m_bDrag;

    /// <summary>
    /// Filled in OnPageEnter by splitting the log book by entry type. Only the first m_nAvailable…
    /// slots are valid, and random picks take an index below those counts.
    /// </summary>
    private sLogEntry[] m_apAvailableIllegalItems = new sLogEntry[1024];
    private sLogEntry[] m_apAvailableLegalItems = new sLogEntry[1024];
    private int m_nAvailableIllegalItems;
    private int m_nAvailableLegalItems;
    /// <summary>
    /// m_nItemsProcessed is the index of the current slot in m_aItemsProcessed and m_aIcons, and it
    /// goes up by one per judged item.
    /// </summary>
    private int m_nItemsProcessed;
    private int m_nCorrect;
    private int m_nWrong;
    /// <summary>
    /// The round's reward, worked out as (correct - wrong) * 100.
    /// </summary>
    private int m_Bucks;
    /// <summary>
    /// A percentage (25, 50 or 75) chosen on entry that sets how often an illegal item is drawn.
    /// </summary>
    private int m_IllegalItemProbability;

    /// <summary>
    /// Per-slot timing and outcome records, written as each item moves through its states.
    /// </summary>
    private sProcessedFlashItem[] m_aItemsProcessed = new sProcessedFlashItem[22];

    // IMPLEMENTATION


    public static SimFlashChallenge GetInstance()
    {
        // Created on first request and reused after that.
        if (s_Instance == null)
        {
            s_Instance = new SimFlashChallenge();
        }
        return s_Instance;
    }

    override public bool OnInit()
    {
        // Integer view center, used as the anchor for the whole layout below.
        int x = (int)GameMaster.s_Instance.GetViewCenter().x;
        int y = (int)GameMaster.s_Instance.GetViewCenter().y;

        // m_Plate is the page root. Every lookup below is a path under it.
        m_Plate = GameObject.Find("SimFlashChallenge");

        Vector3 pos;
        GameObject c;

        // BACKGROUND
        c = GameObject.Find("SimFlashChallenge/Bg");
        // Background centered on the view and scaled by the view width and height.
        pos = GameMaster.s_Instance.GetViewCenter();
        c.transform.localPosition = pos;
        pos.x = GameMaster.s_Instance.GetViewWidth();
        pos.y = GameMaster.s_Instance.GetViewHeight();
        c.transform.localScale = pos;

        c = GameObject.Find("SimFlashChallenge/WhiteBoard");
        pos.x = GameMaster.s_Instance.GetViewWidth();
        // Whiteboard scaled to the view width horizontally and 830 vertically, then placed 15
        // units off center in y.
        pos.y = 830;
        c.transform.localScale = pos;
        pos.x = x;
        pos.y = y - 15;
        c.transform.localPosition = pos;

        // AREAS
        pos.x = x;
        m_AllowedArea = GameObject.Find("SimFlashChallenge/Allowed");
        m_AllowedArea.transform.localPosition = pos;
        m_ProhibitedArea = GameObject.Find("SimFlashChallenge/Prohibited");
        m_ProhibitedArea.transform.localPosition = pos;

        // INTRO
        m_Intro = GameObject.Find("SimFlashChallenge/Intro");
        pos.x = x;
        pos.y = y - 170;
        m_Intro.transform.localPosition = pos;

        // ITEM LAYERS
        m_Item = GameObject.Find("SimFlashChallenge/Item");
        // Layer objects are found by the names ItemLayer0 to ItemLayer3, matching the four-element
        // array.
        for(int i=0; i< 4; i++)
        {
            m_aItemLayers[i] = GameObject.Find("SimFlashChallenge/Item/ItemLayer" + i).GetComponent<SpriteRenderer>();
        }

        // PLATES
        c = GameObject.Find("SimFlashChallenge/PlateTop");
        pos.x = x;
        // Half the sprite height is added to each plate's edge coordinate, so the plate's extent,
        // not its center, lines up with the offsets.
        pos.y = y - 430 - 40 + c.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        c.transform.localPosition = pos;
        c = GameObject.Find("SimFlashChallenge/PlateBottom");
        pos.y = y + 350 - 40 + c.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        c.transform.localPosition = pos;

        c = GameObject.Find("SimFlashChallenge/PlateMid");
        // Centers the mid plate at y - 58. The scale of 738 divided by the sprite height makes the
        // plate 738 units tall, which is twice the 369 offset above. For example, a 100-unit
        // sprite gets a y scale of 7.38.
        pos.y = y - 387 - 40 + 369;
        c.transform.localPosition = pos;
        pos.x = 1;
        pos.y = 738 / c.GetComponent<SpriteRenderer>().sprite.rect.height;
        c.transform.localScale = pos;

        // FOOTER
        pos.x = x;
        c = GameObject.Find("SimFlashChallenge/Footer");
        pos.y = GameMaster.s_Instance.GetViewHeight() - 32;
        c.transform.localPosition = pos;
        // Stretches the footer horizontally by the view width over 32; a 640-wide view gives a
        // scale of 20.
        pos.x = GameMaster.s_Instance.GetViewWidth() / (float)32;
        pos.y = 1;
        c.transform.localScale = pos;

        c = GameObject.Find("SimFlashChallenge/TimeBarEmpty");
        pos.x = x;
        pos.y = y - 410 + 16 - 40;
        c.transform.localPosition = pos;
        m_TimeBar = GameObject.Find("SimFlashChallenge/TimeBarFull");
        // The fill image sits 4 units below the empty frame.
        pos.y -= 4;
        m_TimeBar.transform.localPosition = pos;

        // ICONS

        int step = 28;
        c = GameObject.Find("SimFlashChallenge/Icon");

        for (int i = 0; i < 22; i++)
        {
            pos.x = x - step * 10 - step / 2 + i * step;
            pos.y = y + 410 - 40;
            if (i != 0)
            {
                // Each slot after the first clones the previous icon and re-parents it under the
                // page root with worldPositionStays false, so pos becomes its local position. Slot
                // 0 is the scene object itself.
                c = Object.Instantiate(c, pos, Quaternion.identity);
                c.transform.SetParent(m_Plate.transform, false);
            }
            else
            {
                c.transform.localPosition = pos;
            }
            m_aIcons[i] = c;
        }


        // END PLATE
        m_EndPlate = GameObject.Find("SimFlashChallenge/EndPlate");
        m_EndText = GameObject.Find("SimFlashChallenge/EndPlate/EndText");
        m_Bill = GameObject.Find("SimFlashChallenge/EndPlate/Bill");
        m_BucksText = GameObject.Find("SimFlashChallenge/EndPlate/Bucks");

        // TOP BAR MENU
        MenuItemBaseData baseData;

        // Top-bar log book button, placed 104 units in from the right edge on the footer row at
        // view height - 32.
        baseData = new MenuItemBaseData((int)eItemID.IID_LOG_BOOK,
                                        GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.RANDLAB_ITEMLOG_ICON],
                                        MenuPage.s_White,
                                        false,
                                        GameMaster.s_Instance.GetViewWidth() - 104,
                                        GameMaster.s_Instance.GetViewHeight() - 32,
                                        0,
                                        0,
                                        41,
                                        2050);
        AddMenuItem(new MenuButtonItem(), baseData);

        baseData = new MenuItemBaseData((int)eItemID.IID_QUIT,
                                        GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_RED],
                                        MenuPage.s_White,
                                        false,
                                        104,
                                        GameMaster.s_Instance.GetViewHeight() - 32,
                                        0,
                                        0,
                                        42,
                                        2050);
        // Quit button on the footer row, placed 104 units in from the left edge.
        m_pQuitButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), baseData);

        m_pQuitButton.SetText(0, 12, GameMaster.s_Instance.m_SmallSimFont, MenuPage.s_White, "MAIN MENU");
        m_pQuitButton.SetTextShadow(0, 2, MenuPage.s_Black);

        baseData = new MenuItemBaseData((int)eItemID.IID_ACHIEVEMENTS,
                                        GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_GREEN],
                                        MenuPage.s_White,
                                        false,
                                        x,
                                        GameMaster.s_Instance.GetViewHeight() - 32,
                                        0,
                                        0,
                                        157,
                                        2050);
        // Achievements button, centered horizontally on the footer row.
        m_pAchievementsButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), baseData);

        m_pAchievementsButton.SetText(0, 12, GameMaster.s_Instance.m_SmallSimFont, MenuPage.s_White, "ACHIEVEMENTS");
        m_pAchievementsButton.SetTextShadow(0, 2, MenuPage.s_Black);


        // The page is left inactive once setup finishes; OnInit builds the layout and does not
        // start a round.
        m_Plate.SetActive(false);

        return true;
    }

    override public void OnPageEnter(MenuPage pParent)
    {
        GameMaster gm = GameMaster.s_Instance;
        LogBook lb = gm.GetLogBook();
        float y = gm.GetViewCenter().y;
        y -= 40;

        // The counts are reset before refilling, so entering the page again rebuilds the arrays
        // from scratch instead of appending.
        m_nAvailableIllegalItems = 0;
        m_nAvailableLegalItems = 0;
        // Each entry goes to exactly one array: any type other than LET_ILLEGAL counts as legal.
        for (int i = 0; i < lb.GetNumEntries(); i++)
        {
            sLogEntry le = lb.GetEntry(i);
            if (le.m_Type == eLogEntryType.LET_ILLEGAL)
            {
                m_apAvailableIllegalItems[m_nAvailableIllegalItems++] = le;
            }
            else
            {
                m_apAvailableLegalItems[m_nAvailableLegalItems++] = le;
            }
        }

        // Integer Random.Range excludes its upper bound, so the factor is 1, 2 or 3 and the odds
        // are 25, 50 or 75.
        m_IllegalItemProbability = Random.Range(1, 4) * 25;
        // Random.Range(0, 100) yields 0 to 99, so the <= test picks an illegal item p + 1 times in
        // 100. With p = 50 that is 51 times in 100.
        m_pCurrentItem = (Random.Range(0, 100) <= m_IllegalItemProbability) ? 
                        m_apAvailableIllegalItems[Random.Range(0, m_nAvailableIllegalItems)] : 
                        m_apAvailableLegalItems[Random.Range(0, m_nAvailableLegalItems)];

        m_nItemsProcessed = 0;
        m_nCorrect = 0;
        m_nWrong = 0;
        // Every result icon goes back to the empty sprite for the new round.
        for (int i = 0; i < 22; i++)
        {
            m_aIcons[i].GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_BONUS_EMPTY];
        }

        // zone position
        Vector3 pos = m_AllowedArea.transform.localPosition;
        // The zones start 60 units farther out than the resting positions OnTick uses (y + 230 and
        // y - 370), and the INIT tween slides them in. Here y is the view center minus 40.
        pos.y = y + 290 + m_AllowedArea.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_AllowedArea.transform.localPosition = pos;
        pos.y = y - 430 + m_ProhibitedArea.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
        m_ProhibitedArea.transform.localPosition = pos;

        m_AllowedArea.GetComponent<SpriteRenderer>().color = m_AllowedNormal;
        m_ProhibitedArea.GetComponent<SpriteRenderer>().color = m_ProhibitedNormal;

        // The intro text starts fully transparent, and INIT fades its alpha up.
        Color c = MenuPage.s_Black;
        c.a = 0;
        m_Intro.GetComponent<Text>().color = c;
        m_Intro.SetActive(true);
        m_Item.SetActive(false);
        // 0.997 is the same cap OnTick applies to the bar fill.
        m_TimeBar.GetComponent<Image>().fillAmount = 0.997f;
        m_EndPlate.SetActive(false);
        m_EndText.SetActive(false);
        m_Bill.SetActive(false);
        m_BucksText.SetActive(false);
        m_eState = eState.INIT;
        m_fStateTimer = 0;
        // One round lasts 20 seconds of play time. The intro does not use it up, because entering
        // PLAY resets m_fTimer.
        m_fGameTime = 20;
        m_fTimer = m_fGameTime;
        gm.GetWallet().Hide();
        GameMaster.s_Instance.PlayMusic("Scanner Simple");

        // Base entry runs last, after all round state is ready.
        base.OnPageEnter(pParent);
    }

    override public void OnTouch(float timeStep, List<TouchEvent> rTouch)
    {
        base.OnTouch(timeStep, rTouch);

        // Same anchor as OnTick (half the view size, y minus 40), so touch positions and
        // m_vItemPos share one coordinate frame.
        int y = GameMaster.s_Instance.GetViewHeight() >> 1;
        int x = GameMaster.s_Instance.GetViewWidth() >> 1;
        y -= 40;

        // Game touches are ignored while m_bItemHit is set.
        if (!m_bItemHit)
        {
            if (m_eState == eState.INIT) // INTRO
            {
                for (int i = 0; i < rTouch.Count; i++)
                {
                    TouchEvent pEvent = rTouch[i];
                    if (pEvent.m_event == eTouchEvent.TE_END)
                    {
                        // A tap after the first 0.25 s of the intro (once the fade-in is done)
                        // jumps the state timer to 4, so the next OnTick starts play. Earlier taps
                        // do nothing.
                        if (m_fStateTimer > 0.25f)
                        {
                            m_fStateTimer = 4;
                        }
                    }
                }
            }
            else if (m_eState == eState.PLAY) // FLASH ITEMS
            {
                // Grabbing works while the item waits, is being dragged or is flying; it is
                // ignored while the item slides in or during MOVE_OUT.
                if (m_eItemState == eItemState.WAIT ||
                    m_eItemState == eItemState.DRAG ||
                    m_eItemState == eItemState.RELEASED)
                {
                    // The item definition comes from the legal table or the illegal table,
                    // depending on the entry type. Its first box gives the item's size.
                    sBaggageItemDefinition bd = (m_pCurrentItem.m_Type == eLogEntryType.LET_LEGAL) ?
                        BaggageItem.GetOkItemDef(m_pCurrentItem.m_ItemId) :
                        BaggageItem.GetIllegalItemDef(m_pCurrentItem.m_ItemId);

                    // Hit box half-sizes are half the item's size but never below 75. A 60-wide
                    // item gets 75 instead of 30, so small items stay easy to grab.
                    int touchDistX = (int)(bd.m_ahBoxes[0].rect.width * 0.5f);
                    if (touchDistX < 75) touchDistX = 75;
                    int touchDistY = (int)(bd.m_ahBoxes[0].rect.height * 0.5f);
                    if (touchDistY < 75) touchDistY = 75;

                    for (int i = 0; i < rTouch.Count; i++)
                    {
                        TouchEvent pEvent = rTouch[i];

                        if ((pEvent.m_event == eTouchEvent.TE_BEGIN) &&
                            Mathf.Abs(m_vItemPos.x - pEvent.m_pos.x) < touchDistX &&
                            Mathf.Abs(m_vItemPos.y - pEvent.m_pos.y) < touchDistY)
                        {
                            m_vStartItemDrag.x = pEvent.m_pos.x; m_vStartItemDrag.y = pEvent.m_pos.y;
                            m_vItemDragDiff.x = pEvent.m_pos.x - m_vItemPos.x;
                            m_vItemDragDiff.y = pEvent.m_pos.y - m_vItemPos.y;
                            // The grab time is stored as elapsed play seconds, so it can be
                            // subtracted from the release time.
                            m_fStartDragTime = m_fGameTime - m_fTimer;
                            m_bDrag = true;
                            // Only the first grab of an item writes its record's m_fStartDragTime.
                            // Grabbing a flying item again keeps the first value.
                            if (m_eItemState == eItemState.WAIT)
                            {
                                m_aItemsProcessed[m_nItemsProcessed].m_fStartDragTime = m_fGameTime - m_fTimer;
                            }
                            m_eItemState = eItemState.DRAG;
                        }

                        // This also runs for later events in the same list, so MOVE and END events
                        // move the item while keeping the grab offset.
                        if (m_bDrag)
                        {
                            if (pEvent.m_event == eTouchEvent.TE_MOVE ||
                                pEvent.m_event == eTouchEvent.TE_END)
                            {
                                m_vItemPos.x = pEvent.m_pos.x - m_vItemDragDiff.x;
                                m_vItemPos.y = pEvent.m_pos.y - m_vItemDragDiff.y;

                                // The item stays within 309 units of the center, inset by half its
                                // width. With a center of 320 and a 100-wide item, x is kept
                                // between 61 and 579.
                                int rangeXHalf = 309;

                                if (m_vItemPos.x < x - rangeXHalf + bd.m_ahBoxes[0].rect.width * 0.5f)
                                {
                                    m_vItemPos.x = x - rangeXHalf + bd.m_ahBoxes[0].rect.width * 0.5f;
                                }
                                else if (m_vItemPos.x > x + rangeXHalf - bd.m_ahBoxes[0].rect.width * 0.5f)
                                {
                                    m_vItemPos.x = x + rangeXHalf - bd.m_ahBoxes[0].rect.width * 0.5f;
                                }

                                // While dragging, y is kept between y - 370 + h/2 and y + 380 -
                                // h/2.
                                if (m_vItemPos.y < y - 370 + bd.m_ahBoxes[0].rect.height * 0.5f)
                                {
                                    m_vItemPos.y = y - 370 + bd.m_ahBoxes[0].rect.height * 0.5f;
                                }
                                else if (m_vItemPos.y > y + 380 - bd.m_ahBoxes[0].rect.height * 0.5f)
                                {
                                    m_vItemPos.y = y + 380 - bd.m_ahBoxes[0].rect.height * 0.5f;
                                }
                            }
                        }

                        if (pEvent.m_event == eTouchEvent.TE_CANCEL ||
                            pEvent.m_event == eTouchEvent.TE_END)
                        {
                            if (m_bDrag)
                            {
                                m_bDrag = false;
                                Vector2 dragEnd = pEvent.m_pos;
                                // Velocity is the whole drag displacement divided by the drag
                                // duration in play seconds, so 300 units over 0.2 s gives 1500 per
                                // second. If the duration is zero, the raw displacement is used as
                                // the velocity.
                                m_vItemVelocity = (dragEnd - m_vStartItemDrag);
                                float dragTime = m_fGameTime - m_fTimer - m_fStartDragTime;
                                if (dragTime != 0)
                                {
                                    m_vItemVelocity /= dragTime;
                                }
                                m_eItemState = eItemState.RELEASED;

                                // The release time is overwritten on every release of the same
                                // item.
                                m_aItemsProcessed[m_nItemsProcessed].m_fReleaseTime = m_fGameTime - m_fTimer;
                            }
                        }
                    }
                }
            }
        }
    }

    override public void OnTouchEnd(int buttonID)
    {
        // The log book and achievements open as overlays, and quit pushes LabFront.
        switch (buttonID)
        {
            case (int)eItemID.IID_LOG_BOOK:
                {
                    m_Manager.SetOverlayPage(SimLogBookMenu.s_Instance);
                }
                break;
            case (int)eItemID.IID_ACHIEVEMENTS:
                {
                    m_Manager.SetOverlayPage(SimAchievements.s_Instance);
                }
                break;
            case (int)eItemID.IID_QUIT:
                {
                    m_Manager.PushPage(LabFront.s_Instance);
                }
                break;

            default:
                {
                }
                break;
        }
    }

    override public void OnTick(float fTimeStep)
    {
        // Game logic runs only while the manager's wipe is idle. The item object is still placed
        // at m_vItemPos after this block on every frame.
        if (m_Manager.GetState() == eWipeState.WS_IDLE)
        {
            int x = GameMaster.s_Instance.GetViewWidth() >> 1;
            int y = GameMaster.s_Instance.GetViewHeight() >> 1;
            y -= 40;

            // Every frame first resets both zones to their resting position, scale 1 and normal
            // tint. The tweens, pulses and shakes below therefore last only while their state
            // keeps re-applying them.
            Vector3 pos = m_AllowedArea.transform.localPosition;
            pos.x = x;
            pos.y = y + 230 + m_AllowedArea.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
            m_AllowedArea.transform.localPosition = pos;
            pos.y = y - 370 + m_ProhibitedArea.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f;
            m_ProhibitedArea.transform.localPosition = pos;

            pos.x = pos.y = 1;
            m_ProhibitedArea.transform.localScale = pos;
            m_AllowedArea.transform.localScale = pos;

            m_AllowedArea.GetComponent<SpriteRenderer>().color = m_AllowedNormal;
            m_ProhibitedArea.GetComponent<SpriteRenderer>().color = m_ProhibitedNormal;

            // STATES SWITCH
            if (m_eState == eState.INIT) // INTRO
            {
                m_fStateTimer += fTimeStep;
                // For the first 0.25 s, sin(pi/2 · 4t) rises from 0 to 1 and slides each zone 60
                // units toward its resting place. At t = 0.125 s it has moved about 42 units.
                if (m_fStateTimer < 0.25)
                {
                    pos.x = x;
                    pos.y = y + 290 + m_AllowedArea.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f -
                            60 * Mathf.Sin((Mathf.PI / 2) * (m_fStateTimer * 4));
                    m_AllowedArea.transform.localPosition = pos;
                    pos.y = y - 430 + m_ProhibitedArea.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f + 
                            60 * Mathf.Sin((Mathf.PI / 2) * (m_fStateTimer * 4));
                    m_ProhibitedArea.transform.localPosition = pos;

                    Color c = m_Intro.GetComponent<Text>().color;
                    // Alpha rises from 0 to 1 over the same 0.25 s.
                    c.a = (m_fStateTimer * 4);
                    m_Intro.GetComponent<Text>().color = c;
                }
                else
                {
                    m_Intro.GetComponent<Text>().color = MenuPage.s_Black;
                }
                // Reached after 4 s of intro, or on the next tick after a tap sets the timer to 4.
                if (m_fStateTimer >= 4.0f)
                {
                    m_eState = eState.PLAY;
                    m_fTimer = m_fGameTime;

                    // The move-in time is recorded right after m_fTimer is reset, so the first
                    // item's value is 0.
                    m_aItemsProcessed[m_nItemsProcessed].m_fMoveInTime = m_fGameTime - m_fTimer;
                    m_eItemState = eItemState.MOVE_IN;
                    // A state timer of 1 means fully off screen, which is where the MOVE_IN slide
                    // starts.
                    m_fStateTimer = 1;

                    sBaggageItemDefinition bd = (m_pCurrentItem.m_Type == eLogEntryType.LET_LEGAL) ?
                        BaggageItem.GetOkItemDef(m_pCurrentItem.m_ItemId) :
                        BaggageItem.GetIllegalItemDef(m_pCurrentItem.m_ItemId);

                    // The item's center starts half its width left of 0, so it begins just outside
                    // the left edge.
                    m_vItemPos.x = -bd.m_ahBoxes[0].rect.width * 0.5f;
                    m_vItemPos.y = y;

                    m_aItemsProcessed[m_nItemsProcessed].m_bIllegal = (m_pCurrentItem.m_Type == eLogEntryType.LET_LEGAL) ? false : true;
                    m_aItemsProcessed[m_nItemsProcessed].m_ItemId = m_pCurrentItem.m_ItemId;

                    // Layers get sprites and material colours from the definition. The rest up to
                    // four are disabled so nothing from the previous item shows.
                    for (int i = 0; i < bd.m_nLayers; i++)
                    {
                        m_aItemLayers[i].sprite = bd.m_ahBoxes[i];
                        m_aItemLayers[i].color = GameMaster.s_Instance.GetScanner().GetMaterialColor(bd.m_aMaterials[i]);
                        m_aItemLayers[i].enabled = true;
                    }
                    for (int i = bd.m_nLayers; i < 4; i++)
                    {
                        m_aItemLayers[i].enabled = false;
                    }
                    m_Item.SetActive(true);
                    m_Intro.SetActive(false);
                }

                // The countdown shows (int)(4.5 - t): 4 until 0.5 s, 3 until 1.5 s, then 2, then 1
                // until 3.5 s, then 0.
                m_Intro.GetComponent<Text>().text = "Discard prohibited items by\ndragging them to the top zone.\n" +
                                                    " \n" +
                                                    " \n " + (int)(4.5f - m_fStateTimer) + " \n" +
                                                    " \n Tap to Start\n" +
                                                    " \n" +
                                                    " \nDrag allowed items on to the\nbriefcase below.";
            }
            else if (m_eState == eState.PLAY) // FLASH ITEMS
            {
                switch (m_eItemState)
                {
                    case eItemState.MOVE_IN:
                        {
                            // Falls at 4 per second, so the slide-in takes 0.25 s.
                            m_fStateTimer -= fTimeStep * 4;
                            if (m_fStateTimer <= 0.0f)
                            {
                                m_fStateTimer = 0.0f;
                                m_eItemState = eItemState.WAIT;

                                // The record's wait time is the elapsed play time when the
                                // slide-in finishes.
                                m_aItemsProcessed[m_nItemsProcessed].m_fWaitTime = m_fGameTime - m_fTimer;
                            }
                            sBaggageItemDefinition bd = (m_pCurrentItem.m_Type == eLogEntryType.LET_LEGAL) ?
                                BaggageItem.GetOkItemDef(m_pCurrentItem.m_ItemId) :
                                BaggageItem.GetIllegalItemDef(m_pCurrentItem.m_ItemId);

                            // Interpolates from -w/2 to x. With x = 320 and w = 100, a timer of 1
                            // gives -50, 0.5 gives 135 and 0 gives 320.
                            m_vItemPos.x = x - (x + bd.m_ahBoxes[0].rect.width * 0.5f) * m_fStateTimer;
                        }
                        break;
                    case eItemState.WAIT:
                        {
                            // Nothing here...
                        }
                        break;
                    case eItemState.DRAG:
                        {
                            // Nothing here...
                        }
                        break;
                    case eItemState.RELEASED:
                        {
                            // check object traveling
                            m_vItemPos += m_vItemVelocity * fTimeStep;

                            sBaggageItemDefinition bd = (m_pCurrentItem.m_Type == eLogEntryType.LET_LEGAL) ?
                                BaggageItem.GetOkItemDef(m_pCurrentItem.m_ItemId) :
                                BaggageItem.GetIllegalItemDef(m_pCurrentItem.m_ItemId);

                            int rangeXHalf = 309;
                            if (m_vItemPos.x < x - rangeXHalf + bd.m_ahBoxes[0].rect.width * 0.5f)
                            {
                                m_vItemPos.x = x - rangeXHalf + bd.m_ahBoxes[0].rect.width * 0.5f;
                            }
                            else if (m_vItemPos.x > x + rangeXHalf - bd.m_ahBoxes[0].rect.width * 0.5f)
                            {
                                m_vItemPos.x = x + rangeXHalf - bd.m_ahBoxes[0].rect.width * 0.5f;
                            }
                            bool bEvaluate = false;
                            // A y below y - 320 drops the item into the prohibited zone and a y
                            // above y + 320 drops it into the allowed zone. The entry type decides
                            // whether that counts as correct.
                            if (m_vItemPos.y < y - 320)
                            {
                                if (m_pCurrentItem.m_Type == eLogEntryType.LET_ILLEGAL)
                                {
                                    m_nCorrect++;
                                    // The record's m_Type is 1 for a correct drop and -1 for a
                                    // wrong one. The icon at the same slot gets the matching
                                    // sprite.
                                    m_aItemsProcessed[m_nItemsProcessed].m_Type = 1;

                                    m_iFlashAllowed = 0;
                                    m_iFlashProhibited = 1;
                                    
                                    m_aIcons[m_nItemsProcessed].GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_BONUS_CORRECT];

                                    GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_FINDITEM);
                                }
                                else
                                {
                                    m_nWrong++;
                                    m_aItemsProcessed[m_nItemsProcessed].m_Type = -1;

                                    m_iFlashAllowed = 0;
                                    m_iFlashProhibited = -1;

                                    m_aIcons[m_nItemsProcessed].GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_BONUS_INCORRECT];

                                    GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_CRASHES_CLASS);
                                }
                                bEvaluate = true;
                            }
                            else if (m_vItemPos.y > y + 320)
                            {
                                if (m_pCurrentItem.m_Type == eLogEntryType.LET_LEGAL)
                                {
                                    m_nCorrect++;
                                    m_aItemsProcessed[m_nItemsProcessed].m_Type = 1;

                                    m_iFlashAllowed = 1;
                                    m_iFlashProhibited = 0;

                                    m_aIcons[m_nItemsProcessed].GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_BONUS_CORRECT];

                                    GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_FINDITEM);
                                }
                                else
                                {
                                    m_nWrong++;
                                    m_aItemsProcessed[m_nItemsProcessed].m_Type = -1;

                                    m_iFlashAllowed = -1;
                                    m_iFlashProhibited = 0;

                                    m_aIcons[m_nItemsProcessed].GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_BONUS_INCORRECT];

                                    GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_CRASHES_CLASS);
                                }
                                bEvaluate = true;
                            }
                            // On a drop, the slot advances and the next item is drawn and laid out
                            // at once, off the left edge. MOVE_OUT only animates the feedback
                            // before handing over to MOVE_IN.
                            if (bEvaluate)
                            {
                                m_aItemsProcessed[m_nItemsProcessed].m_fMoveOutTime = m_fGameTime - m_fTimer;
                                
                                m_nItemsProcessed++;

                                // The next item is drawn with the same odds as the first one.
                                m_pCurrentItem = (Random.Range(0, 100) <= m_IllegalItemProbability) ?
                                                m_apAvailableIllegalItems[Random.Range(0, m_nAvailableIllegalItems)] :
                                                m_apAvailableLegalItems[Random.Range(0, m_nAvailableLegalItems)];

                                m_eItemState = eItemState.MOVE_OUT;
                                m_fStateTimer = 0.0f;

                                bd = (m_pCurrentItem.m_Type == eLogEntryType.LET_LEGAL) ?
                                BaggageItem.GetOkItemDef(m_pCurrentItem.m_ItemId) :
                                BaggageItem.GetIllegalItemDef(m_pCurrentItem.m_ItemId);

                                // The next item is placed off screen during MOVE_OUT, where the
                                // slide-in will start it.
                                m_vItemPos.x = -bd.m_ahBoxes[0].rect.width * 0.5f;
                                m_vItemPos.y = y;
                                int i = 0;
                                for (; i < bd.m_nLayers; i++)
                                {
                                    m_aItemLayers[i].sprite = bd.m_ahBoxes[i];
                                    m_aItemLayers[i].color = GameMaster.s_Instance.GetScanner().GetMaterialColor(bd.m_aMaterials[i]);
                                    m_aItemLayers[i].enabled = true;
                                }
                                for (; i < 4; i++)
                                {
                                    m_aItemLayers[i].enabled = false;
                                }
                                m_Item.SetActive(true);
                            }

                        }
                        break;
                    case eItemState.MOVE_OUT:
                        {
                            // The pulse scale 1 + 0.1·sin(pi·t) peaks at 1.1 when t = 0.5. The
                            // shake offset 5·sin(4·pi·t) makes two full side-to-side cycles over
                            // the feedback.
                            if (m_iFlashProhibited == 1)
                            {
                                m_ProhibitedArea.GetComponent<SpriteRenderer>().color = m_FlashRight;
                                pos.x = pos.y = 1 + 0.1f * Mathf.Sin(Mathf.PI * m_fStateTimer);
                                m_ProhibitedArea.transform.localScale = pos;
                            }
                            else if (m_iFlashProhibited == -1)
                            {
                                m_ProhibitedArea.GetComponent<SpriteRenderer>().color = m_FlashWrong;
                                pos = m_ProhibitedArea.transform.localPosition;
                                pos.x = x + 5 * Mathf.Sin(2 * Mathf.PI * m_fStateTimer * 2);
                                m_ProhibitedArea.transform.localPosition = pos;
                            }
                            if (m_iFlashAllowed == 1)
                            {
                                m_AllowedArea.GetComponent<SpriteRenderer>().color = m_FlashRight;
                                pos.x = pos.y = 1 + 0.1f * Mathf.Sin(Mathf.PI * m_fStateTimer);
                                m_AllowedArea.transform.localScale = pos;
                            }
                            else if (m_iFlashAllowed == -1)
                            {
                                m_AllowedArea.GetComponent<SpriteRenderer>().color = m_FlashWrong;
                                pos = m_AllowedArea.transform.localPosition;
                                pos.x = x + 5 * Mathf.Sin(2 * Mathf.PI * m_fStateTimer * 2);
                                m_AllowedArea.transform.localPosition = pos;
                            }
                            // Rises at 5 per second, so the feedback lasts 0.2 s.
                            m_fStateTimer += fTimeStep * 5;
                            if (m_fStateTimer >= 1.0f)
                            {
                                m_fStateTimer = 1.0f;
                                m_eItemState = eItemState.MOVE_IN;
                                // After 22 judged items the round ends even if time remains.
                                // Otherwise the record for the next slot is started.
                                if (m_nItemsProcessed == 22)
                                {
                                    m_eState = eState.END;
                                    m_fStateTimer = 0;
                                    pos.x = x;
                                    pos.y = GameMaster.s_Instance.GetViewHeight();
                                    m_EndPlate.transform.localPosition = pos;
                                    m_EndPlate.SetActive(true);
                                    // For example, 15 correct and 3 wrong give (15 - 3) * 100 =
                                    // 1200. A zero result skips the wallet award.
                                    m_Bucks = (GetNumCorrect() - GetNumWrong()) * 100;
                                    if (m_Bucks != 0)
                                    {
                                        // AwardBucks gets 0 as its second argument for a positive
                                        // amount and 3 otherwise, and is anchored 120 units off
                                        // the view center.
                                        GameMaster.s_Instance.GetWallet().AwardBucks(m_Bucks, (m_Bucks > 0) ? 0 : 3, new Vector2(x, GameMaster.s_Instance.GetViewCenter().y + 120), 1.5f, 1.5f);
                                    }
                                }
                                else
                                {
                                    m_aItemsProcessed[m_nItemsProcessed].m_fMoveInTime = m_fGameTime - m_fTimer;
                                    m_aItemsProcessed[m_nItemsProcessed].m_bIllegal = (m_pCurrentItem.m_Type == eLogEntryType.LET_LEGAL) ? false : true;
                                    m_aItemsProcessed[m_nItemsProcessed].m_ItemId = m_pCurrentItem.m_ItemId;
                                }
                            }
                            // Pulses the icon of the slot just judged. Its scale is (26 or 32,
                            // plus up to 6) divided by the sprite size of the icon at the current
                            // index.
                            if (m_nItemsProcessed < 22)
                            {
                                pos.x = (26 + 6 * Mathf.Sin(Mathf.PI * m_fStateTimer)) / m_aIcons[m_nItemsProcessed].GetComponent<SpriteRenderer>().sprite.rect.width;
                                pos.y = (32 + 6 * Mathf.Sin(Mathf.PI * m_fStateTimer)) / m_aIcons[m_nItemsProcessed].GetComponent<SpriteRenderer>().sprite.rect.height;
                                m_aIcons[m_nItemsProcessed - 1].transform.localScale = pos;
                            }
                        }
                        break;
                    default:
                        break;
                }
                // The clock runs in every item state, including the move-in and the feedback.
                m_fTimer -= fTimeStep;
                if (m_fTimer <= 0)
                {
                    m_fTimer = 0;
                    // When time runs out, the round ends only while the item is sliding in or
                    // waiting. An item in the hand, in flight or in MOVE_OUT is finished first,
                    // and this check repeats every frame with the timer held at 0.
                    if (m_eItemState == eItemState.MOVE_IN || m_eItemState == eItemState.WAIT)
                    {
                        m_eState = eState.END;
                        m_fStateTimer = 0;
                        pos.x = x;
                        pos.y = GameMaster.s_Instance.GetViewHeight();
                        m_EndPlate.transform.localPosition = pos;
                        m_EndPlate.SetActive(true);
                        m_Bucks = (GetNumCorrect() - GetNumWrong()) * 100;
                        if (m_Bucks != 0)
                        {
                            GameMaster.s_Instance.GetWallet().AwardBucks(m_Bucks, (m_Bucks > 0) ? 0 : 3, new Vector2(x, GameMaster.s_Instance.GetViewCenter().y + 120), 1.5f, 1.5f);
                        }
                    }
                }

                // The bar shows the share of time left, so 10 s of 20 gives 0.5. It is capped at
                // 0.997.
                float xTime = m_fTimer / m_fGameTime;
                if (xTime > 0.997f) xTime = 0.997f;
                m_TimeBar.GetComponent<Image>().fillAmount = xTime;
            }
            else if (m_eState == eState.END) // FINISH
            {
                m_fStateTimer += fTimeStep;
                if (m_fStateTimer < 0.25)
                {
                    pos.x = x;
                    // Over 0.25 s the plate slides from the view height up to the center. With a
                    // height of 1136 and a center of 568, t = 0.125 gives 1136 - 568·0.707 ≈ 734.
                    pos.y = GameMaster.s_Instance.GetViewHeight() - GameMaster.s_Instance.GetViewCenter().y * Mathf.Sin((Mathf.PI / 2) * (m_fStateTimer * 4));
                    m_EndPlate.transform.localPosition = pos;
                }
                else
                {
                    pos.x = x;
                    pos.y = GameMaster.s_Instance.GetViewCenter().y;
                    m_EndPlate.transform.localPosition = pos;

                    m_EndText.GetComponent<Text>().text = "<color=#00a000ff>CORRECT: " + GetNumCorrect() + "</color>"+
                                                          "\n<color=#ff0000ff>WRONG: " + GetNumWrong() + "</color>";

                    m_EndText.SetActive(true);

                    // The displayed amount follows the wallet's count. It is scaled by the award
                    // timer over 1.5, the duration passed to AwardBucks, so 1200 with a timer of
                    // 0.75 shows 600.
                    int currentBucks = m_Bucks;
                    if (GameMaster.s_Instance.GetWallet().GetAwardState() == eAwardBucksState.ABS_WAIT_COUNT)
                    {
                        currentBucks = (int)(currentBucks * (GameMaster.s_Instance.GetWallet().GetAwardTimer()/1.5f));
                        // The displayed amount never crosses zero against the sign of the result.
                        if (m_Bucks > 0 && currentBucks < 0) currentBucks = 0;
                        else if (m_Bucks < 0 && currentBucks > 0) currentBucks = 0;
                    }
                    else if(m_fStateTimer > 2)
                    {
                        currentBucks = 0;
                    }
                    // The bill is shown only while the displayed amount is positive and the
                    // counting timer has not gone below zero.
                    m_Bill.SetActive((GameMaster.s_Instance.GetWallet().GetAwardState() == eAwardBucksState.ABS_WAIT_COUNT &&
                            GameMaster.s_Instance.GetWallet().GetAwardTimer() < 0) || currentBucks <= 0 ? false : true);

                    m_BucksText.SetActive(true);
                    // Picks one colour for zero, one for positive and one for negative. N0 formats
                    // the amount with group separators and no decimals.
                    m_BucksText.GetComponent<Text>().text = "<color=#" + (currentBucks == 0 ? "000000ff" : (currentBucks > 0 ? "00a000ff" : "ff0000ff")) +
                                                            ">" + currentBucks.ToString("N0") + "</color>";
                }

                // The end plate stays for 3 s when nothing was awarded and for 5 s otherwise.
                if (m_fStateTimer >= (m_Bucks == 0 ? 3 : 5))
                {
                    // 20 or more correct items unlock the achievement.
                    if (m_nCorrect >= 20)
                    {
                        SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_SUPER_SORTER);
                    }
                    // EXIT is set before the push, so this branch cannot run again on later ticks.
                    m_eState = eState.EXIT;
                    Analytics.getInstance().reportFlashChallenge();
                    SimResults.s_Instance.NextDayCondition();
                    m_Manager.PushPage(SimResults.s_Instance);
                }
            }
            // The wallet is ticked only while the wipe is idle, together with the game logic.
            GameMaster.s_Instance.GetWallet().Tick(fTimeStep);
        }
        // Written every frame, even during a wipe, so the item object always matches m_vItemPos.
        m_Item.transform.localPosition = m_vItemPos;

        base.OnTick(fTimeStep);
    }

    /// <summary>
    /// Counts of judged items, used to read the records below.
    /// </summary>
    public int GetNumProcessedItems()
    {
        return m_nItemsProcessed;
    }

    public int GetNumCorrect()
    {
        return m_nCorrect;
    }

    public int GetNumWrong()
    {
        return m_nWrong;
    }

    /// <summary>
    /// The illegal-item percentage chosen on entry: 25, 50 or 75.
    /// </summary>
    public int GetIllegalItemProbability()
    {
        return m_IllegalItemProbability;
    }

    public sProcessedFlashItem GetProcessedItem(int iIndex)
    {
        // Indices below GetNumProcessedItems hold the judged items of this round. The array has 22
        // slots.
        return m_aItemsProcessed[iIndex];
    }
}
