/*
 * Builds and runs the in-game HUD page. It holds a row of upgrade buttons along the bottom, plus
 * pause and log book buttons whose look depends on simulator mode, an achievements button that
 * only simulator mode shows, a pulsing badge for newly logged items, and a recharge limiter
 * readout for challenges. OnInit creates every game object and button once and leaves the plate
 * inactive; OnPageEnter then picks which of them the page holds for the current mode and slot
 * loadout. Button presses come back through OnMessage, which turns an upgrade's on or off state
 * into GameMaster start and stop calls, and through OnTouchEnd, which pauses the game and opens
 * overlay pages. OnTick animates the badge, refreshes the limiter digits and gauge, and disables
 * the holding pen button while it cannot be used.
 */
using UnityEngine;

public class IngameMenu : MenuPage
{

    /// <summary>
    /// Single shared page; GetInstance creates it lazily on first request, and other code reads it
    /// directly.
    /// </summary>
    public static IngameMenu s_Instance = null;
    /// <summary>
    /// IDs for the page's own buttons, reported to OnTouchEnd. They start at 13, above the last
    /// index of the 13-entry scanner button array, which is indexed by ePowerUps values.
    /// </summary>
    private enum eItemID
    {
        IID_PAUSE = 13,
        IID_LOGBOOK = 14,
        IID_ACHIEVEMENTS = 15
    };
    /// <summary>
    /// Screen y shared by every upgrade slot, set once in OnInit.
    /// </summary>
    private int m_ButtonY;
    /// <summary>
    /// X position of each of the four upgrade slots, indexed by slot number as passed to
    /// AddScannerButton.
    /// </summary>
    private int[] m_aButtonX = new int[4];

    private Sprite m_hUpgradeLimiter;
    /// <summary>
    /// Digit sprites 0 to 9, indexed directly by the digit value when OnTick draws the limiter
    /// count.
    /// </summary>
    private Sprite[] m_ahUpgradeLimiterDigits = new Sprite[10];
    /// <summary>
    /// Seven gauge fill stages; OnTick picks index 0 to 6 from the limiter's share of its mission
    /// maximum.
    /// </summary>
    private Sprite[] m_ahUpgradeLimiterGauge = new Sprite[7];


    private Sprite m_hNewItemBadge;
    private Sprite m_hRareItemBadge;
    private Sprite m_hSimFooter;
    /// <summary>
    /// Set by NewItems when a non-rare item arrives and cleared when items are switched off; only
    /// read through GetNewIllegalItem.
    /// </summary>
    private bool m_bNewIllegalItem = false;
    private bool m_bNewRareItem = false;
    /// <summary>
    /// True while the new-item badge should be shown and animated in OnTick; OnPageEnter clears it.
    /// </summary>
    private bool m_bNewItems = false;
    /// <summary>
    /// Pop-in angle in radians. NewItems starts it at 3π/2 and OnTick runs it down to 0, driving
    /// the badge's grow-in scale.
    /// </summary>
    private float m_NewItemAngle = 0;
    /// <summary>
    /// Seconds left before the next pulse starts. Each completed pulse sets it back to 1 second.
    /// </summary>
    private float m_PulseDelay = 0;
    /// <summary>
    /// Phase of the current pulse, from 0 to π; its sine adds up to 0.25 to the badge scale.
    /// </summary>
    private float m_PulseAngle = 0;
    /// <summary>
    /// Counts finished pulses so the log book tip appears after a few pulses if the player has not
    /// opened the log book yet.
    /// </summary>
    private float m_NewBadgeCounter = 0;
    /// <summary>
    /// Log book and pause come in normal and simulator variants; OnPageEnter inserts exactly one of
    /// each pair.
    /// </summary>
    private MenuButtonItem m_pLogBook;
    private MenuButtonItem m_pSimLogBook;
    private MenuButtonItem m_pPauseButton;
    private MenuButtonItem m_pSimPauseButton;
    private MenuButtonItem m_pAchievementsButton;
    private GameObject m_NewBadge;

    private GameObject m_UpgradeLimiter;
    private GameObject m_UpgradeLimiterDigit1;
    private GameObject m_UpgradeLimiterDigit2;
    private GameObject m_UpgradeLimiterGauge;


    /// <summary>
    /// Upgrade buttons indexed by ePowerUps value. OnInit fills them; OnPageEnter places only the
    /// ones in the current loadout.
    /// </summary>
    private MenuEffectItem[] m_apScannerButtons = new MenuEffectItem[13];

    private readonly Color m_BlackHalfOpaque = new Color(0.0F, 0.0F, 0.0F, 0.5F);
    private readonly Color m_WhiteHalfOpaque = new Color(1.0F, 1.0F, 1.0F, 0.5F);
    private readonly Color m_White = new Color(1.0F, 1.0F, 1.0F, 1.0F);
    private readonly Color m_Black = new Color(0.0F, 0.0F, 0.0F, 1.0F);

    public IngameMenu()
    {
    }

    /// <summary>
    /// Returns the shared page, creating it with the empty constructor if none exists yet; OnInit
    /// is not called here.
    /// </summary>
    public static IngameMenu GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new IngameMenu();
        }

        return s_Instance;
    }

    /// <summary>
    /// Resets every created upgrade button, then sends OnMessage with lParam 0 for its index. For
    /// the effects that OnMessage handles, that calls the matching GameMaster stop method, so no
    /// effect stays running after the reset.
    /// </summary>
    public void ResetButtons()
    {
        for (int i = 0; i < 13; i++)
        {
            if (m_apScannerButtons[i] != null)
            {
                m_apScannerButtons[i].Reset();
                OnMessage(i, 0);
            }
        }
    }

    /// <summary>
    /// Records that a new item was logged (bOn true) or that the badge should go away (bOn false);
    /// bRare chooses which item flag is set.
    /// </summary>
    public void NewItems(bool bOn, bool bRare = false)
    {
        // The badge state only changes outside level 0, day 0. On that first day the rare and
        // illegal flags below are still updated, but the badge never shows.
        if (GameMaster.s_Instance.GetCurrentLevel() != 0 || GameMaster.s_Instance.GetCurrentDay() != 0)
        {
            // Only a fresh turn-on restarts the pop-in animation from 3π/2 with a one second wait
            // before pulsing. A repeat call while the badge is already on skips the animation and
            // zeroes the delay, so the next pulse starts at once.
            if (m_bNewItems == false && bOn == true)
            {
                m_NewItemAngle = 3.0F * (Mathf.PI / 2.0F);
                m_PulseAngle = 0;
                m_PulseDelay = 1.0F;
            }
            else if (bOn == true)
            {
                m_PulseDelay = 0;
            }

            m_bNewItems = bOn;
        }
        if (bOn)
        {
            if (bRare)
            {
                // Since bOn is true on this branch, this sets the rare flag to true. A later
                // non-rare call sets the illegal flag and leaves the rare flag as it was.
                m_bNewRareItem = bOn;
            }
            else
            {
                m_bNewIllegalItem = true;
            }
        }
        else
        {
            // Turning items off clears both flags together; there is no way to clear just one.
            m_bNewRareItem = false;
            m_bNewIllegalItem = false;
        }
    }

    /// <summary>
    /// wParam is an ePowerUps value from an upgrade button and lParam is its state. An lParam of 1
    /// starts the effect, and any other value stops it. IDs outside 0 to IID_HOLDING_PEN are
    /// ignored, as are power-ups with no case here, such as the warning light.
    /// </summary>
    public override void OnMessage(long wParam, long lParam)
    {
        // Handle messages from plate objects
        if (wParam >= 0 && wParam <= (int)ePowerUps.IID_HOLDING_PEN)
        {
            switch (wParam)
            {
                case (long)ePowerUps.IID_XRAY:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartSuperXRay();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopSuperXRay();
                    }

                    break;
                case (long)ePowerUps.IID_SPEEDUP:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartTurboSpeed();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopTurboSpeed();
                    }

                    break;
                case (long)ePowerUps.IID_TIMEWARP:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartTimeWarp();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopTimeWarp();
                    }

                    break;
                case (long)ePowerUps.IID_RECHARGE:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartBooster();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopBooster();
                    }

                    break;
                case (long)ePowerUps.IID_RECHARGE_ROBOT:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartBooster2();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopBooster2();
                    }

                    break;
                case (long)ePowerUps.IID_BAGLIGHTENER:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartLuggageLightener();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopLuggageLightener();
                    }

                    break;
                case (long)ePowerUps.IID_JAM:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartIrradiator();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopIrradiator();
                    }

                    break;
                case (long)ePowerUps.IID_SMART_XRAY:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartSmartXRay();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopSmartXRay();
                    }

                    break;
                case (long)ePowerUps.IID_ULTRA_XRAY:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartUltraXRay();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopUltraXRay();
                    }

                    break;
                case (long)ePowerUps.IID_ULTIMATE_XRAY:
                    if (lParam == 1)
                    {
                        GameMaster.s_Instance.StartUltimateXRay();
                    }
                    else
                    {
                        GameMaster.s_Instance.StopUltimateXRay();
                    }

                    break;
                // The holding pen has a start but no stop. It only starts while the passenger
                // queue is idle, the same condition OnTick uses to enable its button.
                case (long)ePowerUps.IID_HOLDING_PEN:
                    if (lParam == 1)
                    {
                        if (GameMaster.s_Instance.GetQueue().isIdle())
                        {
                            GameMaster.s_Instance.StartHoldingPen();
                        }
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Rebuilds the page contents for the current mode each time the page is shown, then hands over
    /// to the base page.
    /// </summary>
    public override void OnPageEnter(MenuPage pParent)
    {
        // Hides the new-item badge and restarts its pulse count on every entry; NewItems must be
        // called again to show it.
        m_bNewItems = false;
        m_PulseAngle = 0;
        m_NewBadgeCounter = 0;

        // Each button is removed before the variant for this mode is inserted. Whichever mode the
        // previous entry used, the page ends up holding only the current one, and achievements
        // only in simulator mode.
        RemoveItem(m_pAchievementsButton);
        if (GameMaster.s_Instance.GetSimulatorMode() == true)
        {
            InsertItem(m_pAchievementsButton, null, true);
        }

        RemoveItem(m_pLogBook);
        RemoveItem(m_pSimLogBook);
        InsertItem(GameMaster.s_Instance.GetSimulatorMode() ? m_pSimLogBook : m_pLogBook, null, true);

        RemoveItem(m_pPauseButton);
        RemoveItem(m_pSimPauseButton);
        InsertItem(GameMaster.s_Instance.GetSimulatorMode() ? m_pSimPauseButton : m_pPauseButton, null, true);

        // Every upgrade button is taken off the page and reset first, so only buttons in the
        // current loadout come back below.
        for (int i = 0; i < 13; i++)
        {
            if (m_apScannerButtons[i] != null)
            {
                this.RemoveItem(m_apScannerButtons[i]);
                m_apScannerButtons[i].Reset();
            }
        }

        // All limiter parts start hidden. In a challenge the frame and the units digit are shown
        // here, while OnTick decides each frame whether the tens digit and the gauge appear.
        m_UpgradeLimiter.SetActive(false);
        m_UpgradeLimiterGauge.SetActive(false);
        m_UpgradeLimiterDigit1.SetActive(false);
        m_UpgradeLimiterDigit2.SetActive(false);


        if (GameMaster.s_Instance.GetSimulatorMode() == false)
        {
            if (GameMaster.s_Instance.GetIsChallenge())
            {
                m_UpgradeLimiter.SetActive(true);
                m_UpgradeLimiterDigit2.SetActive(true);

                // Challenge loadouts use three slots, each with its own duration from the
                // challenge. Normal play uses four slots and resets each button's on time instead.
                for (int pos = 0; pos < 3; pos++)
                {
                    ePowerUps eSlotCase = GameMaster.s_Instance.GetChallengePowerupInSlot(pos);

                    if (eSlotCase != ePowerUps.IID_NONE)
                    {
                        // AddScannerButton moves the button to slot pos and inserts it. The
                        // indexing on the next line assumes OnInit created a button for this
                        // power-up.
                        AddScannerButton(eSlotCase, pos);
                        m_apScannerButtons[(int)eSlotCase].SetOnTime(GameMaster.s_Instance.GetChallengePowerupDuration(pos));
                    }
                }
            }
            else
            {
                for (int pos = 0; pos < 4; pos++)
                {
                    ePowerUps eSlotCase = GameMaster.s_Instance.GetPowerupInSlot(pos);

                    if (eSlotCase != ePowerUps.IID_NONE)
                    {
                        AddScannerButton(eSlotCase, pos);
                        m_apScannerButtons[(int)eSlotCase].ResetOnTime();
                    }
                }
            }
        }

        // Called last so the base page sees the final set of inserted items.
        base.OnPageEnter(pParent);
    }

    /// <summary>
    /// Runs once to build the page: it computes slot positions, creates the plate canvas and sprite
    /// objects, loads art, and creates every button. It then hides the plate until the page is
    /// entered.
    /// </summary>
    public override bool OnInit()
    {
        // Half the view size, giving the screen centre the layout is measured from.
        int iWidth = GameMaster.s_Instance.GetViewWidth() >> 1;
        int iHeight = GameMaster.s_Instance.GetViewHeight() >> 1;

        // Slots sit 94 pixels apart starting 264 left of centre. For a view width of 1080, iWidth
        // is 540, so the slots land at 276, 370, 464 and 558. The row sits 432 below the vertical
        // centre.
        int x = iWidth - 264;
        int y = iHeight + 432;

        m_ButtonY = y;
        m_aButtonX[0] = x;
        x = iWidth - 170;
        m_aButtonX[1] = x;
        x = iWidth - 76;
        m_aButtonX[2] = x;
        x = iWidth + 18;
        // x keeps this last slot value and is reused as the starting position of every upgrade
        // button below; AddScannerButton moves each one to its real slot later.
        m_aButtonX[3] = x;

        // The plate is a Canvas under the game container. overrideSorting makes its own
        // sortingOrder apply, so the HUD draws at the plate sorting order.
        m_Plate = new GameObject("IngameMenu");
        m_Plate.AddComponent<Canvas>();
        m_Plate.transform.SetParent(GameMaster.s_Instance.GetGameContainer().transform, false);
        m_Plate.transform.localPosition = s_vZero;
        m_Plate.transform.localScale = s_vOne;
        m_Plate.GetComponent<Canvas>().overrideSorting = true;
        m_Plate.GetComponent<Canvas>().sortingOrder = GameMaster.PLATE_SORTING_ORDER;

        m_hUpgradeLimiter = Resources.Load("Sprites/menu/scanner_limiter", typeof(Sprite)) as Sprite;

        m_ahUpgradeLimiterDigits[0] = Resources.Load("Sprites/menu/scanner_limiternumber0", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[1] = Resources.Load("Sprites/menu/scanner_limiternumber1", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[2] = Resources.Load("Sprites/menu/scanner_limiternumber2", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[3] = Resources.Load("Sprites/menu/scanner_limiternumber3", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[4] = Resources.Load("Sprites/menu/scanner_limiternumber4", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[5] = Resources.Load("Sprites/menu/scanner_limiternumber5", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[6] = Resources.Load("Sprites/menu/scanner_limiternumber6", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[7] = Resources.Load("Sprites/menu/scanner_limiternumber7", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[8] = Resources.Load("Sprites/menu/scanner_limiternumber8", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterDigits[9] = Resources.Load("Sprites/menu/scanner_limiternumber9", typeof(Sprite)) as Sprite;

        m_ahUpgradeLimiterGauge[0] = Resources.Load("Sprites/menu/scanner_limiterguage1", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[1] = Resources.Load("Sprites/menu/scanner_limiterguage2", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[2] = Resources.Load("Sprites/menu/scanner_limiterguage3", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[3] = Resources.Load("Sprites/menu/scanner_limiterguage4", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[4] = Resources.Load("Sprites/menu/scanner_limiterguage5", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[5] = Resources.Load("Sprites/menu/scanner_limiterguage6", typeof(Sprite)) as Sprite;
        m_ahUpgradeLimiterGauge[6] = Resources.Load("Sprites/menu/scanner_limiterguage7", typeof(Sprite)) as Sprite;


        m_hNewItemBadge = Resources.Load("Sprites/menu/scanner_new_item", typeof(Sprite)) as Sprite;
        m_hRareItemBadge = Resources.Load("Sprites/menu/scanner_rare_item", typeof(Sprite)) as Sprite;


        this.m_bNewItems = false;
        m_bNewRareItem = false;
        m_bNewIllegalItem = false;
        m_PulseAngle = 0;
        m_NewBadgeCounter = 0;
        // The badge sits at the same spot as the normal log book button and draws 10 orders above
        // it, so it appears on top of that icon.
        m_NewBadge = new GameObject("NewBadge");
        m_NewBadge.AddComponent<SpriteRenderer>();
        m_NewBadge.GetComponent<SpriteRenderer>().flipY = true;
        m_NewBadge.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.PLATE_SORTING_ORDER + 35;
        m_NewBadge.transform.SetParent(m_Plate.transform, false);
        Vector3 pos = m_NewBadge.transform.localPosition;
        pos.x = iWidth + 232;
        pos.y = GameMaster.s_Instance.GetViewHeight() - 20;
        m_NewBadge.transform.localPosition = pos;

        // The limiter frame sits over the fourth slot, two pixels above the button row. Slot 3 is
        // free in challenges because only three slots are filled there.
        m_UpgradeLimiter = new GameObject("UpgradeLimiter");
        m_UpgradeLimiter.AddComponent<SpriteRenderer>();
        m_UpgradeLimiter.GetComponent<SpriteRenderer>().flipY = true;
        m_UpgradeLimiter.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.PLATE_SORTING_ORDER + 35;
        m_UpgradeLimiter.GetComponent<SpriteRenderer>().sprite = m_hUpgradeLimiter;
        m_UpgradeLimiter.transform.SetParent(m_Plate.transform, false);
        pos = m_UpgradeLimiter.transform.localPosition;
        pos.x = m_aButtonX[3];
        pos.y = m_ButtonY - 2;
        m_UpgradeLimiter.transform.localPosition = pos;

        // The gauge and both digits draw at +40, above the frame at +35, and are placed relative
        // to the fourth slot. The gauge starts on its fullest stage, index 6.
        m_UpgradeLimiterGauge = new GameObject("UpgradeLimiterGauge");
        m_UpgradeLimiterGauge.AddComponent<SpriteRenderer>();
        m_UpgradeLimiterGauge.GetComponent<SpriteRenderer>().flipY = true;
        m_UpgradeLimiterGauge.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.PLATE_SORTING_ORDER + 40;
        m_UpgradeLimiterGauge.GetComponent<SpriteRenderer>().sprite = m_ahUpgradeLimiterGauge[6];
        m_UpgradeLimiterGauge.transform.SetParent(m_Plate.transform, false);
        pos.x = m_aButtonX[3] - 30;
        pos.y = m_ButtonY + 6;
        m_UpgradeLimiterGauge.transform.localPosition = pos;

        m_UpgradeLimiterDigit1 = new GameObject("UpgradeLimiterDigit1");
        m_UpgradeLimiterDigit1.AddComponent<SpriteRenderer>();
        m_UpgradeLimiterDigit1.GetComponent<SpriteRenderer>().flipY = true;
        m_UpgradeLimiterDigit1.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.PLATE_SORTING_ORDER + 40;
        m_UpgradeLimiterDigit1.transform.SetParent(m_Plate.transform, false);
        pos.x = m_aButtonX[3] - 5;
        pos.y = m_ButtonY + 6;
        m_UpgradeLimiterDigit1.transform.localPosition = pos;

        m_UpgradeLimiterDigit2 = new GameObject("UpgradeLimiterDigit2");
        m_UpgradeLimiterDigit2.AddComponent<SpriteRenderer>();
        m_UpgradeLimiterDigit2.GetComponent<SpriteRenderer>().flipY = true;
        m_UpgradeLimiterDigit2.GetComponent<SpriteRenderer>().sortingOrder = GameMaster.PLATE_SORTING_ORDER + 40;
        m_UpgradeLimiterDigit2.transform.SetParent(m_Plate.transform, false);
        pos.x = m_aButtonX[3] + 21;
        pos.y = m_ButtonY + 6;
        m_UpgradeLimiterDigit2.transform.localPosition = pos;

        // The normal pause button uses no sprite asset but is tinted half-opaque black. The
        // simulator pause button uses a generated box sprite, is placed near the bottom left, and
        // gets a PAUSE label further down.
        MenuItemBaseData pauseData = new MenuItemBaseData((int)eItemID.IID_PAUSE, (string)null,
            m_BlackHalfOpaque, false, GameMaster.s_Instance.GetViewWidth() - 114, 44, 224, 84, 42, 720);

        MenuItemBaseData SimPauseData = new MenuItemBaseData((int)eItemID.IID_PAUSE, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_RED],
            m_White, false, 104, GameMaster.s_Instance.GetViewHeight() - 32, 0, 0, 42, 720);

        // Art for each upgrade button's pressed and inactive states, plus a depleted state for
        // cooldown buttons. The two masks are shared by every button.
        Sprite sFrame1Press = Resources.Load("Sprites/menu/scanner_upgrade1_press", typeof(Sprite)) as Sprite;
        Sprite sFrame1NoPress = Resources.Load("Sprites/menu/scanner_upgrade1_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame1Deplete = Resources.Load("Sprites/menu/scanner_upgrade1_deplete", typeof(Sprite)) as Sprite;
        Sprite sFrame1Mask = Resources.Load("Sprites/menu/upgradeeffects_3", typeof(Sprite)) as Sprite;
        Sprite sFrame1EffectMask = Resources.Load("Sprites/menu/upgradeeffects_2", typeof(Sprite)) as Sprite;

        Sprite sFrame2Press = Resources.Load("Sprites/menu/scanner_upgrade2_press", typeof(Sprite)) as Sprite;
        Sprite sFrame2NoPress = Resources.Load("Sprites/menu/scanner_upgrade2_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame2Deplete = Resources.Load("Sprites/menu/scanner_upgrade2_deplete", typeof(Sprite)) as Sprite;

        Sprite sFrame3Press = Resources.Load("Sprites/menu/scanner_upgrade3_press", typeof(Sprite)) as Sprite;
        Sprite sFrame3NoPress = Resources.Load("Sprites/menu/scanner_upgrade3_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame3Deplete = Resources.Load("Sprites/menu/scanner_upgrade3_deplete", typeof(Sprite)) as Sprite;

        Sprite sFrame4Press = Resources.Load("Sprites/menu/scanner_upgrade4_press", typeof(Sprite)) as Sprite;
        Sprite sFrame4NoPress = Resources.Load("Sprites/menu/scanner_upgrade4_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame4Deplete = Resources.Load("Sprites/menu/scanner_upgrade4_deplete", typeof(Sprite)) as Sprite;

        Sprite sFrame5Press = Resources.Load("Sprites/menu/scanner_upgrade5_press", typeof(Sprite)) as Sprite;
        Sprite sFrame5NoPress = Resources.Load("Sprites/menu/scanner_upgrade5_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame5Deplete = Resources.Load("Sprites/menu/scanner_upgrade5_deplete", typeof(Sprite)) as Sprite;

        Sprite sFrame6Press = Resources.Load("Sprites/menu/scanner_upgrade6_press", typeof(Sprite)) as Sprite;
        Sprite sFrame6NoPress = Resources.Load("Sprites/menu/scanner_upgrade6_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame6Deplete = Resources.Load("Sprites/menu/scanner_upgrade6_deplete", typeof(Sprite)) as Sprite;

        Sprite sFrame7Press = Resources.Load("Sprites/menu/scanner_upgrade7_press", typeof(Sprite)) as Sprite;
        // Button 7 loads no depleted frame because it uses blink info, which takes no such sprite.
        Sprite sFrame7NoPress = Resources.Load("Sprites/menu/scanner_upgrade7_inactive", typeof(Sprite)) as Sprite;

        Sprite sFrame8Press = Resources.Load("Sprites/menu/scanner_upgrade8_press", typeof(Sprite)) as Sprite;
        Sprite sFrame8NoPress = Resources.Load("Sprites/menu/scanner_upgrade8_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame8Deplete = Resources.Load("Sprites/menu/scanner_upgrade8_deplete", typeof(Sprite)) as Sprite;

        Sprite sFrame9Press = Resources.Load("Sprites/menu/scanner_upgrade9_press", typeof(Sprite)) as Sprite;
        Sprite sFrame9NoPress = Resources.Load("Sprites/menu/scanner_upgrade9_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame9Deplete = Resources.Load("Sprites/menu/scanner_upgrade9_deplete", typeof(Sprite)) as Sprite;

        Sprite sFrame10Press = Resources.Load("Sprites/menu/scanner_upgrade10_press", typeof(Sprite)) as Sprite;
        Sprite sFrame10NoPress = Resources.Load("Sprites/menu/scanner_upgrade10_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame10Deplete = Resources.Load("Sprites/menu/scanner_upgrade10_deplete", typeof(Sprite)) as Sprite;

        Sprite sFrame11Press = Resources.Load("Sprites/menu/scanner_upgrade11_press", typeof(Sprite)) as Sprite;
        Sprite sFrame11NoPress = Resources.Load("Sprites/menu/scanner_upgrade11_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame11Deplete = Resources.Load("Sprites/menu/scanner_upgrade11_deplete", typeof(Sprite)) as Sprite;

        Sprite sFrame12Press = Resources.Load("Sprites/menu/scanner_upgrade12_press", typeof(Sprite)) as Sprite;
        Sprite sFrame12NoPress = Resources.Load("Sprites/menu/scanner_upgrade12", typeof(Sprite)) as Sprite;

        Sprite sFrame13Press = Resources.Load("Sprites/menu/scanner_upgrade13_press", typeof(Sprite)) as Sprite;
        Sprite sFrame13NoPress = Resources.Load("Sprites/menu/scanner_upgrade13_inactive", typeof(Sprite)) as Sprite;
        Sprite sFrame13Deplete = Resources.Load("Sprites/menu/scanner_upgrade13_deplete", typeof(Sprite)) as Sprite;

        MenuItemBaseData ItemInfoData = new MenuItemBaseData((int)eItemID.IID_LOGBOOK, "menu/scanner_itemlog",
            m_White, false, iWidth + 232, GameMaster.s_Instance.GetViewHeight() - 20, 0, 0, 41, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData ItemLogSimData = new MenuItemBaseData((int)eItemID.IID_LOGBOOK, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.RANDLAB_ITEMLOG_ICON],
            m_White, false, GameMaster.s_Instance.GetViewWidth() - 104, GameMaster.s_Instance.GetViewHeight() - 32, 0, 0, 41, GameMaster.PLATE_SORTING_ORDER + 25);

        // Cooldown info bundles each button's frames, tint colour and two timing values; the
        // warning light and scanner monitor get blink info instead. Each bundle is attached to its
        // button data through UserData below.
        sCooldownExtraInfo sFrame1ExtraInfo = new sCooldownExtraInfo(sFrame1Press, sFrame1NoPress, sFrame1Deplete, sFrame1Mask, new Color(0.0F, 1.0F, 0.0F, 1.0F), sFrame1EffectMask, 10.0F, 10.0F);
        sCooldownExtraInfo sFrame2ExtraInfo = new sCooldownExtraInfo(sFrame2Press, sFrame2NoPress, sFrame2Deplete, sFrame1Mask, new Color(0.0F, 0.0F, 1.0F, 1.0F), sFrame1EffectMask, 15.0F, 30.0F);
        sCooldownExtraInfo sFrame3ExtraInfo = new sCooldownExtraInfo(sFrame3Press, sFrame3NoPress, sFrame3Deplete, sFrame1Mask, new Color(1.0F, 0.0F, 0.0F, 1.0F), sFrame1EffectMask, 10.0F, 10.0F);
        sCooldownExtraInfo sFrame4ExtraInfo = new sCooldownExtraInfo(sFrame4Press, sFrame4NoPress, sFrame4Deplete, sFrame1Mask, new Color(0.0F, 1.0F, 1.0F, 1.0F), sFrame1EffectMask, 5.0F, 15.0F);
        sCooldownExtraInfo sFrame5ExtraInfo = new sCooldownExtraInfo(sFrame5Press, sFrame5NoPress, sFrame5Deplete, sFrame1Mask, new Color(0.0F, 1.0F, 1.0F, 1.0F), sFrame1EffectMask, 5.0F, 10.0F);
        sCooldownExtraInfo sFrame6ExtraInfo = new sCooldownExtraInfo(sFrame6Press, sFrame6NoPress, sFrame6Deplete, sFrame1Mask,
            new Color(223.0F / 255.0F, 66.0F / 255.0F, 240.0F / 255.0F, 1.0F), sFrame1EffectMask, 0.5F, 90.0F);
        sCooldownExtraInfo sFrame8ExtraInfo = new sCooldownExtraInfo(sFrame8Press, sFrame8NoPress, sFrame8Deplete, sFrame1Mask,
            new Color(1.0F, 122.0F / 255.0F, 1.0F / 255.0F, 1.0F), sFrame1EffectMask, 10.0F, 30.0F);
        sCooldownExtraInfo sFrame9ExtraInfo = new sCooldownExtraInfo(sFrame9Press, sFrame9NoPress, sFrame9Deplete, sFrame1Mask,
            new Color(254.0F / 255.0F, 235.0F / 255.0F, 0.0F / 255.0F, 1.0F), sFrame1EffectMask, 20.0F, 3000.0F);
        sCooldownExtraInfo sFrame10ExtraInfo = new sCooldownExtraInfo(sFrame10Press, sFrame10NoPress, sFrame10Deplete, sFrame1Mask,
            new Color(253.0F / 255.0F, 167.0F / 255.0F, 44.0F / 255.0F, 1.0F), sFrame1EffectMask, 20.0F, 3000.0F);
        sCooldownExtraInfo sFrame11ExtraInfo = new sCooldownExtraInfo(sFrame11Press, sFrame11NoPress, sFrame11Deplete, sFrame1Mask,
            new Color(253.0F / 255.0F, 167.0F / 255.0F, 44.0F / 255.0F, 1.0F), sFrame1EffectMask, 30.0F, 3000.0F);
        sBlinkExtraInfo sFrame7ExtraInfo = new sBlinkExtraInfo(sFrame7Press, sFrame7NoPress, sFrame1Mask,
            new Color(255.0F / 255.0F, 48.0F / 255.0F, 48.0F / 255.0F, 1.0F), 3.0F, 3);

        sBlinkExtraInfo sFrame12ExtraInfo = new sBlinkExtraInfo(sFrame12Press, sFrame12NoPress, sFrame1Mask,
            new Color(253.0F / 255.0F, 167.0F / 255.0F, 44.0F / 255.0F, 1.0F), 3.0F, 1);

        sCooldownExtraInfo sFrame13ExtraInfo = new sCooldownExtraInfo(sFrame13Press, sFrame13NoPress, sFrame13Deplete, sFrame1Mask,
            new Color(255.0F / 255.0F, 122.0F / 255.0F, 1.0F / 255.0F, 1.0F), sFrame1EffectMask, 0.5F, 30.0F);

        // Each button's ID is its ePowerUps value, which is both the index into m_apScannerButtons
        // and the wParam OnMessage switches on.
        MenuItemBaseData pScannerUpgrade1 = new MenuItemBaseData((int)ePowerUps.IID_SPEEDUP, "menu/scanner_upgrade1",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade2 = new MenuItemBaseData((int)ePowerUps.IID_XRAY, "menu/scanner_upgrade2",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade3 = new MenuItemBaseData((int)ePowerUps.IID_TIMEWARP, "menu/scanner_upgrade3",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade4 = new MenuItemBaseData((int)ePowerUps.IID_RECHARGE, "menu/scanner_upgrade4",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade5 = new MenuItemBaseData((int)ePowerUps.IID_RECHARGE_ROBOT, "menu/scanner_upgrade5",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade6 = new MenuItemBaseData((int)ePowerUps.IID_BAGLIGHTENER, "menu/scanner_upgrade6",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade7 = new MenuItemBaseData((int)ePowerUps.IID_MONITOR_WARNING, "menu/scanner_upgrade7",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade8 = new MenuItemBaseData((int)ePowerUps.IID_JAM, "menu/scanner_upgrade8",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade9 = new MenuItemBaseData((int)ePowerUps.IID_SMART_XRAY, "menu/scanner_upgrade9",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade10 = new MenuItemBaseData((int)ePowerUps.IID_ULTRA_XRAY, "menu/scanner_upgrade10",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerUpgrade11 = new MenuItemBaseData((int)ePowerUps.IID_ULTIMATE_XRAY, "menu/scanner_upgrade11",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pScannerMonitor = new MenuItemBaseData((int)ePowerUps.IID_SCANNER_MONITOR, "menu/scanner_upgrade12",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);

        MenuItemBaseData pHoldingPen = new MenuItemBaseData((int)ePowerUps.IID_HOLDING_PEN, "menu/scanner_upgrade13",
            m_White, false, x, y, 0, 0, 0, GameMaster.PLATE_SORTING_ORDER + 25);



        pScannerUpgrade1.UserData = sFrame1ExtraInfo;
        pScannerUpgrade2.UserData = sFrame2ExtraInfo;
        pScannerUpgrade3.UserData = sFrame3ExtraInfo;
        pScannerUpgrade4.UserData = sFrame4ExtraInfo;
        pScannerUpgrade5.UserData = sFrame5ExtraInfo;
        pScannerUpgrade6.UserData = sFrame6ExtraInfo;
        pScannerUpgrade8.UserData = sFrame8ExtraInfo;
        pScannerUpgrade9.UserData = sFrame9ExtraInfo;
        pScannerUpgrade7.UserData = sFrame7ExtraInfo;

        pScannerUpgrade10.UserData = sFrame10ExtraInfo;
        pScannerUpgrade11.UserData = sFrame11ExtraInfo;
        pScannerMonitor.UserData = sFrame12ExtraInfo;
        pHoldingPen.UserData = sFrame13ExtraInfo;

        // Every item is created up front through AddMenuItem. OnPageEnter then removes and
        // re-inserts items to choose which ones are on the page.
        m_pPauseButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pauseData);

        m_pSimPauseButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), SimPauseData);
        m_pSimPauseButton.SetText(0, 12, GameMaster.s_Instance.m_SmallSimFont, m_White, "PAUSE");
        m_pSimPauseButton.SetTextShadow(0, 2, m_Black);

        m_pLogBook = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), ItemInfoData);
        m_pSimLogBook = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), ItemLogSimData);

        m_apScannerButtons[(int)ePowerUps.IID_SPEEDUP] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade1);
        m_apScannerButtons[(int)ePowerUps.IID_XRAY] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade2);
        m_apScannerButtons[(int)ePowerUps.IID_TIMEWARP] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade3);
        m_apScannerButtons[(int)ePowerUps.IID_RECHARGE] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade4);
        m_apScannerButtons[(int)ePowerUps.IID_RECHARGE_ROBOT] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade5);
        m_apScannerButtons[(int)ePowerUps.IID_BAGLIGHTENER] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade6);
        // The two blink buttons are built as MenuBlinkItem, which GetWarningLight relies on when
        // it casts the warning slot.
        m_apScannerButtons[(int)ePowerUps.IID_MONITOR_WARNING] = (MenuEffectItem)AddMenuItem(new MenuBlinkItem(), pScannerUpgrade7);
        m_apScannerButtons[(int)ePowerUps.IID_JAM] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade8);
        m_apScannerButtons[(int)ePowerUps.IID_SMART_XRAY] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade9);
        m_apScannerButtons[(int)ePowerUps.IID_ULTRA_XRAY] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade10);
        m_apScannerButtons[(int)ePowerUps.IID_ULTIMATE_XRAY] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pScannerUpgrade11);
        m_apScannerButtons[(int)ePowerUps.IID_SCANNER_MONITOR] = (MenuEffectItem)AddMenuItem(new MenuBlinkItem(), pScannerMonitor);
        m_apScannerButtons[(int)ePowerUps.IID_HOLDING_PEN] = (MenuEffectItem)AddMenuItem(new MenuCooldownButtonItem(), pHoldingPen);


        m_hSimFooter = Resources.Load("Sprites/menu/sim_footer", typeof(Sprite)) as Sprite;

        // The achievements button is centred and sits on the same bottom row as the simulator
        // pause button.
        MenuItemBaseData AchievementsData = new MenuItemBaseData((int)eItemID.IID_ACHIEVEMENTS, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_GREEN],
           m_White, false, iWidth, GameMaster.s_Instance.GetViewHeight() - 32, 0, 0, 157, 720);

        m_pAchievementsButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), AchievementsData);
        m_pAchievementsButton.SetText(0, 12, GameMaster.s_Instance.m_SmallSimFont, m_White, "ACHIEVEMENTS");
        m_pAchievementsButton.SetTextShadow(0, 2, m_Black);

        // The plate stays hidden until the page is shown.
        m_Plate.SetActive(false);
        return true;
    }

    /// <summary>
    /// Handles taps on this page's own buttons. Upgrade buttons report through OnMessage instead.
    /// </summary>
    public override void OnTouchEnd(int buttonID)
    {
        // Handle touches on this menu page
        switch (buttonID)
        {
            case (int)eItemID.IID_PAUSE:
                // Pausing stops gameplay, music and looping sounds before the pause overlay opens;
                // the overlay page depends on simulator mode.
                GameMaster.s_Instance.Pause(true);
                GameMaster.s_Instance.PauseMusic();
                GameMaster.s_Instance.StopAllLoopingSfx();
                m_Manager.SetOverlayPage(GameMaster.s_Instance.GetSimulatorMode() ? (MenuPage)SimPauseMenu.s_Instance : PauseMenu.s_Instance);
                break;
            case (int)eItemID.IID_LOGBOOK:
                // The game is paused while the log book overlay is open, but music keeps playing.
                GameMaster.s_Instance.Pause(true);
                m_Manager.SetOverlayPage(GameMaster.s_Instance.GetSimulatorMode() ? (MenuPage)SimLogBookMenu.s_Instance : LogBookMenu.s_Instance);

                // Opening the log book while the badge is showing counts as seeing the tip. It is
                // saved right away, so OnTick's tip trigger no longer fires.
                if (m_bNewItems && Settings.s_Instance.GetIsTutorialShown((int)eTutorialId.TID_LOG_BOOK) == false)
                {
                    Settings.s_Instance.SetTutorialShown((int)eTutorialId.TID_LOG_BOOK);
                    Settings.s_Instance.Save();
                }
                break;
            case (int)eItemID.IID_ACHIEVEMENTS:
                GameMaster.s_Instance.Pause(true);
                m_Manager.SetOverlayPage(SimAchievements.s_Instance);
                break;
        }
    }

    /// <summary>
    /// Runs every frame: updates the holding pen button, animates the new-item badge, and refreshes
    /// the challenge limiter readout.
    /// </summary>
    public override void OnTick(float fTimeStep)
    {
        // do holding pen button disable
        this.m_apScannerButtons[(int)ePowerUps.IID_HOLDING_PEN].SetDisabled(!GameMaster.s_Instance.GetQueue().isIdle() || GameMaster.s_Instance.GetQueue().isHoldingPenActive() || GameMaster.s_Instance.GetQueue().GetNumPassengers() == 0);

        if (m_bNewItems == true && GameMaster.s_Instance.GetSimulatorMode() == false)
        {
            // The pop-in runs at 8 radians a second, so it goes from 3π/2 (about 4.71) to 0 in
            // about 0.59 seconds. After that the angle stays clamped at 0 while the pulse logic
            // runs.
            m_NewItemAngle -= fTimeStep * 8.0F;

            if (m_NewItemAngle < 0)
            {
                m_NewItemAngle = 0;

                //delay before pulsing starts
                m_PulseDelay -= fTimeStep;
                if (m_PulseDelay <= 0)
                {
                    m_PulseDelay = 0;

                    // A pulse takes π/16 seconds (about 0.2 s) at 16 radians a second, followed by
                    // a one second pause.
                    m_PulseAngle += fTimeStep * 16.0F;

                    if (m_PulseAngle > Mathf.PI)
                    {
                        m_PulseAngle = 0;
                        m_PulseDelay = 1.0F;
                        m_NewBadgeCounter += 1;
                        // The tip appears on the fifth finished pulse after the pop-in, about six
                        // seconds later, and only until the log book tutorial is marked shown. The
                        // counter restarts so the tip can repeat.
                        if (m_NewBadgeCounter > 4.0F && Settings.s_Instance.GetIsTutorialShown((int)eTutorialId.TID_LOG_BOOK) == false)
                        {
                            Tutorial.s_Instance.InitTutorial(11, "TIP", "<size=40><color=#4d4da1ff>LOG BOOK</color></size>\n\nA new Item has been added\nto your Logbook!\n \nWhenever a new item is added,\ntap your logbook to open it up\nand see what to watch for!", 18, false, true, true);
                            m_NewBadgeCounter = 0;
                        }

                    }
                }
            }

            // charge drops from 1 to 0 with the angle. Scale goes from 0 at 3π/2 (sin is -1 and
            // charge is 1), to 1 at π, to about 1.11 at π/2 (sin 1 times charge squared 1/9), and
            // settles at 1. Pulses then add up to 0.25.
            float charge = m_NewItemAngle / ((3.0F / 2.0F) * Mathf.PI);
            float scale = 1.0F
                + 1.0F * Mathf.Sin(m_NewItemAngle) * (charge * charge)
                + 0.25F * Mathf.Sin(m_PulseAngle);

            Vector3 pScale = m_NewBadge.transform.localScale;
            pScale.x = pScale.y = scale;
            m_NewBadge.transform.localScale = pScale;

            // The rare sprite wins whenever the rare flag is set, even if non-rare items also
            // arrived.
            m_NewBadge.GetComponent<SpriteRenderer>().sprite = (m_bNewRareItem) ? m_hRareItemBadge : m_hNewItemBadge;
            m_NewBadge.SetActive(true);
        }
        else
        {
            m_NewBadge.SetActive(false);
        }


        if (GameMaster.s_Instance.GetSimulatorMode() == false &&
            GameMaster.s_Instance.GetIsChallenge())
        {
            // Two-digit readout. For a value of 37, the tens sprite is 3 and the units sprite is
            // 7; for 5, the tens digit is hidden and only the units digit shows. Digit sprites are
            // indexed by the value, so the value needs to stay below 100.
            if (GameMaster.s_Instance.GetUpgradeRechargeLimiter() > 9)
            {
                m_UpgradeLimiterDigit1.GetComponent<SpriteRenderer>().sprite = m_ahUpgradeLimiterDigits[GameMaster.s_Instance.GetUpgradeRechargeLimiter() / 10];
                m_UpgradeLimiterDigit1.SetActive(true);
            }
            else
            {
                m_UpgradeLimiterDigit1.SetActive(false);

            }
            m_UpgradeLimiterDigit2.GetComponent<SpriteRenderer>().sprite = m_ahUpgradeLimiterDigits[GameMaster.s_Instance.GetUpgradeRechargeLimiter() % 10];


            if (GameMaster.s_Instance.GetUpgradeRechargeLimiter() > 0)
            {

                // Integer division maps the value onto stages 0 to 6 of the mission's limit. For
                // example, a value of 5 with a limit of 10 gives 30 / 10 = 3, the fourth gauge
                // sprite. A value equal to the limit gives the full stage 6, and a value of 0
                // hides the gauge.
                int iGuageBar = (GameMaster.s_Instance.GetUpgradeRechargeLimiter() * 6 /
                    GameMaster.s_Instance.GetChallengeMission().m_UpgradeLimiter);

                m_UpgradeLimiterGauge.GetComponent<SpriteRenderer>().sprite = m_ahUpgradeLimiterGauge[iGuageBar];
                m_UpgradeLimiterGauge.SetActive(true);
            }
            else
                m_UpgradeLimiterGauge.SetActive(false);
        }

        base.OnTick(fTimeStep);
    }

    /// <summary>
    /// Puts an existing upgrade button at slot position (0 to 3 in m_aButtonX) on the button row
    /// and inserts it into the page; a power-up with no button is skipped.
    /// </summary>
    public void AddScannerButton(ePowerUps button, int position)
    {
        if (m_apScannerButtons[(int)button] != null)
        {
            m_apScannerButtons[(int)button].SetPosition(m_aButtonX[position], m_ButtonY);
            InsertItem(m_apScannerButtons[(int)button], null, true);
        }
    }

    /// <summary>
    /// Returns the warning light button. The cast holds because OnInit creates that slot as a
    /// MenuBlinkItem; before OnInit runs the slot is null.
    /// </summary>
    public MenuBlinkItem GetWarningLight()
    {
        return (MenuBlinkItem)m_apScannerButtons[(int)ePowerUps.IID_MONITOR_WARNING];
    }

    /// <summary>
    /// Reports the flags set by NewItems; both return false until NewItems records an item, and
    /// again after NewItems(false).
    /// </summary>
    public bool GetNewIllegalItem()
    {
        return m_bNewIllegalItem;
    }
    public bool GetNewRareItem()
    {
        return m_bNewRareItem;
    }
    public void HiLightLogBookButton()
    {

    }
}
