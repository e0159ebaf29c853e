/*
 * Runs the R&D lab front menu page. OnInit builds the title, tiled background, footer and buttons
 * once. OnPageEnter switches the game into simulator mode and refreshes state. OnTick keeps the
 * assessment challenge button's countdown current and offers tips, and OnTouchEnd routes each
 * button ID to another page or action. Button IDs come from eItemID and are matched back in
 * OnTouchEnd, so the enum values and the IDs passed to MenuItemBaseData must stay in step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LabFront : MenuPage
{
    /// <summary>
    /// Shared instance, created by GetInstance on first request while it is still null.
    /// </summary>
    public static LabFront s_Instance = null;

    public static LabFront GetInstance()
    {
        if (s_Instance == null)
            s_Instance = new LabFront();
        return (s_Instance);
    }

    /// <summary>
    /// These values double as the button IDs handed to MenuItemBaseData in OnInit and switched on
    /// in OnTouchEnd, so changing a value changes which action a button triggers.
    /// </summary>
    enum eItemID
    {
                  IID_START = 0,
        IID_LOG_BOOK = 1,
               IID_OPTIONS = 2,
                  IID_QUIT = 3,
          IID_ACHIEVEMENTS = 4,
    IID_ASSESSMENT_CHALLENGE = 5,
                   IID_INFO = 6
    }

    MenuButtonItem m_pStart;
    MenuButtonItem m_pQuitButton;
    MenuButtonItem m_pAchievementsButton;

    MenuButtonItem m_pAssessmentChallenge;

    MenuButtonItem m_pInfo;

    /// <summary>
    /// Set once a tip has been attempted during this visit, so the questionnaire tip is tried at
    /// most once; OnPageEnter resets it.
    /// </summary>
    bool m_bTutorialShown;

    /// <summary>
    /// Rebuilds the challenge button's presence, text and enabled state from the last challenge
    /// time. The button is always removed first and reinserted only when the sim level is above
    /// zero, so at level zero it stays hidden. OnPageEnter and every OnTick call this.
    /// </summary>
    public void UpdateAssessmentChallengeButton()
    {
        GameMaster pGame = GameMaster.s_Instance;
        RemoveItem(m_pAssessmentChallenge);

        if (pGame.GetSimLevel() > 0)
        {
            InsertItem(m_pAssessmentChallenge, null);

            // The next challenge opens 604800 units after the last one; the countdown below treats
            // these units as seconds, which makes the wait seven days.
            double NextChallengeDate = pGame.GetLastAssessmentChallengeDate() + (7.0f * 24.0f * 60.0f * 60.0f);
            double RemainingDate = NextChallengeDate - GameMaster.time();
            // Once the wait has passed, the button shows its plain title and is enabled; otherwise
            // it is greyed, disabled and shows the time left.
            if (RemainingDate <= 0.0f)
            {
                m_pAssessmentChallenge.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, s_White, "BIG PLANE CHALLENGE");
                m_pAssessmentChallenge.SetDisabled(false);
            }
            else
            {
                // The value is cast to int before dividing, so all four parts truncate. h counts
                // total hours, not the hours left after whole days: for 90061 remaining, d=1,
                // h=25, m=1501-1500=1 and s=1.
                int d = (int)RemainingDate / 60 / 60 / 24;
                int h = (int)RemainingDate / 60 / 60;
                int m = (int)RemainingDate / 60 - h * 60;
                int s = (int)RemainingDate % 60;
                string RemainingText;
                // Only waits of two or more whole days are shown in days; with d at 1, as in the
                // example above, the text reads 25 hours 1 minutes and 1 seconds.
                if (d > 1)
                {
                    RemainingText = string.Format("<size=36>BIG PLANE CHALLENGE</size>\nUnlocks in {0} days", d);
                }
                else
                {
                    RemainingText = string.Format("<size=36>BIG PLANE CHALLENGE</size>\nUnlocks in {0} hours {1} minutes and {2} seconds", h, m, s);
                }
                m_pAssessmentChallenge.SetText(0, 8, GameMaster.s_Instance.m_SmallSimFont, s_Grey, RemainingText);
                m_pAssessmentChallenge.SetDisabled(true);
            }
        }
    }

    public override void OnPageEnter(MenuPage pParent)
    {
        GameMaster GM = GameMaster.s_Instance;

        // Reset so the tips in OnTick may be tried again on this visit.
        m_bTutorialShown = false;
        GM.SetSimulatorMode(true);

        m_Manager.SetStaticPage(null);

        UpdateAssessmentChallengeButton();
        // Hidden on entry; OnTick keeps ticking the wallet every frame.
        GM.GetWallet().Hide();

        // The base entry runs last, after simulator mode and the challenge button are set up.
        base.OnPageEnter(pParent);
    }

    // Called when the menu is first loaded, called only once
    // Return TRUE to finish loading and make Visible, FALSE to stay un-initialized (useful for async loading and loading from web)
    public override bool OnInit()
    {
        // w and h are half the view width and height, used as the screen centre. The three stacked
        // buttons start 120 below centre and step 116 apart, so a 1024-high view puts them at 632,
        // 748 and 864.
        int w = GameMaster.s_Instance.GetViewWidth() >> 1;
        int h = GameMaster.s_Instance.GetViewHeight() >> 1;

        int OptionsButtonY = h + 120;

        m_Plate = GameObject.Find("LabFront");

        GameObject body = GameObject.Find("LabFront/Title");

        // Center texts
        Vector3 pos = body.transform.localPosition;
        pos.x = w;
        pos.y = 20.0f;
        body.transform.localPosition = pos;

        body = GameObject.Find("LabFront/Bg");

        // Stretch layers background
        Vector3 newpos = pos;
        newpos.y = 0.0f;
        body.transform.localPosition = newpos;
        // Copies the background row every 32 units down until it passes the view height. Each pass
        // clones the latest copy and parents it to the plate without keeping its world position.
        while (newpos.y < GameMaster.s_Instance.GetViewHeight())
        {
            newpos.y += 32.0f;
            body = GameObject.Instantiate(body, newpos, Quaternion.identity);
            body.transform.SetParent(m_Plate.transform, false);
        }

        // newpos.x still holds the centre x taken from the title here. The footer sits 32 above
        // the bottom and is stretched horizontally by view width / 32, so a 1024-wide view scales
        // it by 32.
        body = GameObject.Find("LabFront/Footer");
        newpos.y = GameMaster.s_Instance.GetViewHeight() - 32;
        body.transform.localPosition = newpos;
        newpos.x = (float)GameMaster.s_Instance.GetViewWidth() / 32.0f;
        newpos.y = 1.0f;
        body.transform.localScale = newpos;

        body = GameObject.Find("LabFront/Intro");

        // Center texts
        newpos.x = w;
        newpos.y = h - 80;
        body.transform.localPosition = newpos;


        MenuItemBaseData MenuData = new MenuItemBaseData((int)eItemID.IID_START, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_GREEN],
            s_White, false, w, OptionsButtonY, 0, 0, 2 + 32);

        m_pStart = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), MenuData);
        m_pStart.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, s_White, "START");
        m_pStart.SetTextShadow(0, 2, s_Black);

        OptionsButtonY += 116;

        MenuItemBaseData pInfoData = new MenuItemBaseData((int)eItemID.IID_INFO,
                GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_L], s_White, false, w, OptionsButtonY);

        m_pInfo = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pInfoData);
        m_pInfo.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, s_White, "TELL ME MORE!");
        m_pInfo.SetTextShadow(0, 2, s_Black);

        OptionsButtonY += 116;

        MenuItemBaseData pChallengeData = new MenuItemBaseData((int)eItemID.IID_ASSESSMENT_CHALLENGE,
                GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_RED], s_White, false, w, OptionsButtonY);

        m_pAssessmentChallenge = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pChallengeData);
        m_pAssessmentChallenge.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, s_White, "ASSESSMENT CHALLENGE");
        m_pAssessmentChallenge.SetTextShadow(0, 2, s_Black);

        // Footer row: the log book sits at the right, quit at the left (x 104) and achievements in
        // the centre, all 32 above the bottom edge. The log book button keeps no field because it
        // is only handled by its ID.
        MenuItemBaseData pLogData = new MenuItemBaseData((int)eItemID.IID_LOG_BOOK, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.RANDLAB_ITEMLOG_ICON], s_White, false,
            GameMaster.s_Instance.GetViewWidth() - 104,
            GameMaster.s_Instance.GetViewHeight() - 32, 0, 0, 156);

        AddMenuItem(new MenuButtonItem(), pLogData);



        MenuItemBaseData pQuitData = new MenuItemBaseData((int)eItemID.IID_QUIT, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_RED], s_White, false,
            104, GameMaster.s_Instance.GetViewHeight() - 32, 0, 0, 155);

        m_pQuitButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pQuitData);
        m_pQuitButton.SetText(0, 12, GameMaster.s_Instance.m_SmallSimFont, s_White, "EXIT R&D LAB");
        m_pQuitButton.SetTextShadow(0, 2, s_Black);

        MenuItemBaseData pAchievementsData = new MenuItemBaseData((int)eItemID.IID_ACHIEVEMENTS, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_GREEN], s_White, false,
            w, GameMaster.s_Instance.GetViewHeight() - 32, 0, 0, 157);

        m_pAchievementsButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), pAchievementsData);
        m_pAchievementsButton.SetText(0, 12, GameMaster.s_Instance.m_SmallSimFont, s_White, "ACHIEVEMENTS");
        m_pAchievementsButton.SetTextShadow(0, 2, s_Black);

        // The plate is left inactive after building, and returning true marks loading as complete.
        m_Plate.SetActive(false);

        return (true);
    }

    /// <summary>
    /// Maps the released button's ID back to eItemID; IDs with no case are ignored.
    /// </summary>
    override public void OnTouchEnd(int buttonID)
    {
        GameMaster GM = GameMaster.s_Instance;

        switch ((eItemID)buttonID)
        {
            default: break;

            case eItemID.IID_START:
                {
                    // Players past sim level zero choose a mission; players at level zero go
                    // straight to a start-day page for the current sim day at the simulator
                    // airport.
                    if (GM.GetSimLevel() > 0)
                        m_Manager.SetPage(SimMissionSelect.s_Instance);
                    else
                    {
                        SimStartDay.s_Instance.SetStartDayArgs(0, GM.GetSimDay(), false, (int)eAirports.AP_SIM);
                        m_Manager.SetPage(SimStartDay.s_Instance);
                    }
                    break;
                }

            case eItemID.IID_ASSESSMENT_CHALLENGE:
                {
                    // The challenge pushes the start-day page rather than replacing the current
                    // one, and passes 2 where START passes the current sim day.
                    SimStartDay.s_Instance.SetStartDayArgs(0, 2, false, (int)eAirports.AP_SIM);
                    m_Manager.PushPage(SimStartDay.s_Instance);
                    break;
                }

            case eItemID.IID_INFO:
                {
                    // Opens a web page in the external browser, with the player's id token
                    // appended to the path.
                    Application.OpenURL("https://www.game.example/en/color-detection-evaluation/" + Settings.s_Instance.GetIdToken());
                    break;
                }

            case eItemID.IID_LOG_BOOK:
                {
                    // The log book and achievements open as overlays on top of this page.
                    m_Manager.SetOverlayPage(SimLogBookMenu.s_Instance);
                    break;
                }

           case eItemID.IID_ACHIEVEMENTS:
                {
                    m_Manager.SetOverlayPage(SimAchievements.s_Instance);
                    break;
                }

            case eItemID.IID_QUIT:
                {
                    // Leaves the lab by replacing this page with the main menu.
                    m_Manager.SetPage(MainMenu.s_Instance);

                    break;
                }
        }
    }

    // Called by menu manager when it is time to perform per frame internal lofic/animation
    override public void OnTick(float fTimeStep)
    {
        GameMaster GM = GameMaster.s_Instance;

        // Refreshed every frame so the countdown text stays current and the button enables as soon
        // as the wait ends.
        UpdateAssessmentChallengeButton();

        base.OnTick(fTimeStep);

        GM.GetWallet().Tick(fTimeStep);

        // Tips are only tried while no page wipe is running. The general lab tip takes
        // priority, and the questionnaire tip is tried only if the general one did not start
        // during this entry.
        if (m_Manager.GetState() == eWipeState.WS_IDLE)
        {
            if (Tutorial.s_Instance.InitTutorial(
                (int)eTutorialId.TID_EXPLAIN_LAB, "TIP", "<size=40><color=#bc0000ff>R&D LAB</color></size>\n\nTHE R&D LAB HAS TONS\nOF NEW LEVELS, CHALLENGES, ACHIEVEMENTS,\nLEGAL AND PROHIBITED ITEMS.\n \nPLUS SOME OF THE RULES HAVE CHANGED\nTO MAKE THE R&D LAB\nFUN AND CHALLENGING!", 29, false, false, false))
            {
                // Once the lab tip starts, the flag blocks the questionnaire tip for the rest of
                // this visit.
                m_bTutorialShown = true;
            }
            else if (!m_bTutorialShown)
            {
                // The flag is set whether or not this call starts the tip, so the tip is attempted
                // only once per visit.
                Tutorial.s_Instance.InitTutorial(
                (int)eTutorialId.TID_LAB_HELP, "TIP", "<size=40><color=#bc0000ff>WANNA HELP OUT?</color></size>\n\nPLEASE TAKE THE TIME TO ANSWER\nA FEW ANONYMOUS QUESTIONS\nAND TAKE A FUN COLOR TEST.\n\nYOUR PARTICIPATION CAN IMPROVE\nACTUAL AIRPORT SECURITY!", 48, false, false, false);
                m_bTutorialShown = true;
            }
        }

        base.OnTick(fTimeStep);
    }

    public void AwardBucks(int bucks)
    {
        // Every call is logged, but only positive amounts reach the wallet; zero and negative
        // awards do nothing else.
        Debug.LogFormat("Award {0} bucks", bucks);
        if (bucks > 0)
        {
            GameMaster.s_Instance.GetWallet().AwardBucks(bucks, 0, new Vector2(0.0f, 0.0f), 2.0f, 0.7f);
        }
    }
}
