/*
 * Drives one guard sprite through a small state machine of idle, hop, stop/go, grab, knock-out,
 * bag-check and panic states. Public action methods ask for transitions. InitState does each
 * state's one-time entry work: sprite, timers, HUD and sound calls. Tick, which the class never
 * calls on itself, runs the countdowns and moves the sprite. The sprite table is static and shared
 * by all guards, and it must be filled by Initialize before any guard sets an animation. The bag
 * check is a chain: rummage, present the result, toss the bag, then idle at the scanner.
 */
using UnityEngine;
 
public class Guard : MonoBehaviour
{
    private SpriteRenderer m_SpriteRenderer;
    /// <summary>
    /// Sprite table indexed as [airport id][(int)eGuardAnims], shared by every Guard instance;
    /// Initialize must run before any lookup.
    /// </summary>
    private static Sprite[][] s_aaAnims;

    public Guard() { }

    void Start()
    {
        // Clears the bag and passenger references so a new guard does not start with a leftover
        // target.
        m_BagToCheck = null;
        m_GrabbedPassenger = null;
        // Cached here because SetCurrentAnimation writes straight to it; an animation set before
        // Start has run would find this still null.
        m_SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Fills slot 0 from the default folder, copies those references into every other airport row,
    /// then overwrites three rows from their own folders, so an airport without its own set shows
    /// the default sprites.
    /// </summary>
    public static void     Initialize()
    {
        s_aaAnims            = new Sprite[(int)eAirports.NUM_AIRPORTS][];

        s_aaAnims[0]         = new Sprite[(int)eGuardAnims.NUM_GUARD_ANIMS];
        s_aaAnims[0][(int)eGuardAnims.GA_GO] = Resources.Load("Sprites/agents/default/Agent_go"      , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_GRAB] = Resources.Load("Sprites/agents/default/Agent_grab"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_KICK] = Resources.Load("Sprites/agents/default/Agent_kick"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_PANIC] = Resources.Load("Sprites/agents/default/Agent_panic"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_POINT] = Resources.Load("Sprites/agents/default/Agent_point"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_PUNCH] = Resources.Load("Sprites/agents/default/Agent_punch"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_READY] = Resources.Load("Sprites/agents/default/Agent_react"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_READY_2] = Resources.Load("Sprites/agents/default/Agent_react2"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_RUMMAGE] = Resources.Load("Sprites/agents/default/Agent_rummage_1", typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_RUMMAGE_2] = Resources.Load("Sprites/agents/default/Agent_rummage_2", typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_SHRUG] = Resources.Load("Sprites/agents/default/Agent_shrug1"  , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_SHRUG_2] = Resources.Load("Sprites/agents/default/Agent_Shrug2"  , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_STAND] = Resources.Load("Sprites/agents/default/Agent_stand"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_STOP] = Resources.Load("Sprites/agents/default/Agent_stop"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_THROW] = Resources.Load("Sprites/agents/default/Agent_throw"    , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_TOSS_BAG_LEFT] = Resources.Load("Sprites/agents/default/Agent_tossbagleft", typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_TOSS_BAG_RIGHT] = Resources.Load("Sprites/agents/default/Agent_tossbagright", typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_UPPERCUT] = Resources.Load("Sprites/agents/default/Agent_uppercut" , typeof(Sprite)) as Sprite;
        s_aaAnims[0][(int)eGuardAnims.GA_WAIT_BAG] = Resources.Load("Sprites/agents/default/Agent_waitbag"  , typeof(Sprite)) as Sprite;

        // Starts at 1 because row 0 is the source; each row is a new array, so later overrides in
        // one row leave the default row and the other rows untouched.
        for (int i=1;i<(int)eAirports.NUM_AIRPORTS;i++)
        {
            s_aaAnims[i]     = new Sprite[(int)eGuardAnims.NUM_GUARD_ANIMS];

            for (int j=0;j<(int)eGuardAnims.NUM_GUARD_ANIMS;j++)
                s_aaAnims[i][j] = s_aaAnims[0][j];
        }

        // These run after the copy loop so they replace the defaults; a path that Resources.Load
        // cannot find leaves null in that slot instead of the default sprite.
        LoadAnimSet((int)eAirports.AP_MOON, "moonbase");
        LoadAnimSet((int)eAirports.AP_NORTH_POLE, "northpole");
        LoadAnimSet((int)eAirports.AP_SIM, "lab");
    }

    /// <summary>
    /// Overwrites all nineteen named slots of one airport row; the row must already be allocated,
    /// which Initialize's copy loop does first.
    /// </summary>
    private static void    LoadAnimSet(int nAirportId, string sFolder)
    {
        string sPath = "Sprites/agents/" + sFolder + "/";

        s_aaAnims[nAirportId][(int)eGuardAnims.GA_GO] = Resources.Load(sPath + "Agent_go"           , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_GRAB] = Resources.Load(sPath + "Agent_grab"         , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_KICK] = Resources.Load(sPath + "Agent_kick"         , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_PANIC] = Resources.Load(sPath + "Agent_panic"        , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_POINT] = Resources.Load(sPath + "Agent_point"        , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_PUNCH] = Resources.Load(sPath + "Agent_punch"        , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_READY] = Resources.Load(sPath + "Agent_react"        , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_READY_2] = Resources.Load(sPath + "Agent_react2"       , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_RUMMAGE] = Resources.Load(sPath + "Agent_rummage_1"    , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_RUMMAGE_2] = Resources.Load(sPath + "Agent_rummage_2"    , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_SHRUG] = Resources.Load(sPath + "Agent_shrug1"       , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_SHRUG_2] = Resources.Load(sPath + "Agent_Shrug2"       , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_STAND] = Resources.Load(sPath + "Agent_stand"        , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_STOP] = Resources.Load(sPath + "Agent_stop"         , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_THROW] = Resources.Load(sPath + "Agent_throw"        , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_TOSS_BAG_LEFT] = Resources.Load(sPath + "Agent_tossbagleft"  , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_TOSS_BAG_RIGHT] = Resources.Load(sPath + "Agent_tossbagright" , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_UPPERCUT] = Resources.Load(sPath + "Agent_uppercut"     , typeof(Sprite)) as Sprite;
        s_aaAnims[nAirportId][(int)eGuardAnims.GA_WAIT_BAG] = Resources.Load(sPath + "Agent_waitbag"      , typeof(Sprite)) as Sprite;
    }



    /// <summary>
    /// The position given here becomes m_vOldPos, the baseline for the READY hop and the breach
    /// jitter. The mode then picks the idle state that EndSecurityBreach will also return to.
    /// </summary>
    public void         Init(eGuardMode eGuardMode, Vector3 vPos)
    {
        m_eGuardMode                  = eGuardMode;
        m_vOldPos                     = vPos;
        gameObject.transform.localPosition      = vPos;

        switch (m_eGuardMode)
        {
            case global::eGuardMode.GM_WATCHQUEUE : {InitState(eGuardState.GS_IDLEQ   ); break;}
            case global::eGuardMode.GM_WATCHSCANNER: {InitState(eGuardState.GS_IDLESCAN); break;}
            default:                         {InitState(eGuardState.GS_IDLE    ); break;}
        }
    }

    public Vector3      GetPos()
    {
        return gameObject.transform.localPosition;
    }

    /// <summary>
    /// Plays the knock sound and enters the timed THROWLEFT state, which returns to GS_IDLE after
    /// 0.5 s of Tick time.
    /// </summary>
    public void         ThrowLeft()
    {
        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_GUARD_KNOCK);
        InitState(eGuardState.GS_THROWLEFT);
    }
    public void         ThrowRight()
    {
        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_GUARD_KNOCK);
        InitState(eGuardState.GS_THROWRIGHT);
    }

    /// <summary>
    /// The grab does not start at once. The guard first hops in GS_READY for 0.5 s, and only then
    /// does GS_GRAB's entry use m_GrabbedPassenger, so the passenger must still be valid by then.
    /// </summary>
    public void         Grab(Passenger Passenger)
    {
        m_GrabbedPassenger  = Passenger;
        m_eStateAfterReady  = eGuardState.GS_GRAB;

        InitState(eGuardState.GS_READY);
    }
    /// <summary>
    /// Ignored while a bag is being rummaged or presented, so a waiting request cannot cut a bag
    /// check short.
    /// </summary>
    public void         WaitBag()
    {
        if (   (m_eGuardState != eGuardState.GS_CHECKBAG)
            && (m_eGuardState != eGuardState.GS_CHECK_BAG_PRESENT))
        {
            m_eStateAfterReady  = eGuardState.GS_WAIT_BAG;
            InitState(eGuardState.GS_READY);
        }
    }
    /// <summary>
    /// A plain hop that lands back in GS_IDLE.
    /// </summary>
    public void         Ready()
    {
        m_eStateAfterReady  = eGuardState.GS_IDLE;

        InitState(eGuardState.GS_READY);
    }

    /// <summary>
    /// Returns whether the queue may advance: the aircraft is ready, it is not almost full or no
    /// passenger is picking up bags, nobody stands at the scanner, and there is no breach. As a
    /// side effect it shows the go or stop pose, except during a breach or a READY hop, whose own
    /// flow must not be cut off.
    /// </summary>
    public bool         CanIWalk()
    {
        bool bCanIWalk = (   (GameMaster.s_Instance.GetAirCraft().isReady() == true)                                               //aircraft ready
                          && ((GameMaster.s_Instance.GetAirCraft().isAlmostFull() == false) || (GameMaster.s_Instance.GetQueue().GetPassengerOut() == null))           //not almost full or no passengers taking their bags
                          && (GameMaster.s_Instance.GetQueue().GetCurrentPassenger() == null)                                     //no passengers in front of the scanner
                          && (m_eGuardState != eGuardState.GS_SECURITYBREACH));                                //no security breach in progress

        // Entering GS_MOVEON starts a 2 s timer back to GS_IDLE, while GS_STOP holds until Tick
        // sees its exit condition.
        if (   (m_eGuardState != eGuardState.GS_SECURITYBREACH)
            && (m_eGuardState != eGuardState.GS_READY))
            InitState((bCanIWalk == true) ? eGuardState.GS_MOVEON : eGuardState.GS_STOP);

        return bCanIWalk;
    }

    /// <summary>
    /// The bag must be stored before InitState, because GS_CHECKBAG's entry and every later
    /// bag-check state read m_BagToCheck.
    /// </summary>
    public void         CheckBag(Baggage Bag)
    {
        m_BagToCheck  = Bag;

		InitState(eGuardState.GS_CHECKBAG);
    }
    public void         SetSecurityBreach()
    {
        InitState(eGuardState.GS_SECURITYBREACH);
    }
    /// <summary>
    /// Because the current state is GS_SECURITYBREACH, InitState first snaps the guard back to the
    /// position saved when the breach began.
    /// </summary>
    public void         EndSecurityBreach()
    {
        switch (m_eGuardMode)
        {
            case eGuardMode.GM_WATCHQUEUE : {InitState(eGuardState.GS_IDLEQ   ); break;}
            case eGuardMode.GM_WATCHSCANNER: {InitState(eGuardState.GS_IDLESCAN); break;}
            default:                         {InitState(eGuardState.GS_IDLE    ); break;}
        }
    }

    public eGuardAnims  GetCurrentAnimation()
    {
        return m_eCurrentAnimation;
    }
    /// <summary>
    /// The sprite comes from the row of the airport GameMaster reports now, so the same animation
    /// can look different once the airport changes.
    /// </summary>
    public void         SetCurrentAnimation(eGuardAnims eGuardAnim)
    {
        m_eCurrentAnimation                 = eGuardAnim;
        m_SpriteRenderer.sprite             = s_aaAnims[GameMaster.s_Instance.GetCurrentAirportId()][(int)eGuardAnim];
    }

    /// <summary>
    /// Only entry work happens here; timed exits happen in Tick. The position restore below runs
    /// whenever the previous state was a breach, whatever the new state is.
    /// </summary>
    public void         InitState(eGuardState eGuardState)
    {
        if (m_eGuardState == global::eGuardState.GS_SECURITYBREACH)
        {
            gameObject.transform.localPosition = m_vOldPos;
        }

        m_eGuardState               = eGuardState;

        switch (eGuardState)
        {
            case global::eGuardState.GS_READY: 
            {
                SetCurrentAnimation(eGuardAnims.GA_READY);
                // The hop length; Tick's GS_READY case shapes the bounce from this same countdown.
                m_fTimer = 0.5f;
                break;
            }
            case global::eGuardState.GS_IDLEQ:
            {
                SetCurrentAnimation(eGuardAnims.GA_STAND);
                break;
            }
            case global::eGuardState.GS_IDLESCAN:
            {
                // Reaching scanner idle, including at the end of every bag check, resets the
                // scanner display to SD_GUNS.
                GameMaster.s_Instance.SetInfoDisplay(eScannerDisplay.SD_GUNS);

                SetCurrentAnimation(eGuardAnims.GA_STAND);
                break;
            }            
            case global::eGuardState.GS_IDLE:
            {
                SetCurrentAnimation(eGuardAnims.GA_STAND);
                break;
            }
            case global::eGuardState.GS_STOP:
            {
                SetCurrentAnimation(eGuardAnims.GA_STOP);
                break;
            }
            case global::eGuardState.GS_MOVEON:
            {
                SetCurrentAnimation(eGuardAnims.GA_GO);
                m_fTimer = 2.0f;
                break;
            }
            case global::eGuardState.GS_GRAB:
            {
                SetCurrentAnimation(eGuardAnims.GA_GRAB);
                // Passes the grab on to the passenger; m_GrabbedPassenger is set only by Grab, so
                // entering GS_GRAB any other way would find it null.
                m_GrabbedPassenger.SetCurrentAnimation(ePassengerAnims.PA_GRABBED);
                break;
            }
            case global::eGuardState.GS_WAIT_BAG:
            {
                SetCurrentAnimation(eGuardAnims.GA_WAIT_BAG);
                break;
            }
            case global::eGuardState.GS_THROWLEFT:
            {
                m_fTimer        = 0.5f;
                // The integer Random.Range excludes its upper bound, so the +1 lets GA_KICK be
                // chosen. Every enum value from GA_PUNCH to GA_KICK can appear, so this depends on
                // the order of those values in eGuardAnims.
                SetCurrentAnimation((eGuardAnims)Random.Range((int)eGuardAnims.GA_PUNCH, (int)eGuardAnims.GA_KICK + 1));
                break;
            }
            case global::eGuardState.GS_THROWRIGHT:
            {
                m_fTimer        = 0.5f;
                SetCurrentAnimation(eGuardAnims.GA_THROW);
                break;
            }
            case global::eGuardState.GS_CHECKBAG:
            {
                GameMaster.s_Instance.SetInfoDisplay(eScannerDisplay.SD_ILLEGALITEM);

                SetCurrentAnimation       (eGuardAnims.GA_RUMMAGE);

                // All bag-check timers and flags are reset so that a second check does not inherit
                // the debris phase, the one-shot marked-item test or the perfect-hit result of the
                // previous bag.
                m_fBagDebrisTimer         = 0.0f;
                m_fCheckBagTimer          = 0.0f;
                m_fTimer                  = 0.0f;
                m_bCheckForMarkedItems    = false;
                m_bPerfectHit             = false;
                
                GameMaster.s_Instance.GetHud().OpenIllegalItemPopUp(m_BagToCheck.GetNumIllegalItems(true));
                GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_RUMMAGE);
                break;
            }
            case global::eGuardState.GS_CHECK_BAG_PRESENT:
            {
                // Clears the scanner grab on entry; Tick leaves this state early once the
                // scanner's grab time is non-negative again.
                GameMaster.s_Instance.GetScanner().ClearGrab();
                GameMaster.s_Instance.StopSoundFx(eSounds.GMS_RUMMAGE);

                m_fTimer = 1.4f;

                // A bag owned by a marshal counts as a false call even if it holds illegal items.
                // It also raises a breach through SecurityBreach and shows the marshal pop-up.
                if (   (m_BagToCheck.anyIllegaItems(true) == false)
                    || (m_BagToCheck.GetOwner().GetSpecialPassengerBehaviour() == eSpecialPassengerBehaviour.SPB_MARSHAL))
                {
                    if (m_BagToCheck.GetOwner().GetSpecialPassengerBehaviour() == eSpecialPassengerBehaviour.SPB_MARSHAL)
                    {
                        GameMaster.s_Instance.GetHud().StartAMPopUp(false);
                        GameMaster.s_Instance.SecurityBreach(true, true, false);
                    }
                    SetCurrentAnimation(eGuardAnims.GA_SHRUG);
                    GameMaster.s_Instance.GetHud().SetPopUpText("NONE");

                    Analytics.getInstance().falseCall();
                    GameMaster.s_Instance.AddFalsePositive();
                }
                else
                {
                    // Only a real find adds to the confiscated count and, if the bag holds rare
                    // items, reports the rare item id.
                    GameMaster.s_Instance.AddIllegalItemsConfiscated(m_BagToCheck.GetNumIllegalItems(false));

                    if (m_BagToCheck.GetNumRareItems() > 0)
                        GameMaster.s_Instance.AddRareItemFound(m_BagToCheck.GetRareItemId());

                    SetCurrentAnimation(eGuardAnims.GA_POINT);
                }

               break;
            }
            case global::eGuardState.GS_CHECKBAGEND:
            {
                // The same test as on entry to GS_CHECK_BAG_PRESENT decides the outcome, so a bag
                // counted as a false call there is always tossed right and its owner thrown out
                // right.
                m_fTimer = 0.5f;
                GameMaster.s_Instance.GetHud().CloseIllegalItemPopUp();

                // This condition must stay the same as the one in GS_CHECK_BAG_PRESENT, or the
                // tally and the toss direction could disagree.
                if (   (m_BagToCheck.anyIllegaItems(true) == false)
                       || (m_BagToCheck.GetOwner().GetSpecialPassengerBehaviour() == eSpecialPassengerBehaviour.SPB_MARSHAL))
                {
                    Tutorial.s_Instance.InitTutorial(5, "ALERT!", GameMaster.s_Instance.GetSimulatorMode() == true ? "<size=36><color=#bc0000ff>HOLD IT!</color></size>\n\nDON'T MARK BAGS THAT\n \n<color=#ff0000ff>DO NOT CONTAIN</color>\n\nANY PROHIBITED ITEMS.\n \nLOTS OF TIME WILL BE WASTED\nCHECKING THE BAG\nAND THE FLIGHT MIGHT BE DELAYED." : "<size=40><color=#bc0000ff>HOLD IT!</color></size>\n\nDon't mark bags that contain\n\n<color=#ff0000ff>no illegal items.</color>\n\nThe TSA agent will waste\nlots of time checking the bag\nand the flight might be delayed.", 5, true, true, false);

                    SetCurrentAnimation(eGuardAnims.GA_TOSS_BAG_RIGHT);
                    m_BagToCheck.ThrowRight();
                    m_BagToCheck.GetOwner().ThrowOutRight();
                    GameMaster.s_Instance.SetInfoDisplay(eScannerDisplay.SD_FALSEALARM);

                    GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_NOFINDITEM);
                }
                else
                {
                    // Set only when the marked-item test found the bag marked, so a bag caught
                    // only by the 4 s timeout gets the accuracy tip.
                    if (m_bPerfectHit == true)
                    {
                        Tutorial.s_Instance.InitTutorial(2, "LESSON #1", GameMaster.s_Instance.GetSimulatorMode() == true ? "<size=36><color=#4d4da1ff>GOOD JOB!</color></size>\n\nYOU CORRECTLY IDENTIFIED\nA PROHIBITED ITEM!" : "<size=40><color=#4d4da1ff>GOOD JOB!</color></size>\n\nYou correctly identified\nan illegal item!\n \nYour TSA agent buddies\nwill take it from here!", 2, false, true, false);
                    }
                    else
                    {
                        Tutorial.s_Instance.InitTutorial(4, "TIP", GameMaster.s_Instance.GetSimulatorMode() == true ? "<size=36><color=#4d4da1ff>ACCURACY!</color></size>\n\nTRY TO TAP THE PROHIBITED ITEM\nAND NOT JUST THE BAG.\n \n<color=#ff0000ff>TAPPING THE PROHIBITED ITEM\nWILL EARN YOU MORE POINTS.</color>" : "<size=40><color=#4d4da1ff>ACCURACY!</color></size>\n\nTry to tap the illegal item\nand not just the bag.\n \nYou will earn more points\nand the TSA agent\nwill find the item faster.", 4, false, true, false);
                    }

                    SetCurrentAnimation(eGuardAnims.GA_TOSS_BAG_LEFT);							
                    m_BagToCheck.ThrowLeft();
                    m_BagToCheck.GetOwner().ThrowOutLeft();
                    GameMaster.s_Instance.SetInfoDisplay(eScannerDisplay.SD_GUNS);
                }

                break;
            }
            case global::eGuardState.GS_SECURITYBREACH:
            {
                // Saves the current spot as the anchor for the jitter; when the breach ends,
                // InitState returns the guard to it.
                m_vOldPos                   = gameObject.transform.localPosition;
                SetCurrentAnimation(eGuardAnims.GA_PANIC);
                m_fStateTimer  = 0.0f;
                // A random phase per breach keeps several panicking guards from moving in step.
                m_fOffset      = Random.Range(0.0f, 1.0f);

                break;
            }
        }
    }

    /// <summary>
    /// Per-step update for the current state; the class defines no Update, so nothing moves unless
    /// a caller passes fTimeStep here.
    /// </summary>
    public void         Tick(float fTimeStep)
    {
        switch (m_eGuardState)
        {
            case eGuardState.GS_READY:
            {
                // p is taken before the decrement. Example: m_fTimer starts at 0.5, so p starts at
                // 0.2 and sin(0.2*5π)=0. At p=0.1, sin(0.5π)=1 puts the guard 6 units below
                // m_vOldPos.y. Once m_fTimer reaches 0.3, p is clamped to 0 and the guard rests at
                // the baseline for the last 0.3 s.
                float p = m_fTimer - 0.3f;

                m_fTimer     -= fTimeStep;

                if (m_fTimer <= 0.0f)
                {
                    InitState(m_eStateAfterReady);

                    // Forces the landing position so the guard ends exactly on the baseline even
                    // if the timer overshoots.
                    p = 0.0f;
                }


                if (p < 0.0f)
                    p = 0.0f;

                Vector3 v;
                v   = gameObject.transform.localPosition;
                // Only y is changed; x keeps whatever the transform already has.
                v.y = m_vOldPos.y - 6 * Mathf.Sin(p * 5.0f * (float)System.Math.PI);
                gameObject.transform.localPosition = v;

                break;
            }            
            case eGuardState.GS_THROWLEFT: 
            case eGuardState.GS_THROWRIGHT:
            {
                // GS_THROWLEFT and GS_THROWRIGHT share this 0.5 s countdown back to GS_IDLE.
                m_fTimer     -= fTimeStep;

                if (m_fTimer <= 0.0f)
                    InitState(eGuardState.GS_IDLE);

                break;
            }
            case eGuardState.GS_STOP:
            {
                if (GameMaster.s_Instance.GetCurrentPassenger() == false)
                    InitState(eGuardState.GS_IDLE);

                break;
            }
            case eGuardState.GS_MOVEON:
            {
                m_fTimer     -= fTimeStep;

                if (m_fTimer <= 0.0f)
                    InitState(eGuardState.GS_IDLE);

                break;
            }            
            case eGuardState.GS_CHECKBAG:
            {
                // Drives both the debris particles and the two-frame rummage flicker at one tick
                // every 0.2 s.
                m_fBagDebrisTimer              += fTimeStep;

                if (m_fBagDebrisTimer > 0.2f)
                {
                    if (GameMaster.s_Instance.GetSimulatorMode() == false)
                        Particles.s_Instance.EmitBagDebris(m_BagToCheck.GetPos());

                    // Subtracting instead of zeroing keeps the remainder. With a 0.25 s step, 0.05
                    // s carries over, so the rhythm does not drift with frame rate.
                    m_fBagDebrisTimer          -= 0.2f;

                    // This toggles between the two rummage frames every 0.2 s. It relies on
                    // GA_RUMMAGE and GA_RUMMAGE_2 being enum values 0 and 1, matching sprite
                    // slots 0 and 1.
                    int nIndex = ((int)GetCurrentAnimation() == (int)eGuardAnims.GA_RUMMAGE)     ? 1 : 0;
                    SetCurrentAnimation((eGuardAnims)nIndex);
                }            

                m_fCheckBagTimer          += fTimeStep;

                // A one-shot test 0.2 s into the rummage. The latch keeps it and the pop-up loop
                // below from running again on later ticks.
                if (   (m_fCheckBagTimer  > 0.2f)
                    && (m_bCheckForMarkedItems == false))
                {
                    m_bCheckForMarkedItems = true;

                    if (   (m_BagToCheck.anyIllegaItems(true)   == true)
                        && (m_BagToCheck.isMarked()             == true)
                        && (m_BagToCheck.GetOwner().GetSpecialPassengerBehaviour() != eSpecialPassengerBehaviour.SPB_MARSHAL))
                    {
                        GameMaster.s_Instance.SuperScannerStreakPerfectHit();
                        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_FINDITEM);
                        // A marked bag with real contraband skips the rest of the 4 s search.
                        // Setting m_bPerfectHit after InitState is harmless, because only
                        // GS_CHECKBAGEND reads it.
                        InitState(eGuardState.GS_CHECK_BAG_PRESENT);    

                        m_bPerfectHit = true;
                    }
                    // Runs even after the state change above, adding each marked, illegal,
                    // non-marshal item to the pop-up with 50.
                    for(int i=0; i<m_BagToCheck.GetNumItems(); ++i)
                    {
                        BaggageItem item = m_BagToCheck.GetItem(i);

                        if(item.isLegal() == false && item.isMarked() == true && item.isMarshalItem() == false)
                        {
                            GameMaster.s_Instance.GetHud().AddIllegalPopUpItem(item, 50, true);
                        }
                    }
                }

                // Reached only when the marked test did not end the check, so an unmarked or
                // false-call bag always takes the full 4 s.
                if (m_fCheckBagTimer  > 4.0f)
                {
                    GameMaster.s_Instance.ClearSuperScannerStreakBonus(true);

                    if (   (m_BagToCheck.anyIllegaItems(true) == true)
                        && (m_BagToCheck.GetOwner().GetSpecialPassengerBehaviour() != eSpecialPassengerBehaviour.SPB_MARSHAL))
                    {
                        for(int i=0; i<m_BagToCheck.GetNumItems(); ++i)
                        {
                            BaggageItem item = m_BagToCheck.GetItem(i);

                            // Here the unmarked illegal items are listed with 10, against the 50
                            // given to marked items in the earlier loop.
                            if(item.isLegal() == false && item.isMarked() == false)
                            {
                                GameMaster.s_Instance.GetHud().AddIllegalPopUpItem(item, 10, false);
                            }
                        }

                        GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_FINDITEM);
                    }
                    // Spawns the rating drop at a point offset from the view centre. For a
                    // 1024x768 view this is (512+220, 384-44) = (732, 340).
                    GameMaster.s_Instance.ReduceRating(new Vector3((float)((GameMaster.s_Instance.GetViewWidth() >> 1) + 220), (float)((GameMaster.s_Instance.GetViewHeight() >> 1) - 44)));
                    InitState(eGuardState.GS_CHECK_BAG_PRESENT);    
                }

                break;
            }
            case eGuardState.GS_CHECK_BAG_PRESENT:
            {
                m_fTimer -= fTimeStep;

                // Leaves after 1.4 s, or at once if the scanner reports a grab time of zero or
                // more.
                if (   (m_fTimer <= 0.0f)
                    || (GameMaster.s_Instance.GetScanner().GetGrabTime() >= 0.0f))
                    InitState(eGuardState.GS_CHECKBAGEND);
                
                break;
            }
            case eGuardState.GS_CHECKBAGEND:
            {
                m_fTimer -= fTimeStep;

                // After the 0.5 s toss the guard returns to scanner idle, which also resets the
                // scanner display.
                if (m_fTimer <= 0.0f)
                    InitState(eGuardState.GS_IDLESCAN);

                break;
            }
            case eGuardState.GS_SECURITYBREACH:
            {
                m_fStateTimer += fTimeStep;

                // Wraps the phase every second so the float stays small during a long breach.
                if (m_fStateTimer > 1.0f)
                    m_fStateTimer -= 1.0f;

                Vector3 v       = gameObject.transform.localPosition;
                // Both axes swing between 0 and 10 units above the anchor, not around it. x makes
                // three cosine cycles per wrap of m_fStateTimer and y one and a half sine cycles.
                v.x             =  m_vOldPos.x + (1.0f + Mathf.Cos((m_fOffset + m_fStateTimer) * (float)System.Math.PI * 2.0f * 3.0f)) * 5.0f;
                v.y             =  m_vOldPos.y + (1.0f + Mathf.Sin((m_fOffset + m_fStateTimer) * (float)System.Math.PI * 2.0f * 1.5f)) * 5.0f;

                gameObject.transform.localPosition = v;
                break;
            }
        }
    }

    /// <summary>
    /// Set by CheckBag and used by every bag-check state until the next CheckBag.
    /// </summary>
    private Baggage      m_BagToCheck;

    private Passenger    m_GrabbedPassenger;
    /// <summary>
    /// Anchor position, written by Init and on entering a breach, and read by the READY hop and the
    /// breach jitter.
    /// </summary>
    private Vector3      m_vOldPos;
    private eGuardMode   m_eGuardMode;
    private eGuardState  m_eGuardState;
    /// <summary>
    /// The state GS_READY moves to when its 0.5 s hop ends: GS_GRAB, GS_WAIT_BAG or GS_IDLE.
    /// </summary>
    private eGuardState  m_eStateAfterReady;

    private float        m_fBagDebrisTimer;
    private float        m_fCheckBagTimer;

    /// <summary>
    /// Breach phase in [0, 1), combined with m_fOffset.
    /// </summary>
    private float        m_fStateTimer;
    private float        m_fOffset;
    /// <summary>
    /// Written during GS_CHECKBAG and read in GS_CHECKBAGEND to choose between the praise and the
    /// accuracy tip.
    /// </summary>
    private bool         m_bPerfectHit;
    /// <summary>
    /// Latch that makes the marked-item test in GS_CHECKBAG run only once per check.
    /// </summary>
    private bool         m_bCheckForMarkedItems;

    private eGuardAnims  m_eCurrentAnimation;
    /// <summary>
    /// A single countdown shared by the READY, MOVEON, throw, bag-present and bag-end states; each
    /// entry sets its own length.
    /// </summary>
    private float        m_fTimer;
}
