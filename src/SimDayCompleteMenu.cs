/*
 * Shows the end-of-day results page for a sim day, covering score, personal best, rating stars, a
 * bucks count-down and a Continue button. A caller first picks one of the four condition methods,
 * which sets the exit reason and status, and then the page is entered. OnInit finds and places the
 * scene objects once and hides them. OnPageEnter fills them in from GameMaster and starts the
 * wallet award. OnTick counts the bucks text down while the wallet waits. OnTouchEnd leaves for
 * the mission select, flash challenge or results page, depending on the exit reason and challenge
 * type.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimDayCompleteMenu : MenuPage
{
    /// <summary>
    /// Created lazily by GetInstance, which hands back the same object on every later call.
    /// </summary>
    public static SimDayCompleteMenu s_Instance = null;

    private enum eReason {
        SUCCESS, TIMES_UP, SECURITY_BREACH, FALSE_POSITIVE
    }

    /// <summary>
    /// Left at its default of SUCCESS, the first enum value, if no condition method ran before the
    /// page is entered.
    /// </summary>
    private eReason m_ExitReason;
    /// <summary>
    /// Sent to analytics on page enter. It stays null unless a condition method has set it.
    /// </summary>
    private string  m_ExitStatus;

    /// <summary>
    /// Today's score, copied in OnPageEnter. OnTick counts it down in the text.
    /// </summary>
    private int     m_NewBucks;
    /// <summary>
    /// Count-down progress: 0 means the full amount is shown and 1 means zero is shown and the bill
    /// is hidden.
    /// </summary>
    private float   m_Timer;

    /// <summary>
    /// Reset to 2 seconds whenever m_Timer reaches 1, and counted down while it stays there.
    /// </summary>
    private float   m_WipeOutDelay;

    /// <summary>
    /// Seconds OnTick waits, counted only while the overlay is idle, before the count-down may
    /// advance.
    /// </summary>
    private float   m_WipeInDelay;

    private GameObject m_PlateHeader;

    private GameObject m_Message;

    private GameObject m_Bill;
    private GameObject m_NewBucksText;
    /// <summary>
    /// The three rating stars, placed and stored by OnInit.
    /// </summary>
    private GameObject[] m_aShields                   = new GameObject[3];

    private MenuButtonItem m_pContinueButton;

    /// <summary>
    /// Values are the button IDs handed back to OnTouchEnd.
    /// </summary>
    private enum eItemID : int {
        IID_CONTINUE,
    };

    public SimDayCompleteMenu()
    {
    }

    public static SimDayCompleteMenu GetInstance()
    {
        if (s_Instance == null)
            s_Instance = new SimDayCompleteMenu();

        return s_Instance;
    }

    public override void OnPageEnter(MenuPage pParent)
    {
        GameMaster gm = GameMaster.s_Instance;

        // UpdateHighScore runs before the personal best is read below, so the text shows the value
        // after this update.
        GameMaster.s_Instance.UpdateHighScore();
        GameMaster.s_Instance.StopAllLoopingSfx();
        GameMaster.s_Instance.StopMusic();

        // m_ExitStatus must already be set by a condition method, or null is reported.
        Analytics.getInstance()
            .reportDayStatistics(
                    GameMaster.s_Instance.GetCurrentDay(), 
                    m_ExitStatus, 
                    GameMaster.s_Instance.GetCareerLevel(), 
                    GameMaster.s_Instance.GetGameTime()
            );

        m_Message.GetComponent<Text>().text = "<size=36>SCORE: " + gm.GetScore().ToString("N0") + "</size>" +
                                      "\nPERSONAL BEST: " +
                                      gm.GetSimLevelHighScore(gm.GetCurrentLevel(), gm.GetCurrentDay()).ToString("N0");

        base.OnPageEnter(pParent);

        m_NewBucks = GameMaster.s_Instance.GetScore();

        // With a positive score the timer starts at 0 and the wallet awards the bucks from just
        // above the bill. Otherwise the timer starts at 1, so the bill is hidden, the text reads 0
        // and the wallet only wipes in.
        if (m_NewBucks > 0)
        {
            m_Timer = 0.0f;
            m_WipeInDelay = 0.5f;
            m_WipeOutDelay = 2.0f;

            GameMaster.s_Instance.GetWallet().AwardBucks(m_NewBucks, 0, new Vector2(GameMaster.s_Instance.GetViewCenter().x, GameMaster.s_Instance.GetViewCenter().y + 130.0f + 36.0f - 44.0f), 2.0f, 0.7f);
        }
        else
        {
            m_Timer = 1.0f;
            m_WipeInDelay = 1.0f;
            m_WipeOutDelay = 2.0f;

            GameMaster.s_Instance.GetWallet().WipeIn();
        }

        // Stars appear only for a successful, non-assessment day. A star is filled and white when
        // the rating is above its index, else empty and tinted half-opaque black. A rating of 2,
        // for example, fills stars 0 and 1 and leaves star 2 empty.
        if (m_ExitReason == eReason.SUCCESS && GameMaster.s_Instance.GetCurrentSimGameDay().m_eSimChallenge != eSimChallenge.SCI_ASSESSMENT)
        {
            for (int wIndex = 0; wIndex < 3; wIndex++)
            {
                m_aShields[wIndex].GetComponent<SpriteRenderer>().enabled = true;
                m_aShields[wIndex].GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.GetRating() > wIndex ? GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_STAR_FILLED] : GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_STAR_EMPTY_BLUE];
                m_aShields[wIndex].GetComponent<SpriteRenderer>().color = GameMaster.s_Instance.GetRating() > wIndex ? s_White : s_BlackHalfOpaque;
            }
        }
        else
        {
            for (int wIndex = 0; wIndex < 3; wIndex++)
            {
                m_aShields[wIndex].GetComponent<SpriteRenderer>().enabled = false;
            }
        }

        switch (m_ExitReason)
        {
            case eReason.SUCCESS:
                m_PlateHeader.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_LEVELCOMPLETE_ILLUSTRATION];

                // On a successful assessment, the personal-best text set above is replaced with
                // the previous assessment best.
                if (gm.isAssessmentLevel())
                {
                    m_Message.GetComponent<Text>().text = "<size=36>SCORE: " + gm.GetScore().ToString("N0") + "</size>" +
                                      "\nPREVIOUS BEST: " +
                                      gm.GetAssessmentChallengeHiScore().ToString("N0");
                }

                break;
            case eReason.TIMES_UP:
                m_PlateHeader.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TIMESUP_ILLUSTRATION];
                break;
            case eReason.SECURITY_BREACH:
                m_PlateHeader.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_SECURITYBREACH_ILLUSTRATION];
                break;
            case eReason.FALSE_POSITIVE:
                m_PlateHeader.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_FALSEPOSITIVES_ILLUSTRATION];
                break;
        }

        // Assessment completion, which raises the best score, is recorded and saved once the
        // message above has shown the previous best.
        if (m_ExitReason == eReason.SUCCESS && gm.isAssessmentLevel())
        {
            gm.AssessmentChallengeCompleted();
            gm.Save(false, false);
        }
    }

    public void OutOfTimeCondition()
    {
        m_ExitReason = eReason.TIMES_UP;
        m_ExitStatus = "OUT_OF_TIME";
    }

    public void SecurityBreachCondition()
    {
        m_ExitReason = eReason.SECURITY_BREACH;
        m_ExitStatus = "SECURITY_BREACH";
    }

    public void SuccessCondition()
    {
        m_ExitReason = eReason.SUCCESS;
        m_ExitStatus = "COMPLETED";
    }
    public void FalsePositiveCondition()
    {
        m_ExitReason = eReason.FALSE_POSITIVE;
        m_ExitStatus = "FALSE_POSITIVE";
    }
    public override bool OnInit()
    {
        // The shift halves the view size to give the centre point that every element below is
        // placed around.
        int wWidth = GameMaster.s_Instance.GetViewWidth() >> 1;
        int wHeight = GameMaster.s_Instance.GetViewHeight() >> 1;

        m_FadePlate = GameObject.Find("SimDayCompleteMenuFadePlate");
        Vector3 wPosition = m_FadePlate.transform.localPosition;
        wPosition.x = wWidth;
        wPosition.y = wHeight;
        m_FadePlate.transform.localPosition = wPosition;
        // The fade plate is scaled to the full view size so it covers the whole screen.
        wPosition.x = GameMaster.s_Instance.GetViewWidth();
        wPosition.y = GameMaster.s_Instance.GetViewHeight();
        m_FadePlate.transform.localScale = wPosition;

        m_Plate = GameObject.Find("SimDayCompleteMenu");

        m_PlateHeader = GameObject.Find("SimDayCompleteMenu/PlateHeader");
        wPosition.x = wWidth;
        wPosition.y = wHeight - 160 - 44;
        m_PlateHeader.transform.localPosition = wPosition;

        GameObject wPlateBody = GameObject.Find("SimDayCompleteMenu/PlateBody");
        wPosition.x = wWidth;
        wPosition.y = wHeight + 138;
        wPlateBody.transform.localPosition = wPosition;

        // The z of 1 set here carries into every later position, because wPosition is reused.
        wPosition.x = wPosition.z = 1.0f;
        // Stretches the body to 382 units tall whatever the sprite's height. A 100-pixel sprite,
        // for example, gets a y scale of 3.82.
        wPosition.y = 382.0f / wPlateBody.GetComponent<SpriteRenderer>().sprite.rect.height;
        wPlateBody.transform.localScale = wPosition;

        GameObject wPlateBottom = GameObject.Find("SimDayCompleteMenu/PlateBottom");
        wPosition.x = wWidth;
        wPosition.y = wHeight + 280 + 44;
        wPlateBottom.transform.localPosition = wPosition;

        m_Bill = GameObject.Find("SimDayCompleteMenu/Bill");
        wPosition.x = wWidth;
        // Half the sprite height is added so the bill's top edge sits at wHeight + 130 - 44.
        wPosition.y = wHeight + 130 + m_Bill.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f - 44.0f;
        m_Bill.transform.localPosition = wPosition;

        for (int wIndex = 0; wIndex < 3; wIndex++) {
            GameObject wShield = GameObject.Find("SimDayCompleteMenu/RatingStar" + wIndex);
            // Places the stars 60 units apart at x = centre - 60, centre and centre + 60.
            wPosition.x = wWidth - 60 + 60 * wIndex;
            wPosition.y = wHeight - 40 - 44;
            wShield.transform.localPosition = wPosition;

            m_aShields[wIndex] = wShield;
        }
        m_NewBucksText = GameObject.Find("SimDayCompleteMenu/NewBucks");
        wPosition.x = wWidth;
        wPosition.y = wHeight + 80 - 44;
        m_NewBucksText.transform.localPosition = wPosition;

        m_Message = GameObject.Find("SimDayCompleteMenu/Message");
        wPosition.x = wWidth;
        wPosition.y = wHeight - 43;
        m_Message.transform.localPosition = wPosition;

        int wBottomButtonY = wHeight + 282 - 44;

        MenuItemBaseData wData = new MenuItemBaseData((int)eItemID.IID_CONTINUE, GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_CONTINUE_BUTTON], MenuPage.s_White, false,
            wWidth, wBottomButtonY, 0, 0, 0, 2150);
        m_pContinueButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), wData);
        m_pContinueButton.SetText(0, 28, GameMaster.s_Instance.m_BigSimFont, MenuPage.s_White, "CONTINUE");
        m_pContinueButton.SetTextShadow(0,  2, MenuPage.s_Black);
        // Both plates start inactive and stay hidden until the page is shown.
        m_Plate.SetActive(false);
        m_FadePlate.SetActive(false);
        
        return true;
    }

    public override void OnTouchEnd(int buttonID)
    {
        GameMaster gm = GameMaster.s_Instance;
        switch ((eItemID)buttonID)
        {
            case eItemID.IID_CONTINUE:
                {
                    // The overlay and wallet are cleared before the next page is pushed.
                    m_Manager.ClearOverlayPage(0);
                    gm.GetWallet().WipeOut();

                    if (m_ExitReason == eReason.SUCCESS)
                    {
                        // Assessment days save and go back to mission select. Other successful
                        // days go on to the flash challenge.
                        if (gm.GetCurrentSimGameDay().m_eSimChallenge == eSimChallenge.SCI_ASSESSMENT)
                        {
                            gm.Save(false, false);
                            m_Manager.PushPage(SimMissionSelect.s_Instance);
                        }
                        else
                        {
                            m_Manager.PushPage(SimFlashChallenge.s_Instance);
                        }
                    }
                    else
                    {
                        // The play-again condition is set before SimResults is pushed, so that
                        // page sees it on entry.
                        SimResults.s_Instance.PlayAgainCondition();
                        m_Manager.PushPage(SimResults.s_Instance);
                    }
                }
                break;
        }
    }

    public override void OnTick(float fTimeStep)
    {
        base.OnTick(fTimeStep);

        // The bill shows only while the count-down runs.
        m_Bill.GetComponent<SpriteRenderer>().enabled = m_Timer < 1.0f;
        // Scales the score by the remaining share of the timer. With 1000 bucks and m_Timer 0.25,
        // the text reads 750.
        int wNewBucks = (int)(m_NewBucks * (1 - m_Timer));

        // The timer can pass 1 for one tick before it is clamped below. At 1.03, for example, the
        // value would be -30, so it is held at 0.
        if (wNewBucks < 0)
        {
            wNewBucks = 0;
        }

        m_NewBucksText.GetComponent<Text>().text = wNewBucks.ToString("N0");


        // Nothing below runs during a wipe or while a tutorial page is open. That pauses both the
        // tip request and the count-down.
        if (m_Manager.GetOverlayState() == eWipeState.WS_IDLE && m_Manager.GetTutorialPage() == null)
        {
            Tutorial.s_Instance.InitTutorial((int)eTutorialId.TID_RATINGS, "TIP", "<size=36><color=#ff0000ff>RATINGS</color></size>" +
                                                "\nTRY TO GET A PERFECT RATING!" +
                                                "\n " +
                                                "\nMISSION COMPLETE = 1 STAR." +
                                                "\nLESS THAN 3 MISTAKES = 2 STARS." +
                                                "\nPERFECT! = 3 STARS.", 27, false, false, false);

            m_WipeInDelay -= fTimeStep;
            if (m_WipeInDelay < 0.0f)
            {
                // Clamps an overshoot back to exactly 1 and restarts the 2-second hold.
                if (m_Timer > 1.0f)
                {
                    m_Timer = 1.0f;
                    m_WipeOutDelay = 2.0f;
                }
                else if (m_Timer == 1.0f)
                {
                    m_WipeOutDelay -= fTimeStep;
                }
                else if (GameMaster.s_Instance.GetWallet().GetAwardState() == eAwardBucksState.ABS_WAIT_COUNT)
                {
                    m_Timer += fTimeStep * 0.5f;
                }
            }
        }
    }
    public override void SetFade(float fFade)
    {
        // A fade of 0 turns the plate off rather than leaving a transparent sprite active.
        if (fFade != 0.0f)
        {
            Color fadeColor = m_FadePlate.GetComponent<SpriteRenderer>().color;
            fadeColor.a = fFade;
            m_FadePlate.GetComponent<SpriteRenderer>().color = fadeColor;
            m_FadePlate.SetActive(true);
        }
        else
        {
            m_FadePlate.SetActive(false);
        }
    }
    public override void SetWipeIn(float fTime)
    {
        Vector3 wPosition = m_Plate.transform.localPosition;
        // Moves the page vertically by fTime view heights. At fTime 0 it sits at y 0, and at 0.5
        // with an 1136-unit view it sits 568 units down.
        wPosition.y = GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = wPosition;
    }
    public override void SetWipeOut(float fTime)
    {
        Vector3 wPosition = m_Plate.transform.localPosition;
        // Uses the same mapping as SetWipeIn, so the wipe-out offset follows fTime the same way.
        wPosition.y = GameMaster.s_Instance.GetViewHeight() * fTime;
        m_Plate.transform.localPosition = wPosition;
    }
}
