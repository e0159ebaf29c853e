/*
 * Runs a bag scanner's conveyor: bags sit on an in-belt and an out-belt, and the in-bag is handed
 * to GameMaster's scanner once its left edge passes the scanner's left edge and the scanner is
 * empty. Init must run first; it loads sprite tables for each style pack, finds the scene objects
 * and then calls ReSet to clear both belts and enter the rolling state. Each Tick moves the bags
 * and advances timers and phases for the stop light, the hold animation, the shoot wobble, the
 * glow pulses and the wave fades, many driven by GameMaster's power-up flags. Tick then calls
 * Render, which writes those values into sprites, transforms and active flags. In simulator mode
 * Render swaps in lab sprites and hides the lights, the detector and every effect.
 */
using UnityEngine;

public class ConveyBelt : MonoBehaviour
{
    //--CONSTS----------------------------------------------------------------------
    #region Constants
    public const float                          CONVEY_START_SPEED          = 120f;
    #endregion
    //--FIELDS-- -------------------------------------------------------------------
    #region Fields
    private eConveyState 						m_eState;
    private Passenger                           m_CurrentPassenger;
    /// <summary>
    /// Bag that has left the scanner; it is ticked on every rolling step until RemoveBag or ReSet
    /// clears it.
    /// </summary>
    private Baggage                             m_BagOut;
    /// <summary>
    /// Bag moving toward the scanner; Tick sets it to null as soon as the scanner accepts it.
    /// </summary>
    private Baggage                             m_BagIn;
    private float                               m_fSpeed;
    /// <summary>
    /// Any value other than exactly 1 turns on the machine glow and the sparks, both in Tick and in
    /// Render.
    /// </summary>
    private float                               m_fSpeedMulti;
    private bool                                m_bRunAnim;
    /// <summary>
    /// Index into m_ahStopLight (0 off, 1 green, 2 yellow, 3 red, by the sprites loaded in Init).
    /// Values above 1 count m_StopLightTimer down and fall back to 0, while green stays until
    /// something else sets the index.
    /// </summary>
    private int                                 m_iStopLight;
    private float                               m_StopLightTimer;
    private float                               m_SpiralAngle;
    /// <summary>
    /// Grows by 8 per second during a security breach; Render switches between the two breach
    /// sprites on the parity of its integer part.
    /// </summary>
    private float                               m_RedLightAngle;
    private float                               m_fGlowScale;
    private float                               m_fSparkeScale;
    private float                               m_fSuperXRayScale;
    /// <summary>
    /// Frame 0 to 3 within the current style pack's row of m_aahScannerAnim; the &amp; 3 masks in
    /// Tick keep it in that range.
    /// </summary>
    private int                                 m_iAnimFrame;
    /// <summary>
    /// Length of the current hold frame, which shrinks as the hold goes on; m_FrameTime is the time
    /// spent in that frame and m_AnimTime the total hold time that drives pitch and breakdown.
    /// </summary>
    private float                               m_AnimFrameTime;
    private float                               m_AnimTime;
    private float                               m_FrameTime;
    /// <summary>
    /// Counts down from pi after a suspected bag comes out; while it is above 0 it sets the scanner
    /// frame and the sideways wobble.
    /// </summary>
    private float                               m_ScannerShootTimer;
    private float                               m_LuggageLightenerAnimTime;
    private float                               m_IrradiatorAnimTime;
    private Vector3                             m_vecConveyScreenPos;
    private Vector3                             m_vecMetalDetectorScreenPos;
    private Vector3                             m_vecAnimScreenPos;
    private float                               m_ScannerLeftEdge;
    /// <summary>
    /// Indexed [style pack 0 to 5][frame 0 to 3]; GetCurrentStylePack must stay within 0 to 5, or
    /// this lookup and the per-pack arrays below throw.
    /// </summary>
    private Sprite[][]                          m_aahScannerAnim;
    private Sprite[]                            m_ahScannerAnimSB1;
    private Sprite[]                            m_ahScannerAnimSB2;
    private Sprite[]                            m_ahStopLight;
    private Sprite[]                            m_ahMetalDetector;
    private Sprite                              m_hConveyor;
    private GameObject                          m_Scanner;
    private GameObject                          m_StopLight;
    private GameObject                          m_RedLight;
    private GameObject                          m_ConveyorBelt;
    private GameObject                          m_MetalDetector;
    private GameObject                          m_Glow;
    private GameObject                          m_SuperXRayGlow;
    private GameObject                          m_TimeWarpGlow1;
    private GameObject                          m_TimeWarpGlow2;
    private GameObject                          m_Sparks;
    private GameObject                          m_IrradiatorWave;
    private GameObject                          m_LuggageWave;
    private Sprite                              m_hSimScanner;
    private Sprite                              m_hSimConveyor;
    #endregion
    //--INIT METHODS--
    #region Init Methods
    //-----------------------------------------------------------------------------
    public void Init()
    {
        // Half the view size; every screen position set in Init is a fixed offset from this point.
        int width   = GameMaster.s_Instance.GetViewWidth() >> 1;
        int height  = GameMaster.s_Instance.GetViewHeight() >> 1;

        m_vecConveyScreenPos        = new Vector3(width - 39, height - 112);
        m_vecMetalDetectorScreenPos = new Vector3((width) - 78f, (height) - 174.5f);
        m_vecAnimScreenPos          = new Vector3((width) - 133f, (height) - 130f);

        // Six style packs, each loaded below with four hold/shoot frames, two security-breach
        // frames and one metal-detector sprite.
        m_aahScannerAnim = new Sprite[6][];
        for(int s = 0; s < 6; s++)
        {
            m_aahScannerAnim[s] = new Sprite[4];
        }
        m_ahScannerAnimSB1  = new Sprite[6];
        m_ahScannerAnimSB2  = new Sprite[6];
        m_ahMetalDetector = new Sprite[6];

        m_aahScannerAnim[0][0]  = Resources.Load("Sprites/stylepack1/scanner_anim_1", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[0][1]  = Resources.Load("Sprites/stylepack1/scanner_anim_2", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[0][2]  = Resources.Load("Sprites/stylepack1/scanner_anim_3", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[0][3]  = Resources.Load("Sprites/stylepack1/scanner_anim_4", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB1[0]   = Resources.Load("Sprites/stylepack1/scanner_anim_5", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB2[0]   = Resources.Load("Sprites/stylepack1/scanner_anim_6", typeof(Sprite)) as Sprite;
        m_ahMetalDetector[0]    = Resources.Load("Sprites/stylepack1/scanner_metaldetector", typeof(Sprite)) as Sprite;

        m_aahScannerAnim[1][0]  = Resources.Load("Sprites/stylepack2/stylepack2_anim_1", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[1][1]  = Resources.Load("Sprites/stylepack2/stylepack2_anim_2", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[1][2]  = Resources.Load("Sprites/stylepack2/stylepack2_anim_3", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[1][3]  = Resources.Load("Sprites/stylepack2/stylepack2_anim_4", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB1[1]   = Resources.Load("Sprites/stylepack2/stylepack2_anim_5", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB2[1]   = Resources.Load("Sprites/stylepack2/stylepack2_anim_6", typeof(Sprite)) as Sprite;
        m_ahMetalDetector[1]    = Resources.Load("Sprites/stylepack2/stylepack2_metaldetector", typeof(Sprite)) as Sprite;

        m_aahScannerAnim[2][0]  = Resources.Load("Sprites/stylepack3/stylepack3_anim_1", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[2][1]  = Resources.Load("Sprites/stylepack3/stylepack3_anim_2", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[2][2]  = Resources.Load("Sprites/stylepack3/stylepack3_anim_3", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[2][3]  = Resources.Load("Sprites/stylepack3/stylepack3_anim_4", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB1[2]   = Resources.Load("Sprites/stylepack3/stylepack3_anim_5", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB2[2]   = Resources.Load("Sprites/stylepack3/stylepack3_anim_6", typeof(Sprite)) as Sprite;
        m_ahMetalDetector[2]    = Resources.Load("Sprites/stylepack3/stylepack3_metaldetector", typeof(Sprite)) as Sprite;

        m_aahScannerAnim[3][0]  = Resources.Load("Sprites/stylepack4/stylepack4_anim_1", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[3][1]  = Resources.Load("Sprites/stylepack4/stylepack4_anim_2", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[3][2]  = Resources.Load("Sprites/stylepack4/stylepack4_anim_3", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[3][3]  = Resources.Load("Sprites/stylepack4/stylepack4_anim_4", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB1[3]   = Resources.Load("Sprites/stylepack4/stylepack4_anim_5", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB2[3]   = Resources.Load("Sprites/stylepack4/stylepack4_anim_6", typeof(Sprite)) as Sprite;
        m_ahMetalDetector[3]    = Resources.Load("Sprites/stylepack4/stylepack4_metaldetector", typeof(Sprite)) as Sprite;

        m_aahScannerAnim[4][0]  = Resources.Load("Sprites/stylepack5/stylepack5_anim_1", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[4][1]  = Resources.Load("Sprites/stylepack5/stylepack5_anim_2", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[4][2]  = Resources.Load("Sprites/stylepack5/stylepack5_anim_3", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[4][3]  = Resources.Load("Sprites/stylepack5/stylepack5_anim_4", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB1[4]   = Resources.Load("Sprites/stylepack5/stylepack5_anim_5", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB2[4]   = Resources.Load("Sprites/stylepack5/stylepack5_anim_6", typeof(Sprite)) as Sprite;
        m_ahMetalDetector[4]    = Resources.Load("Sprites/stylepack5/stylepack5_metaldetector", typeof(Sprite)) as Sprite;

        m_aahScannerAnim[5][0]  = Resources.Load("Sprites/stylepack6/stylepack6_anim_1", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[5][1]  = Resources.Load("Sprites/stylepack6/stylepack6_anim_2", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[5][2]  = Resources.Load("Sprites/stylepack6/stylepack6_anim_3", typeof(Sprite)) as Sprite;
        m_aahScannerAnim[5][3]  = Resources.Load("Sprites/stylepack6/stylepack6_anim_4", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB1[5]   = Resources.Load("Sprites/stylepack6/stylepack6_anim_5", typeof(Sprite)) as Sprite;
        m_ahScannerAnimSB2[5]   = Resources.Load("Sprites/stylepack6/stylepack6_anim_6", typeof(Sprite)) as Sprite;
        m_ahMetalDetector[5]    = Resources.Load("Sprites/stylepack6/stylepack6_metaldetector", typeof(Sprite)) as Sprite;
        m_hConveyor             = Resources.Load("Sprites/scanner_conveyorbelt", typeof(Sprite)) as Sprite;

        // Computed once from style pack 0's first frame, so the hand-over point in Tick does not
        // follow the current style pack; a frame 200 wide would put the edge 100 left of
        // m_vecAnimScreenPos.x.
        m_ScannerLeftEdge       = (m_vecAnimScreenPos.x) - ((m_aahScannerAnim[0][0].rect.width) * 0.5f);

        // GameObject.Find only sees active objects, so every object looked up here must exist and
        // be active when Init runs; Render later deactivates the effect objects, and Find would
        // miss them after that.
        m_Scanner = GameObject.Find("ScannerMachine");

        m_ahStopLight 		= new Sprite[4];
        m_ahStopLight[0] 	= Resources.Load("Sprites/scanner_light_off", typeof(Sprite)) as Sprite;
        m_ahStopLight[1] 	= Resources.Load("Sprites/scanner_light_green", typeof(Sprite)) as Sprite;
        m_ahStopLight[2] 	= Resources.Load("Sprites/scanner_light_yellow", typeof(Sprite)) as Sprite;
        m_ahStopLight[3] 	= Resources.Load("Sprites/scanner_light_red", typeof(Sprite)) as Sprite;
        m_StopLight     	= GameObject.Find("StopLight");
        m_RedLight      	= GameObject.Find("RedLight");
        // The red light stays hidden until Render sees a security breach.
        m_RedLight.GetComponent<SpriteRenderer>().enabled   	= false;
        Vector3 vecRedLight             	= m_RedLight.transform.localPosition;
        vecRedLight.x                   	= width - 138;
        vecRedLight.y                   	= height - 170;
        m_RedLight.transform.localPosition  = vecRedLight;

        m_hSimScanner   = Resources.Load("Sprites/lab/sim_scanner", typeof(Sprite)) as Sprite;
        m_hSimConveyor  = Resources.Load("Sprites/lab/sim_scanner_converyorbelt", typeof(Sprite)) as Sprite;

        m_ConveyorBelt                          = GameObject.Find("ConveyorBelt");
        m_ConveyorBelt.transform.localPosition  = m_vecConveyScreenPos;

        m_MetalDetector                             = GameObject.Find("MetalDetector");
        m_MetalDetector.transform.localPosition     = m_vecMetalDetectorScreenPos;

        m_Glow              = GameObject.Find("ScannerMachineGlow");
        m_SuperXRayGlow     = GameObject.Find("SuperXRayGlow");
        m_TimeWarpGlow1     = GameObject.Find("TimeWarpGlow1");
        m_TimeWarpGlow2     = GameObject.Find("TimeWarpGlow2");
        m_Sparks            = GameObject.Find("Sparks");
        m_IrradiatorWave    = GameObject.Find("IrradiatorWave");
        m_LuggageWave       = GameObject.Find("LuggageWave");
        // ReSet runs last so that the belts start empty and rolling with everything above already
        // in place.
        ReSet();
    }

    //-----------------------------------------------------------------------------
    public void ReSet()
    {
		// Restores speed, lights and animation counters, then ends both belt bags through EndLife
		// and drops the passenger; this differs from RemoveBag, which only hides the out-bag.
		m_fSpeed                = CONVEY_START_SPEED;
		m_fSpeedMulti           = 1f;
		m_iStopLight            = 0;
        m_SpiralAngle           = 0f;
        m_iAnimFrame            = 0;
		m_AnimFrameTime			= 0f;
        m_bRunAnim              = false;
        m_ScannerShootTimer     = 0f;
        m_LuggageLightenerAnimTime  = 0f;
        m_IrradiatorAnimTime    = 0f;

        if( m_BagIn != null )
        {
            m_BagIn.EndLife();
        }
        m_BagIn                 = null;

        if( m_BagOut != null )
        {
            m_BagOut.EndLife();
        }
        m_BagOut                = null;

        m_CurrentPassenger      = null;

        // Rolling is the only state in which Tick moves bags and advances timers.
        InitState(eConveyState.CS_ROLL_RIGHT);
    }
    #endregion
	//--SET METHODS--
	#region Set Methods
	//-----------------------------------------------------------------------------
	public void SetSpeedMulti(float fSpeedMulti)						{ m_fSpeedMulti = fSpeedMulti;	}
    #endregion
	//--GET METHODS--
	#region Get Methods
	//-----------------------------------------------------------------------------
	public Vector3 GetPos()								                { return m_vecConveyScreenPos;	}

    /// <summary>
    /// Starts the hold animation with 0.2 s frames that shrink by 10% per frame in Tick, and starts
    /// the looping sound; in simulator mode nothing happens, just as StopHoldAnim does nothing
    /// there.
    /// </summary>
    public void StartHoldAnim()
    {
        if( !GameMaster.s_Instance.GetSimulatorMode() )
        {
            m_iAnimFrame = 0;
            m_AnimFrameTime = 0.2f;
            m_AnimTime = 0f;
            m_FrameTime = 0f;
            m_bRunAnim = true;
            m_iAnimFrame = 0;
            GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_SCANNER_HELD_LOOP);
        }
    }

    /// <summary>
    /// Stops frame advance and the loop sound; Tick then winds m_AnimTime back to 0 four times
    /// faster than it grew, moving the pitch value back toward 0.5.
    /// </summary>
    public void StopHoldAnim()
    {
        if( !GameMaster.s_Instance.GetSimulatorMode() )
        {
            m_bRunAnim = false;
            GameMaster.s_Instance.StopSoundFx(eSounds.GMS_SCANNER_HELD_LOOP);
        }
    }

    /// <summary>
    /// Starts a one-shot wave: Tick fades this value from 1 to 0 over 0.5 s, and Render grows and
    /// fades m_LuggageWave from it.
    /// </summary>
    public void LightenLuggage()
    {
        m_LuggageLightenerAnimTime = 1f;
    }


    //-----------------------------------------------------------------------------
    public float GetSpeed()					{ return m_fSpeed * m_fSpeedMulti;			}

    /// <summary>
    /// The in-belt uses the same speed as GetSpeed.
    /// </summary>
    public float GetInSpeed()				{ return GetSpeed();						}

    #endregion

    //-----------------------------------------------------------------------------
    public void SetCheckBag()
    {
        // A 1000 s timer keeps the red light on for practical purposes until a later call changes
        // m_iStopLight or the timer.
        m_StopLightTimer    = 1000f;
        m_iStopLight        = 3;
    }

    public void PutBagOnInBelt( Baggage Bag )
    {
        // Replaces any bag already on the in-belt, puts it 10 units left of its owner's x while
        // keeping its own y, and makes it visible.
        m_BagIn = Bag;
        m_BagIn.SetPos(new Vector3(Bag.GetOwner().GetPos().x - 10.0f, Bag.GetPos().y));
        m_BagIn.setIsVisible(true);
    }

  	//-----------------------------------------------------------------------------
    public void PutBagOnOutBelt( Baggage Bag )
    {
        // The yellow or red light chosen below stays for 1.5 s before Tick turns it off.
        m_StopLightTimer        = 1.5f;
        m_BagOut  				= Bag;
        // Puts the bag at the current style pack's scanner right edge minus half the bag width,
        // with integer halving; with the anim centre at 300, a 200-wide frame and a 50-wide bag, x
        // is 300 + 100 - 25 = 375.
        m_BagOut.SetPos( new Vector3( m_vecAnimScreenPos.x + (m_aahScannerAnim[ GameMaster.s_Instance.GetCurrentStylePack() ][0].rect.width * 0.5f ) - (Bag.GetWidth()>>1), Bag.GetPos().y ));
        m_BagOut.OutOfScanner();
        if( Bag.isSuspected() )
        {
            // Starting at pi and falling by 12 per second, the wobble lasts about 0.26 s; Render
            // shifts the scanner left by 20·sin(timer), which peaks at 20 as the timer passes
            // pi/2.
            m_ScannerShootTimer = Mathf.PI;
            m_iStopLight        = 3;
        }
        else
        {
            m_iStopLight 		= 2;
        }
        
    }

    //-----------------------------------------------------------------------------
    public Baggage GetBagOnOutBelt()
    {
        return m_BagOut;
    }

    //-----------------------------------------------------------------------------
    public void RemoveBag()
    {
		// The out-bag is only hidden here, not ended.
		if( m_BagOut != null )
		{
        	m_BagOut.setIsVisible( false );
		}
        m_BagOut = null;
    }

    //-----------------------------------------------------------------------------
    public void InitState( eConveyState eState )
    {
        // Tick treats CS_ROLL_LEFT the same as CS_ROLL_RIGHT; CS_STOP freezes everything but
        // rendering.
        m_eState = eState;
    }

    //-----------------------------------------------------------------------------
    public Passenger GetCurrentPassenger()
    {
        return m_CurrentPassenger;
    }

    //-----------------------------------------------------------------------------
    public void SetCurrentPassenger( Passenger Passenger )
    {
        // Stored only; this class reads the passenger back through GetCurrentPassenger and clears
        // it in ReSet.
        m_CurrentPassenger = Passenger;
    }

    //-----------------------------------------------------------------------------
    public void Tick(float fTimeStep)
    {
        // The local eState maps CS_ROLL_LEFT to CS_ROLL_RIGHT, and the switch tests that local,
        // so both rolling states run the same case.
        eConveyState eState = m_eState;
        if( eState == eConveyState.CS_ROLL_LEFT ) 	eState = eConveyState.CS_ROLL_RIGHT;

        switch(eState)
        {
            case eConveyState.CS_ROLL_RIGHT:
                // The in-bag moves only while its left edge is at or before m_ScannerLeftEdge.
                if( m_BagIn != null )
                {
                    // Once past the edge the bag is no longer ticked, so it waits there until the
                    // scanner is empty and can take it.
                    if( m_BagIn.GetLeftEdge() > m_ScannerLeftEdge )
                    {
                        if( GameMaster.s_Instance.GetScanner().GetBagInScanner() == null )
                        {
                            GameMaster.s_Instance.GetScanner().PutBagInScanner( m_BagIn );
                            // Green marks a bag going into the scanner; it has no timer and stays
                            // until another light is set.
                            m_iStopLight    = 1;
                            m_BagIn             = null;
                        }
                    }
                    else
                    {
                        m_BagIn.Tick(fTimeStep);
                    }
                }
                if( m_BagOut != null )
                {
                    m_BagOut.Tick(fTimeStep);
                }
                if( GameMaster.s_Instance.isSecurityBreach() )
                {
                    m_RedLightAngle += fTimeStep * 8f;
                    // Spins at 8 rad/s, converted to degrees for Transform.Rotate; the rotation
                    // builds up on the transform and is not undone when the breach ends.
                    m_RedLight.transform.Rotate( new Vector3( 0f, 0f, -fTimeStep * 8f * Mathf.Rad2Deg ));
                }
                else
                {
                    m_RedLightAngle = 0f;
                }
                // Glow phase grows at 12 rad/s, so the sine in Render pulses about every 0.52 s;
                // it returns to 0 once no trigger is active.
                if( m_fSpeedMulti != 1 || GameMaster.s_Instance.isSuperXRay() || GameMaster.s_Instance.isTimeWarp() || GameMaster.s_Instance.isLuggageLightener() || GameMaster.s_Instance.isIrradiator() || GameMaster.s_Instance.isSmartXRay() )
                {
                    m_fGlowScale += fTimeStep * 12f;
                }
                else
                {
                    m_fGlowScale = 0f;
                }
                if( m_fSpeedMulti != 1 )
                {
                    // Sparks pulse twice as fast as the glow, about every 0.26 s.
                    m_fSparkeScale += fTimeStep * 24f;
                }
                else
                {
                    m_fSparkeScale = 0f;
                }
                if( GameMaster.s_Instance.isSuperXRay() )
                {
                    m_fSuperXRayScale += fTimeStep * 12f;
                }
                else
                {
                      m_fSuperXRayScale = 0f;
                }
                if( GameMaster.s_Instance.isTimeWarp() )
                {
                    // Spiral turns at 0.5 rad/s; Render rotates the two time-warp glows by this
                    // angle in opposite directions.
                    m_SpiralAngle += fTimeStep * 0.5f;
                }
                else
                {
                    m_SpiralAngle = 0f;
                }
                // Only yellow and red time out; when the timer passes below 0 the light returns to
                // off.
                if( m_iStopLight > 1 )
                {
                    m_StopLightTimer -= fTimeStep;
                    if( m_StopLightTimer < 0f )
                    {
                        m_StopLightTimer    = 0f;
                        m_iStopLight        = 0;
                    }
                }
                // Frame lengths go 0.2, 0.18, 0.162 and so on; after 20 frames (about 1.76 s in
                // total) they reach the 0.025 floor, so the scanner spins at full speed from there
                // on.
                if( m_bRunAnim )
                {
                    m_AnimTime       += fTimeStep;
                    m_FrameTime     += fTimeStep;
                    // At most one frame advance happens per Tick, even if fTimeStep is longer than
                    // several frames.
                    if( m_FrameTime > m_AnimFrameTime )
                    {
                        m_FrameTime      -= m_AnimFrameTime;
                        m_AnimFrameTime *= 0.9f;
                        if( m_AnimFrameTime < 0.025f )
                        {
                            m_AnimFrameTime = 0.025f;
                        }
                        m_iAnimFrame++;
                        // Wraps the frame to 0 to 3; from 3 it goes back to 0.
                        m_iAnimFrame    &= 3;
                        // A hold longer than 3 s breaks the scanner down, except in style pack 3
                        // or in simulator mode; the check runs only when a frame advances, so it
                        // fires on the first frame change after 3 s.
                        if( m_AnimTime > 3f && GameMaster.s_Instance.GetCurrentStylePack() != 3 && !GameMaster.s_Instance.GetSimulatorMode() )
                        {
                            m_iAnimFrame        = 0;
                            m_bRunAnim          = false;
                            m_AnimTime          = 0f;
                            Particles.s_Instance.EmitScannerSmoke( m_vecAnimScreenPos, null );
                            GameMaster.s_Instance.ClearSuperScannerStreakBonus(true);
                            GameMaster.s_Instance.GetScanner().InitializeBreakdown();
                            GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_CONVEYOR_KLUNK);
                            GameMaster.s_Instance.StopSoundFx(eSounds.GMS_SCANNER_HELD_LOOP);
                        }
                    }
                    if( m_AnimTime > 0.5f )
                    {
                        // Pitch follows 0.5 + hold time once past 0.5 s, so a 2 s hold plays the
                        // loop at 2.5.
                        GameMaster.s_Instance.SetSfxPitch(eSounds.GMS_SCANNER_HELD_LOOP, 0.5f + m_AnimTime );
                    }
                }
                else
                {
                    if( m_AnimTime > 0f )
                    {
                        // Released, the hold time winds down four times as fast, so 2 s of hold
                        // returns to pitch 0.5 in 0.5 s.
                        m_AnimTime  -= fTimeStep * 4f;
                        if( m_AnimTime < 0f ) m_AnimTime = 0f;
                        GameMaster.s_Instance.SetSfxPitch(eSounds.GMS_SCANNER_HELD_LOOP, 0.5f + m_AnimTime );
                    }
                }

                // The shoot timer falls by 12 per second and is clamped at 0.
                m_ScannerShootTimer -= fTimeStep * 12f;
                if( m_ScannerShootTimer < 0f )
                {
                    m_ScannerShootTimer = 0f;
                }
                else
                {
                    // While it runs it overrides the hold frame: at pi the frame is (int)3.45 & 3
                    // = 3, at 2.0 it is 2, and near 0 it is 0.
                    m_iAnimFrame = ((int)(m_ScannerShootTimer * 1.1f)) & 3;
                }

                // Luggage wave fades at 2 per second, so a full wave takes 0.5 s.
                m_LuggageLightenerAnimTime -= fTimeStep * 2f;
                if( m_LuggageLightenerAnimTime < 0f )
                {
                    m_LuggageLightenerAnimTime = 0f;
                }

                // Irradiator wave fades at 1.5 per second, about 0.67 s per wave.
                m_IrradiatorAnimTime -= fTimeStep * 1.5f;
                if( m_IrradiatorAnimTime < 0f )
                {
                    m_IrradiatorAnimTime = 0f;
                }
                // While the irradiator stays active, each wave restarts at 1 once the last one
                // reaches 0, which gives a repeating pulse.
                if( GameMaster.s_Instance.isIrradiator() && m_IrradiatorAnimTime == 0f)
                {
                    m_IrradiatorAnimTime = 1f;
                }
            break;

            // Nothing is updated in this state; the Render call below still runs.
            case eConveyState.CS_STOP:
            break;
        }
        // Render runs on every Tick whatever the state, so visuals are always rewritten from the
        // current fields.
        Render();
    }

    //-----------------------------------------------------------------------------
    public void Render()
    {  
        // The wobble shifts the scanner left by up to 20 units while the shoot timer runs, and is
        // 0 when it is idle; each object below also takes iScanPosX as its x so it moves with the
        // scanner.
        float fWobbleX      = 20f * Mathf.Sin(m_ScannerShootTimer);
        int iScanPosX       = (int)(m_vecAnimScreenPos.x) - ((int)(fWobbleX));
        Vector3 vecTemp     = m_Scanner.transform.localPosition;
        vecTemp.x           = iScanPosX;
        vecTemp.y           = m_vecAnimScreenPos.y;

		// In simulator mode the scanner sits 4 units lower with the lab sprite, and the stop
		// light, metal detector and every effect are hidden.
		if( GameMaster.s_Instance.GetSimulatorMode() )
		{
            vecTemp.y   -= 4f;
            m_Scanner.transform.localPosition   = vecTemp;
			m_Scanner.GetComponent<SpriteRenderer>().sprite = m_hSimScanner;
            m_StopLight.GetComponent<SpriteRenderer>().enabled = false;
            m_MetalDetector.GetComponent<SpriteRenderer>().enabled   = false;
			m_ConveyorBelt.GetComponent<SpriteRenderer>().sprite = m_hSimConveyor;
			vecTemp.y = m_vecConveyScreenPos.y - 6f;
			// The simulator belt is centred horizontally at half the view width and placed 6 units
			// below the normal belt height.
			vecTemp.x                               = GameMaster.s_Instance.GetViewWidth() >> 1;
			m_ConveyorBelt.transform.localPosition  = vecTemp;

            m_TimeWarpGlow1.SetActive(false);
            m_TimeWarpGlow2.SetActive(false);
            m_SuperXRayGlow.SetActive(false);
            m_Glow.SetActive(false);
            m_IrradiatorWave.SetActive(false);
            m_LuggageWave.SetActive(false);
            m_Sparks.SetActive(false);
        }
        else
        {
            // The metal detector follows the current style pack and is shown again on leaving
            // simulator mode.
            m_MetalDetector.GetComponent<SpriteRenderer>().sprite       = m_ahMetalDetector[ GameMaster.s_Instance.GetCurrentStylePack() ];
            m_MetalDetector.GetComponent<SpriteRenderer>().enabled      = true;
            m_Scanner.transform.localPosition   = vecTemp;
            if( GameMaster.s_Instance.isSecurityBreach() )
            {
                // The integer part of the red-light angle rises by 8 per second, so the two breach
                // sprites swap every 0.125 s.
                m_Scanner.GetComponent<SpriteRenderer>().sprite = ((uint)m_RedLightAngle & 1) < 1  ? m_ahScannerAnimSB1[ GameMaster.s_Instance.GetCurrentStylePack() ] : m_ahScannerAnimSB2[ GameMaster.s_Instance.GetCurrentStylePack() ];
            }
            else
            {
                // Outside a breach the frame comes from m_iAnimFrame, which either the hold
                // animation or the shoot timer set in Tick.
                m_Scanner.GetComponent<SpriteRenderer>().sprite = m_aahScannerAnim[ GameMaster.s_Instance.GetCurrentStylePack() ][ m_iAnimFrame ];
            }

            // The stop light sits 10 units above the scanner position and shares its wobble.
            vecTemp.y += 10;
            m_StopLight.transform.localPosition         = vecTemp;
            m_StopLight.GetComponent<SpriteRenderer>().sprite         = m_ahStopLight[ m_iStopLight ];
            m_StopLight.GetComponent<SpriteRenderer>().enabled        = true;
            if( GameMaster.s_Instance.isSecurityBreach() )
            {
                m_RedLight.GetComponent<SpriteRenderer>().enabled     = true;
            }
            else
            {
                m_RedLight.GetComponent<SpriteRenderer>().enabled     = false;
            }
			m_ConveyorBelt.GetComponent<SpriteRenderer>().sprite  = m_hConveyor;
			m_ConveyorBelt.transform.localPosition                  = m_vecConveyScreenPos;
            vecTemp.y                                   = m_vecAnimScreenPos.y;
            vecTemp.x                                   = iScanPosX;
            m_Glow.transform.localPosition              = vecTemp;
            // Glow scale swings between 2.05 and 2.55 on the phase from Tick; the same triggers
            // that drive the phase, plus isUltraXRay, decide whether it shows.
            vecTemp.x = vecTemp.y = 2.3f + 0.25f * Mathf.Sin(m_fGlowScale);
            m_Glow.transform.localScale                 = vecTemp;
            m_Glow.SetActive(m_fSpeedMulti != 1 || GameMaster.s_Instance.isSuperXRay() || GameMaster.s_Instance.isTimeWarp() || GameMaster.s_Instance.isLuggageLightener() || GameMaster.s_Instance.isIrradiator()
                             || GameMaster.s_Instance.isSmartXRay() || GameMaster.s_Instance.isUltraXRay());

            vecTemp.y                                   = m_vecAnimScreenPos.y + 20;
            vecTemp.x                                   = iScanPosX;
            m_SuperXRayGlow.transform.localPosition     = vecTemp;
            // Super X-ray glow sits 20 units above the scanner and scales between 2.0 and 2.5.
            vecTemp.x = vecTemp.y = 2.25f + 0.25f * Mathf.Sin(m_fSuperXRayScale);
            m_SuperXRayGlow.transform.localScale        = vecTemp;
            m_SuperXRayGlow.SetActive(GameMaster.s_Instance.isSuperXRay());

            vecTemp.y                                        = m_vecAnimScreenPos.y;
            vecTemp.x                                        = iScanPosX;
            m_TimeWarpGlow1.transform.localPosition = vecTemp;
            m_TimeWarpGlow2.transform.localPosition = vecTemp;
            vecTemp.x                               = 0f;
            vecTemp.y                               = 0f;
            // Glow 1 turns by the spiral angle in degrees and glow 2 by its negative, so the two
            // counter-rotate.
            vecTemp.z                               = m_SpiralAngle * Mathf.Rad2Deg;
            m_TimeWarpGlow1.transform.localEulerAngles  = vecTemp;
            vecTemp.z                               = -vecTemp.z;
            m_TimeWarpGlow2.transform.localEulerAngles  = vecTemp;
            m_TimeWarpGlow1.SetActive(GameMaster.s_Instance.isTimeWarp());
            m_TimeWarpGlow2.SetActive(GameMaster.s_Instance.isTimeWarp());

            vecTemp.y                                    = m_vecAnimScreenPos.y + 20;
            // Sparks sit 56 units right of and 20 above the scanner, and scale between 1.0 and
            // 1.5.
            vecTemp.x                                    = iScanPosX + 56;
            m_Sparks.transform.localPosition    = vecTemp;
            vecTemp.x = vecTemp.y               = 1.25f + 0.25f * Mathf.Sin(m_fSparkeScale);
            m_Sparks.transform.localScale       = vecTemp;
            m_Sparks.SetActive(m_fSpeedMulti != 1);

            vecTemp.y                                   = m_vecAnimScreenPos.y;
            vecTemp.x                                   = iScanPosX;
            m_IrradiatorWave.transform.localPosition    = vecTemp;
            // As the fade runs from 1 to 0 the wave grows from 0.25 to 8.25 and its alpha drops
            // from 1 to 0; at 0.5 it is 4.25 wide at half opacity.
            vecTemp.x = vecTemp.y = 0.25f + 8f * ( 1f - m_IrradiatorAnimTime );
            m_IrradiatorWave.transform.localScale       = vecTemp;
            Color colTemp                               = m_IrradiatorWave.GetComponent<SpriteRenderer>().color;
            colTemp.a                                   = m_IrradiatorAnimTime;
            m_IrradiatorWave.GetComponent<SpriteRenderer>().color     = colTemp;
            // The wave hides once its fade reaches exactly 0, which the clamp in Tick ensures.
            m_IrradiatorWave.SetActive(m_IrradiatorAnimTime != 0f);

            vecTemp.y                                   = m_vecAnimScreenPos.y;
            vecTemp.x                                   = iScanPosX;
            m_LuggageWave.transform.localPosition       = vecTemp;
            // Same growth and fade as the irradiator wave, driven by the one-shot timer that
            // LightenLuggage starts.
            vecTemp.x = vecTemp.y = 0.25f + 8f * ( 1f - m_LuggageLightenerAnimTime );
            m_LuggageWave.transform.localScale          = vecTemp;
            colTemp                                     = m_LuggageWave.GetComponent<SpriteRenderer>().color;
            colTemp.a                                   = m_LuggageLightenerAnimTime;
            m_LuggageWave.GetComponent<SpriteRenderer>().color     = colTemp;
            m_LuggageWave.SetActive(m_LuggageLightenerAnimTime != 0f);
            
		}
    }
}
