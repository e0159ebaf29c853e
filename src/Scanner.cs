/*
 * Runs the scanner belt that carries one bag left to right across the screen. It turns touch
 * holds, drags and taps into belt movement and bag checks, and each tick it redraws the scanner
 * background, frame and desk. The static Initialize must run before Render or AddIllegalPopUpItem,
 * because both use the background objects it finds and clones; Init then caches the scene objects
 * and calls ReSet. PutBagInScanner places a bag just off the left edge, and each Tick calls
 * UpdateState to move it, then advances the timers, icon scale, brake and breakdown, and ends with
 * Render. When the bag has fully left the right edge and the out belt is free, it goes to the
 * conveyor and the game master, with a speed bonus if it was fast.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Scanner : MonoBehaviour
{
	/// <summary>
	/// Reused positions for the two scrolling background tiles; Render rewrites both on every call,
	/// with the second always 600 units left of the first.
	/// </summary>
	private static Vector3 s_vBGPos = new Vector3(0, 0);
	private static Vector3 s_vBGPos2 = new Vector3(0, 0);

	/// <summary>
	/// Indexed by (int)eBaggageMaterial in GetMaterialColor; entries 0 and 5 are the same blue, and
	/// a material value of 8 or more throws IndexOutOfRangeException.
	/// </summary>
	private static Color[] s_aBaggageMaterialColor = new Color[]
	{
		new Color(0.0f, 0.0f, 1.0f, 1.0f),		//blue
		new Color(1.0f, 0.5019608f, 0.0f, 1.0f),	//orange
		new Color(0.0f,1.0f,0.0f,1.0f),		//green
		new Color(0.0f,1.0f,1.0f,1.0f),		//cyan
		new Color(1.0f,0.0f,1.0f,1.0f),		//magenta
		new Color(0.0f,0.0f,1.0f,1.0f),		//blue
		new Color(1.0f,1.0f,1.0f,1.0f),		//white
		new Color(1.0f,0.0f,0.0f,1.0f),		//red
	};

	/// <summary>
	/// Horizontal offsets from m_vecScreenPos for pop-up item icons, read as [max items - 1][item
	/// index]; with a max of 2 the items sit at -105 and +105.
	/// </summary>
	private static int[][] s_SlotX = new int[][]
	{
		new int[3], new int[]{-105,105,0}, new int[]{-105,105,-105}
	};

	/// <summary>
	/// Matching vertical offsets: with a max of 1 the single item is at (0, 30), and with a max of
	/// 3 the items land at (-105,-65), (105,15) and (-105,115).
	/// </summary>
	private static int[][] s_SlotY = new int[][]
	{
		new int[]{30,0,0}, new int[]{-65,115,0}, new int[]{-65,15,115}
	};
	/// <summary>
	/// Filled in order by m_nIllegalPopUpItems, so a fourth add without a reset of that count
	/// throws.
	/// </summary>
	private BaggageItem[] m_aIllegalPopUpItems = new BaggageItem[3];
	/// <summary>
	/// Holds one GameObject per sprite layer of every pop-up item; SetDisplay's default case
	/// destroys them and empties the list.
	/// </summary>
	private List<GameObject> m_lIllegalPopUpItemLayers = new List<GameObject>();


	/// <summary>
	/// x moves with the belt and with drags; y is pinned to the screen anchor in Init.
	/// </summary>
	private Vector3 m_vecBagPos = new Vector3(0.0f, 0.0f);
	/// <summary>
	/// Touch position where the current grab began, later used as the tap point for CheckPoint.
	/// </summary>
	private Vector3 m_vecMark = new Vector3(0.0f, 0.0f);
	/// <summary>
	/// Bag position at grab start, so CheckPoint tests the bag where it was when touched, not where
	/// a drag left it.
	/// </summary>
	private Vector3 m_vecBagPosMark = new Vector3(0.0f, 0.0f);


	private eScannerState m_eState;

	/// <summary>
	/// True while the touch in m_lineID holds the belt; the belt then brakes and drags move the
	/// bag.
	/// </summary>
	private bool m_bGrabed;
	/// <summary>
	/// Unaccelerated seconds since the last grab started; a release under 0.5 counts as a tap.
	/// </summary>
	private float m_GrabTime;
	/// <summary>
	/// Counts down from 3 in game time while m_bBreakdown is set.
	/// </summary>
	private float m_BreakdownTimer;

	private eScannerDisplay m_eScannerDisplay;
	private eStateInfoDisplay m_eStateInfoDisplay;
	/// <summary>
	/// Blink phase wrapped into [0, 1) by TickInfoScreen; the breach message and pop-up layers show
	/// while it is below 0.5.
	/// </summary>
	private float m_fBlink;

	/// <summary>
	/// Unique ID of the touch that owns the belt; 0 means no touch owns it, which limits grabbing
	/// to one touch at a time.
	/// </summary>
	private int m_lineID;

	private static GameObject s_ScannerBG;
	private static GameObject s_ScannerBG2;	//we need two backgrounds for the clever scrolling
	/// <summary>
	/// Third copy that stays at m_vecScreenPos and is sorted one order below the scrolling pair.
	/// </summary>
	private static GameObject s_ScannerBG3;

	private static GameObject s_SecurityBreachMessage;

	/// <summary>
	/// Next free pop-up slot; also the column into s_SlotX and s_SlotY.
	/// </summary>
	private int m_nIllegalPopUpItems;
	/// <summary>
	/// Picks the row of s_SlotX and s_SlotY, so it must be between 1 and 3 before items are added.
	/// </summary>
	private int m_nMaxIllegalPopUpItems;

	/// <summary>
	/// Icon scale animated by Tick between 0 and 1 at 5 per second, so each wipe takes 0.2 seconds.
	/// </summary>
	private float m_fIllegalItemScale;

	/// <summary>
	/// Seconds the icon stays at full scale before wiping out.
	/// </summary>
	private float m_fTimerItemIcon;

	private Baggage m_Bag;
	
	/// <summary>
	/// Kept between -π/2 and 0; the belt speed factor 1 + sin(m_Brake) then runs from 0 (fully
	/// braked) to 1.
	/// </summary>
	private float m_Brake;					//brake intensity

	/// <summary>
	/// Plain factor on the belt speed in UpdateState, set from outside through SetSpeedMultiplier.
	/// </summary>
	private float m_fSpeedMultiplier;
	/// <summary>
	/// Phase in radians, advanced 10 per second and wrapped at 2π; drives the border glow alpha.
	/// </summary>
	private float m_BorderGlowAnim;

	/// <summary>
	/// These six arrays are indexed by the current style pack, 0 to 5, as loaded in Initialize.
	/// </summary>
	private static Sprite[] s_ahScannerBG;
	private static Sprite[] s_ahUpgradeBar;
	private static Sprite[] s_ahFrameTop;
	private static Sprite[] s_ahFrameLeft;
	private static Sprite[] s_ahFrameRight;
	private static Sprite[] s_ahFrameBottom;
	private static Sprite s_hDeskBottom;

	/// <summary>
	/// Single sprite set used in simulator mode in place of the style pack arrays.
	/// </summary>
	private static Sprite s_hSimScannerBG;
	private static Sprite s_hSimFrameTop;
	private static Sprite s_hSimFrameLeft;
	private static Sprite s_hSimFrameRight;
	private static Sprite s_hSimFrameBottom;
	private static Sprite s_hSimDeskBottom;

	private static Vector3 s_ScaleOne = new Vector3(1, 1, 1);
	private static Vector3 s_ScaleTwo = new Vector3(2, 2, 1);

	private bool m_bBreakdown;

	/// <summary>
	/// Belt speed factor after release, from 1 to 5; it records how fast the bag was dragged right
	/// and decays by 4 per second once the belt is let go.
	/// </summary>
	private float m_GrabSpeed;

	/// <summary>
	/// Consecutive bags that earned a speed bonus; a bag without one, a breakdown or ReSet sets it
	/// back to 0, and reaching 50 completes an achievement.
	/// </summary>
	private int m_nSwipeBags;
	/// <summary>
	/// Keeps the warning light to one start per bag; PutBagInScanner clears it.
	/// </summary>
	private bool m_bWarningTriggered;

	/// <summary>
	/// Bag x after the previous belt update, so the measured speed includes any drag made in
	/// between.
	/// </summary>
	private float m_LastTickPosX;

	/// <summary>
	/// Accelerated seconds compared with m_ScannerBaseTime for the bonus tiers.
	/// </summary>
	private float m_SpentTimeInScanner;
	/// <summary>
	/// Unaccelerated seconds, passed to CheckPoint and stored on the bag in milliseconds.
	/// </summary>
	private float m_RealTimeSpentInScanner;
	/// <summary>
	/// Seconds the bag needs to leave the scanner at the plain speed of 150 units per second.
	/// </summary>
	private float m_ScannerBaseTime;

	private Vector3 m_vecScreenPos;
	/// <summary>
	/// Corners of the 600 by 428 input box centred on m_vecScreenPos; touches start a grab only
	/// inside it.
	/// </summary>
	private Vector3 m_minInput;
	private Vector3 m_maxInput;

	/// <summary>
	/// Finger x at the last handled event; each move drags by the difference from it.
	/// </summary>
	private float m_LastTouchX;
	private GameObject m_FrameTop;
	private GameObject m_FrameLeft;
	private GameObject m_FrameRight;
	private GameObject m_FrameBottom;
	private GameObject m_DeskBottom;
	private GameObject m_DeskLeft;
	private GameObject m_DeskRight;
	private GameObject m_UpgradeBar;
	private GameObject m_BorderGlow;
	/// <summary>
	/// Background scroll offset kept in [0, 600]; it moves by the same amounts as the bag.
	/// </summary>
	private float m_BGScrollX;
	private eIconStates m_stateIllegalItemIcon;


	/// <summary>
	/// Requires scene objects with these exact names; GameObject.Find returns null for a missing
	/// one, and the first use of it then throws.
	/// </summary>
	public void Init()
	{
		// Half the view size, the screen centre that the layout is built around.
		int vw = GameMaster.s_Instance.GetViewWidth() >> 1;
		int vh = GameMaster.s_Instance.GetViewHeight() >> 1;

		// For a 720 by 1280 view the anchor is (360, 784).
		m_vecScreenPos = new Vector3(vw, vh + 144);	//this is where all the alignment snaps to

		//input panel

		Vector3 vecOffs = new Vector3(300, 214);
		// For a 720-wide view the input box spans x from 60 to 660.
		m_minInput = m_vecScreenPos - vecOffs;
		m_maxInput = m_vecScreenPos + vecOffs;

		//bg
		m_vecBagPos.y = m_vecScreenPos.y;

		m_FrameLeft = GameObject.Find("FrameLeft");
		m_FrameRight = GameObject.Find("FrameRight");
		m_FrameBottom = GameObject.Find("FrameBottom");
		m_FrameTop = GameObject.Find("FrameTop");
		m_DeskBottom = GameObject.Find("ScannerDeskBottom");
		m_DeskLeft = GameObject.Find("ScannerDeskLeft");
		m_DeskRight = GameObject.Find("ScannerDeskRight");
		m_UpgradeBar = GameObject.Find("ScannerUpgradeBar");
		m_BorderGlow = GameObject.Find("ScannerBorderGlow");
		m_BorderGlow.transform.localPosition = m_vecScreenPos;
		// Equals the anchor plus 416, the same place Render puts it outside simulator mode.
		m_DeskBottom.transform.localPosition = new Vector3(vw, vh + 496 + 64);

		m_UpgradeBar.transform.localPosition = new Vector3(vw, vh + 432);

		s_SecurityBreachMessage = GameObject.Find("SecurityBreachMessage");
		s_SecurityBreachMessage.transform.localPosition = new Vector3(m_vecScreenPos.x, m_vecScreenPos.y - 200.0f);

		s_SecurityBreachMessage.GetComponent<Text>().enabled = false;

		m_lIllegalPopUpItemLayers = new List<GameObject>();

		// Runs after s_SecurityBreachMessage is found, because SetDisplay inside ReSet uses it.
		ReSet();
	}

	/// <summary>
	/// Ends any bag still in the scanner and returns the belt to rolling right, with no grab,
	/// brake, breakdown, boost, streak or scroll.
	/// </summary>
	public void ReSet()
	{
		if (m_Bag != null) { m_Bag.EndLife(); }
		m_Bag = null;
		m_lineID = 0;

		m_bGrabed = false;
		InitState(eScannerState.SS_ROLL_RIGHT);

		m_Brake = 0;
		m_fSpeedMultiplier = 1.0f;
		m_BorderGlowAnim = 0.0f;
		m_bBreakdown = false;
		m_GrabSpeed = 1;
		m_nSwipeBags = 0;

		m_BGScrollX = 0;

		// SetDisplay returns at once when the display is already SD_GUNS, so pop-up layers are
		// only destroyed when the display actually changes.
		SetDisplay(eScannerDisplay.SD_GUNS);

		m_stateIllegalItemIcon = eIconStates.IS_HIDE;
	}

	public void SetSpeedMultiplier(float multiplier)
	{
		m_fSpeedMultiplier = multiplier;
	}

	public Color GetMaterialColor(eBaggageMaterial eMaterial)
	{
		return s_aBaggageMaterialColor[(int)eMaterial];
	}

	/// <summary>
	/// Stores the item in the next slot and builds one hidden sprite object per layer of its
	/// definition, placed through the slot tables; Render shows them only while the display is
	/// SD_SECURITYBREACH. SetMaxIllegalPopupItems must be called first, and the slot count must
	/// stay below 3.
	/// </summary>
	public void AddIllegalPopUpItem(BaggageItem Item)
	{
		m_aIllegalPopUpItems[m_nIllegalPopUpItems] = Item;

		//
		// create item game object(s)
		for (int i=0; i<Item.GetItemDefinition().m_nLayers; i++)
		{
			GameObject LayerObj = new GameObject("ItemLayer");
			LayerObj.AddComponent<SpriteRenderer>();
			SpriteRenderer LayerRenderer = LayerObj.GetComponent<SpriteRenderer>();
			LayerRenderer.flipY = true;
			// Each further layer sorts one order higher, so later layers draw over earlier ones.
			LayerRenderer.sortingOrder = 901 + i;
			LayerRenderer.sprite = Item.GetItemDefinition().m_ahBoxes[i];
			LayerRenderer.enabled = false;

			Color rColor = LayerRenderer.color;
			// Opaque white leaves the sprite colours unchanged.
			rColor.a = rColor.g = rColor.r = rColor.b = 1.0f;
			LayerRenderer.color = rColor;

			// Shares the background's parent so its local position is in the same space as
			// m_vecScreenPos.
			LayerObj.transform.parent = s_ScannerBG.transform.parent;
			Vector3 Scale = LayerObj.transform.localScale;
			Scale.x = Scale.y = Scale.z = 1.0f;
			LayerObj.transform.localScale = Scale;

			Vector3 vecPos = LayerObj.transform.localPosition;
			// With a max of 3 and this being the second item, the layer lands at anchor + (105,
			// 15).
			vecPos.x = m_vecScreenPos.x + s_SlotX[m_nMaxIllegalPopUpItems - 1][m_nIllegalPopUpItems];
			vecPos.y = m_vecScreenPos.y + s_SlotY[m_nMaxIllegalPopUpItems - 1][m_nIllegalPopUpItems];
			LayerObj.transform.localPosition = vecPos;

			m_lIllegalPopUpItemLayers.Add(LayerObj);
		}

		m_nIllegalPopUpItems++;
	}

	public void SetMaxIllegalPopupItems(int nMaxIllegalPopupItems)
	{
		m_nMaxIllegalPopUpItems = nMaxIllegalPopupItems;
	}

	public Baggage GetBagInScanner()
	{
		return m_Bag;
	}

	/// <summary>
	/// Resets the per-bag warning and timers, starts the bag just off the left edge, works out its
	/// base time and starts early-level tutorials.
	/// </summary>
	public void PutBagInScanner(Baggage Bag)
	{

		m_bWarningTriggered = false;

		m_Bag = Bag;
		m_Bag.PutInScanner();

		// Centre at minus half the width puts the bag's right edge at x = 0; a 400-wide bag starts
		// at x = -200.
		m_vecBagPos.x = -(Bag.GetXRayWidth() >> 1);
		m_LastTickPosX = m_vecBagPos.x;

		m_SpentTimeInScanner = 0;
		m_RealTimeSpentInScanner = 0;

		// The bag leaves once its centre reaches view width + half its width, so the distance is
		// view width + the full bag width; a 400-wide bag in a 720-wide view gives (720 + 200 +
		// 200) / 150 ≈ 7.47 seconds.
		m_ScannerBaseTime = (GameMaster.s_Instance.GetViewWidth() + (Bag.GetXRayWidth() >> 1) - m_vecBagPos.x) / 150;

		m_Bag.SetActiveUpgrades(GameMaster.s_Instance.GetActiveUpgrades());

		// Tips appear on level 0 only; on day 0 both calls are made once 9 or more passengers are
		// processed.
		if (GameMaster.s_Instance.GetCurrentLevel() == 0)
		{
			if (GameMaster.s_Instance.GetCurrentDay() == 0)
			{
				if (GameMaster.s_Instance.GetPassengersProcessed() >= 5)
				{
					Tutorial.s_Instance.InitTutorial(6, "TIP",
						(GameMaster.s_Instance.GetSimulatorMode() ? "<size=36><color=#4d4da1ff>REWIND</color></size>\n\nTOUCH AND HOLD\nTO STOP THE SCANNER.\n \nDRAG TO WIND BACK THE SCANNER." : "<size=40><color=#4d4da1ff>REWIND</color></size>\n\nTouch and Hold\nto stop the scanner.\n \nDrag to wind back the scanner.\n \n<color=#ff0000ff>Be Careful.</color>\nIf you hold the scanner too long\nit will break down."),
					   6, false,true,false);
				}
				if (GameMaster.s_Instance.GetPassengersProcessed() >= 9)
				{
					Tutorial.s_Instance.InitTutorial(7, "TIP",
						GameMaster.s_Instance.GetSimulatorMode() ? "<size=36><color=#4d4da1ff>FLIGHT TIMER</color></size>\n\nKEEP AN EYE ON THE FLIGHT TIMER.\n \n<color=#ff0000ff>IF TIME RUNS OUT, YOU\nMUST RESTART THE LEVEL.</color>\n\nDON'T SPEND TOO MUCH TIME\nON EACH BAG!" : "<size=40><color=#4d4da1ff>FLIGHT TIMER</color></size>\n\nKeep an eye on the flight timer.\n \n<color=#ff0000ff>If time runs out, you fail.</color>\n \nDon't spend too much time\non each bag!",
					   7, false,true,false);

				}
			}
			if (GameMaster.s_Instance.GetCurrentDay() == 1 && GameMaster.s_Instance.GetPassengersProcessed() >= 1 && !GameMaster.s_Instance.GetSimulatorMode())
			{
				Tutorial.s_Instance.InitTutorial((int)eTutorialId.TID_BARRIERS, "LESSON #3",
					"<size=40><color=#4d4da1ff>BARRIERS</color></size>\n\nTap the passenger line\nto move the barriers.\n(only works when passengers\nare standing still)",
				   8, false, true, false);
			}
		}
	}

	/// <summary>
	/// Skipped for style pack 3 and in simulator mode; otherwise it stops the belt for 3 seconds of
	/// game time, drops the grab, silences the belt loop and ends the swipe streak, and Tick later
	/// clears it and restarts the sound.
	/// </summary>
	public void InitializeBreakdown()
	{
		if (GameMaster.s_Instance.GetCurrentStylePack() != 3 &&
			!GameMaster.s_Instance.GetSimulatorMode())
		{
			m_bBreakdown = true;
			m_BreakdownTimer = 3.0f;
			m_bGrabed = false;
			m_lineID = 0;
			GameMaster.s_Instance.StopSoundFx(eSounds.GMS_CONVEYORBELT_LOOP);
			m_nSwipeBags = 0;
		}
	}

	public float GetBlink()
	{
		return m_fBlink;
	}

	public bool isBroken()
	{
		return m_bBreakdown;
	}

	/// <summary>
	/// Returns -1 while not grabbed so callers can tell no hold is active.
	/// </summary>
	public float GetGrabTime()
	{
		return m_bGrabed ? m_GrabTime : -1;
	}
	/// <summary>
	/// Bounds are inclusive: a point exactly on an edge counts as inside.
	/// </summary>
	public bool isPointInside(Vector2 rvecPos, Vector2 rmin, Vector2 rmax)
	{
		if (rvecPos.x < rmin.x || rvecPos.y < rmin.y || rvecPos.x > rmax.x || rvecPos.y > rmax.y) return false; else return true;
	}
	/// <summary>
	/// Handles each event in list order: a begin claims the belt, moves drag the bag and
	/// background, and an end may run a tap check on the bag.
	/// </summary>
	public void OnTouch(float timeStep, List<TouchEvent> rTouch)
	{
		for (int j = 0; j < rTouch.Count; j++)
		{
			TouchEvent rTE = rTouch[j];

			switch (rTE.m_event)
			{

			case eTouchEvent.TE_BEGIN:
				{
					// Only one touch can own the belt, and none can during a breakdown.
					if (m_lineID == 0 && !m_bBreakdown)
					{
						Vector2 vecPos = rTE.m_pos;
						if (isPointInside(vecPos, m_minInput, m_maxInput))
						{
							m_lineID = rTE.m_uniqueID;
							m_vecMark = vecPos;
							m_vecBagPosMark = m_vecBagPos;
							m_bGrabed = true;
							m_GrabTime = 0.0f;
							m_LastTouchX = vecPos.x;
							GameMaster.s_Instance.GetConvey().StartHoldAnim();
						}
					}
				}
				break;

			case eTouchEvent.TE_MOVE:
				{
					if (rTE.m_uniqueID == m_lineID && m_bGrabed)
					{

						int cx = GameMaster.s_Instance.GetViewWidth()>>1;
						float fDelta = rTE.m_pos.x - m_LastTouchX;

						if (!m_bBreakdown)
						{
							float fMod = 0.0f;
							// A leftward drag while the bag is left of centre is damped by 0.75 -
							// CurDist/MaxDist, floored at 0; with cx 360 and m_minInput.x 60, a
							// bag at x 210 gives 0.25, so a 20-unit drag moves it 5, and at x 135
							// or less it cannot be dragged further left.
							if (m_vecBagPos.x < cx && fDelta < 0)
							{
								float MaxDist = cx - m_minInput.x;
								float CurDist = cx - m_vecBagPos.x;

								float Multi = 0.75f - CurDist/MaxDist;
								if (Multi < 0) Multi = 0.0f;

								fMod = fDelta * Multi;
							}
							else
							{
								// Every other drag moves the bag three quarters of the finger
								// distance.
								fDelta *= 0.75f;
								fMod = fDelta;
							}
							m_vecBagPos.x += fMod;
							m_BGScrollX += fMod;

							// Wraps the scroll back into [0, 600] so the two 600-wide tiles keep
							// covering the view.
							if (m_BGScrollX > 600)
							{
								m_BGScrollX -= 600;
							}
							else
							if (m_BGScrollX < 0)
							{
								m_BGScrollX += 600;
							}
						}
						// Updated on every move so the next delta counts from this event.
						m_LastTouchX = rTE.m_pos.x;
					}
				}
				break;

			case eTouchEvent.TE_END:
				{
					if (rTE.m_uniqueID == m_lineID)
					{
						m_lineID = 0;
						m_bGrabed = false;
						GameMaster.s_Instance.GetConvey().StopHoldAnim();

						// After a rightward fling has raised m_GrabSpeed the brake is cleared at
						// once, so the boosted belt speed applies immediately.
						if(m_GrabSpeed > 1) { m_Brake = 0; }

						// A tap is a hold under 0.5 seconds of real time with less than 25 units
						// of horizontal finger travel, on a bag, with no breakdown.
						if (m_Bag != null && !m_bBreakdown && m_GrabTime < 0.5f)
						{
							Vector2 vecPos = rTE.m_pos;

							float distance = Mathf.Abs(vecPos.x - m_vecMark.x);
							if (distance < 25)
							{
								// False only when the owner's difficulty is PD_IMPOSSIBLE and none
								// of the super, smart or ultra X-ray modes is on.
								bool bBarrierExists =
									m_Bag.GetOwner().GetPassengerDefinition().m_Difficulty != ePassengerDifficulty.PD_IMPOSSIBLE || GameMaster.s_Instance.isSuperXRay() || GameMaster.s_Instance.isSmartXRay() || GameMaster.s_Instance.isUltraXRay();

								// On an unmarked bag a hit marks it suspected and plays the
								// feedback; on an already marked bag CheckPoint still runs but its
								// result is ignored.
								if (!m_Bag.isMarked())
								{
									if (m_Bag.CheckPoint(m_vecMark, m_vecBagPosMark, bBarrierExists, m_RealTimeSpentInScanner))
									{
										m_Bag.SetSuspected(true);
										SetDisplay(eScannerDisplay.SD_ILLEGALITEM);

										GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_MARK_BAG);
										GameMaster.s_Instance.GetConvey().SetCheckBag();

										// Stars only when this check left the bag marked and it
										// really holds illegal items.
										if (m_Bag.isMarked() && m_Bag.anyIllegaItems(true) && !GameMaster.s_Instance.GetSimulatorMode())
										{
											Particles.s_Instance.EmitHitStars(m_vecMark);
										}

										if (m_Bag.isSuspected() && m_Bag.GetOwner().GetPassengerDefinition().m_Difficulty == ePassengerDifficulty.PD_IMPOSSIBLE && m_Bag.anyIllegaItems(true) && !GameMaster.s_Instance.isSuperXRay() && !GameMaster.s_Instance.isSmartXRay() && !GameMaster.s_Instance.isUltraXRay())
										{
											GameMaster.s_Instance.CompleteAchievement(eAchievements.AI_GOOD_GUESSER);
										}
									}
								}
								else
								{
									m_Bag.CheckPoint(m_vecMark, m_vecBagPosMark, bBarrierExists, m_RealTimeSpentInScanner);
								}
							}
						}
					}
				}
				break;

			case eTouchEvent.TE_CANCEL:
				{
					if (rTE.m_uniqueID == m_lineID)
					{
						GameMaster.s_Instance.GetConvey().StopHoldAnim();
						m_lineID = 0;
						m_bGrabed = false;
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Releases the belt without the tap check that a TE_END would run.
	/// </summary>
	public void ClearGrab()
	{
		m_lineID = 0;
		m_bGrabed = false;
		GameMaster.s_Instance.GetConvey().StopHoldAnim();
	}

	public void InitState(eScannerState eState)
	{
		m_eState = eState;
	}

	/// <summary>
	/// Does nothing when the display is unchanged. Otherwise it restarts the blink and hides the
	/// breach message; SD_SECURITYBREACH also sets the pop-up count back to 0 so the next item
	/// takes slot 0, and any display not listed destroys the pop-up layers.
	/// </summary>
	public void SetDisplay(eScannerDisplay disp)
	{
		if (disp == m_eScannerDisplay)
		{
			return;
		}

		m_eScannerDisplay = disp;
		m_fBlink = 0.0f;

		s_SecurityBreachMessage.GetComponent<Text>().enabled = false;

		switch (disp)
		{
		case eScannerDisplay.SD_ILLEGALITEM:
			{
				m_eStateInfoDisplay = eStateInfoDisplay.SID_BLINK;
			}
			break;
		case eScannerDisplay.SD_ILLEGALITEMQUE:
			{
				m_eStateInfoDisplay = eStateInfoDisplay.SID_DISPLAY;
			}
			break;
		case eScannerDisplay.SD_SECURITYBREACH:
			{
				m_nIllegalPopUpItems = 0;
				m_eStateInfoDisplay = eStateInfoDisplay.SID_BLINK;

			}
			break;
		case eScannerDisplay.SD_SECURITYALERT:
			{
				m_eStateInfoDisplay = eStateInfoDisplay.SID_BLINK;
			}
			break;
		case eScannerDisplay.SD_FALSEALARM:
			{
				m_eStateInfoDisplay = eStateInfoDisplay.SID_DISPLAY;
			}
			break;

		default:
			{
				for (int i = 0; i < m_lIllegalPopUpItemLayers.Count; i++)
				{
					Destroy(m_lIllegalPopUpItemLayers[i]);
				}
				m_lIllegalPopUpItemLayers.Clear();
				m_eStateInfoDisplay = eStateInfoDisplay.SID_DISPLAY;
			}
			break;
		}
	}

	public eScannerDisplay GetDisplayState()
	{
		return m_eScannerDisplay;
	}

	/// <summary>
	/// With smart or ultimate X-ray it first auto-marks illegal items, then, while rolling and not
	/// broken down, moves the bag, sets the belt sound, and handles warnings, tutorials and the
	/// bag's exit.
	/// </summary>
	public void UpdateState(float fTimeStep)
	{
		//smart/UA xray
		if (GameMaster.s_Instance.isSmartXRay() || GameMaster.s_Instance.isUltimateXRay())
		{
			// Marshal-owned bags, marked bags and bags with no illegal items are left alone.
			if (m_Bag != null && !m_Bag.isMarked() && m_Bag.anyIllegaItems(true) && !m_bBreakdown && m_Bag.GetOwner().GetSpecialPassengerBehaviour() != eSpecialPassengerBehaviour.SPB_MARSHAL)
			{
				for (int i = 0; i < m_Bag.GetNumItems(); i++)
				{
					if (!m_Bag.GetItem(i).isLegal())
					{
						BaggageItem it = m_Bag.GetItem(i);
						Vector3 iPos = it.GetLocalPos() + m_vecBagPos;

						//not scanned yet
						if (iPos.x > m_minInput.x)
						{
							if (!m_Bag.isSuspected())
							{
								m_Bag.SetSuspected(true);
							}

							//Outline, please
							if (!it.isAutoMark())
							{
								it.StartAutoMark();
							}
						}
					}
				}
			}
		}

		// Both roll states move the bag right the same way; SS_STOP leaves everything frozen.
		switch(m_eState){
		case eScannerState.SS_ROLL_RIGHT:
		case eScannerState.SS_ROLL_LEFT:
			{
				if (!m_bBreakdown)
				{
					// Step = 150 × speed multiplier × (1 + sin brake) × dt × (1 while grabbed,
					// else m_GrabSpeed) × 1.1 on style pack 4; released with grab speed 3, no
					// brake and dt 0.02, the bag moves 9 units, and while held at full brake the
					// step is 0, so only drags move it.
					float fPosStep = 150.0f*m_fSpeedMultiplier*(1+Mathf.Sin(m_Brake))*fTimeStep*(m_bGrabed ? 1.0f : m_GrabSpeed)*(GameMaster.s_Instance.GetCurrentStylePack() == 4 ? 1.1f : 1.0f);
					m_vecBagPos.x += fPosStep;

					m_BGScrollX += fPosStep;

					if (m_BGScrollX > 600)
					{
						m_BGScrollX -= 600;
					}
					else
					if (m_BGScrollX < 0)
					{
						m_BGScrollX += 600;
					}

					// Actual movement since the last update, drags included, relative to the plain
					// 150 units per second; 1 means normal speed.
					float v = (m_vecBagPos.x - m_LastTickPosX)/(150.0f*fTimeStep);

					if (m_bGrabed)
					{
						// While held, a rightward drag speed is remembered (capped at 5) so
						// letting go flings the bag; once released it decays back to 1.
						if (v > 0)
						{
							m_GrabSpeed = v > 5 ? 5 : v;
						}
						else
						{
							m_GrabSpeed = 1;
						}
					}
					else
					{
						m_GrabSpeed -= fTimeStep*4;
						if (m_GrabSpeed < 1) { m_GrabSpeed = 1; }
					}
					v = Mathf.Abs(v);
					// Speeds above 1 are compressed for pitch: v = 3 gives 1.04, and the cap of 4
					// is reached only above 151.
					if (v > 1) { v = 1 + (v - 1)*0.02f; }
					if (v > 4) { v = 4; }
					GameMaster.s_Instance.SetSfxPitch(eSounds.GMS_CONVEYORBELT_LOOP, v);

					// Below 1 the volume is 0.25 × v; above 1 it is 0.25 + 0.5625 × v, so v = 1.04
					// gives about 0.835.
					float vol = v > 1 ? 0.25f + 0.75f*v*0.75f : 0.25f*v;
					GameMaster.s_Instance.SetSfxVolume(eSounds.GMS_CONVEYORBELT_LOOP, vol);
					m_LastTickPosX = m_vecBagPos.x;

					//out
					if (m_Bag != null)
					{
						m_Bag.Tick(fTimeStep);

						// Starts the warning light once per bag when an unsuspected illegal bag's
						// x, less a sixteenth of its width, reaches the view width; marshal-owned
						// bags are exempt.
						if (!m_bWarningTriggered && m_Bag.anyIllegaItems(true) && !m_Bag.isSuspected() && ((m_vecBagPos.x - (m_Bag.GetXRayWidth() >> 4))) >= GameMaster.s_Instance.GetViewWidth() &&
																m_Bag.GetOwner().GetSpecialPassengerBehaviour() != eSpecialPassengerBehaviour.SPB_MARSHAL)
						{
							m_bWarningTriggered = true;
							GameMaster.s_Instance.StartWarningLight();
						}
						// Clean bags past the screen centre trigger the swipe-out tip.
						if (!m_Bag.anyIllegaItems(true) && m_vecBagPos.x >= GameMaster.s_Instance.GetViewWidth() >> 1)
						{
							Tutorial.s_Instance.InitTutorial((int)eTutorialId.TID_SWIPE_OUT, "LESSON #2",
								GameMaster.s_Instance.GetSimulatorMode() ? "<size=36><color=#bc0000ff>HURRY UP!</color></size>\n\nIF A YOU ARE DONE WITH A BAG\nSWIPE IT OUT OF THE SCANNER\nTO MAKE ROOM FOR THE NEXT!" : "<size=40><color=#bc0000ff>HURRY UP!</color></size>\n\nIf a you are done with a bag\nswipe it out of the scanner\nto make room for the next!",
							   20, false,true,false);
						}

						// The bag leaves only once its left edge is past the view width, the out
						// belt is empty and no touch holds the belt; otherwise it keeps moving
						// right off screen.
						if (m_vecBagPos.x - (m_Bag.GetXRayWidth() >> 1) >= GameMaster.s_Instance.GetViewWidth() && GameMaster.s_Instance.GetConvey().GetBagOnOutBelt() == null && !m_bGrabed)
						{
							m_Bag.SetTimeInScanner((int)(m_RealTimeSpentInScanner * 1000.0f));

							m_Bag.SetActiveUpgrades(m_Bag.GetActiveUpgrades() | GameMaster.s_Instance.GetActiveUpgrades());

							// A bonus needs less time than the base time and a bag that is clean
							// or suspected; under 75%, 50% or 25% of the base time it gives 10, 25
							// or 50, times the streak bonus, so 3 seconds against 7.47 (about 40%)
							// gives 25.
							if (m_SpentTimeInScanner < m_ScannerBaseTime && (!m_Bag.anyIllegaItems(true) || m_Bag.isSuspected()))
							{
								int nScoreBonus = 0;

								if (m_SpentTimeInScanner < m_ScannerBaseTime * 0.75f)
								{
									nScoreBonus = 10;
								}

								if (m_SpentTimeInScanner < m_ScannerBaseTime * 0.5f)
								{
									nScoreBonus = 25;
								}

								if (m_SpentTimeInScanner < m_ScannerBaseTime * 0.25f)
								{
									nScoreBonus = 50;
								}

								if (nScoreBonus != 0)
								{
									nScoreBonus *= GameMaster.s_Instance.GetSuperScannerStreakBonus();

									GameMaster.s_Instance.AddScore(nScoreBonus, false);
									Particles.s_Instance.EmitScore(new Vector3((GameMaster.s_Instance.GetViewWidth() >> 1) - 70, (GameMaster.s_Instance.GetViewHeight() >> 1) - 150), string.Format("+{0}", nScoreBonus));
									if (!m_Bag.anyIllegaItems(true))
									{
										//display message box to explain stuff
										Tutorial.s_Instance.InitTutorial((int)eTutorialId.TID_SWIPE_OUT_DONE, "LESSON #2",
											GameMaster.s_Instance.GetSimulatorMode() ? "<size=36><color=#bc0000ff>GOOD JOB!</color></size>\n\nYOU SWIPED A BAG OUT OF THE\nSCANNER AND EARNED SOME\nBONUS POINTS!\n \nKEEP THIS UP OR YOU MIGHT\nRUN OUT OF TIME!" : "<size=40><color=#bc0000ff>GOOD JOB!</color></size>\n\nYou Swiped a bag out of the\nscanner and earned some\nbonus points!\nKeep this up or you might\nrun out of time!",
										   2, false,true,false);

									}

									++m_nSwipeBags;
									if (m_nSwipeBags == 50)
									{
										GameMaster.s_Instance.CompleteAchievement(eAchievements.AI_RUSH_JOB);
									}
								}
								else
								{
									// Between 75% and 100% of the base time no bonus is paid and
									// the streak ends.
									m_nSwipeBags = 0;
								}
							}
							else
							{
								m_nSwipeBags = 0;
							}

							// The bag goes to the out belt and is reported before m_Bag is
							// cleared, so both calls get the bag.
							GameMaster.s_Instance.GetConvey().PutBagOnOutBelt(m_Bag);

							GameMaster.s_Instance.ScannedABag(m_Bag);
							m_Bag = null;
						}
					}
				}
			}break;

		case eScannerState.SS_STOP:
			break;
		}
	}

	/// <summary>
	/// UpdateState runs first with last tick's brake; fTimeStep may be accelerated, while
	/// unAcceleratedTimeStep drives real-time values such as grab time; Render comes last.
	/// </summary>
	public void Tick(float fTimeStep, float unAcceleratedTimeStep)
	{
		UpdateState(fTimeStep);

		m_SpentTimeInScanner += fTimeStep;
		m_RealTimeSpentInScanner += unAcceleratedTimeStep;

		switch (m_stateIllegalItemIcon)
		{
		// Icon wipes in over 0.2 seconds, stays 1 second, then wipes out over 0.2 seconds.
		case eIconStates.IS_WIPEIN:
			{
				m_fIllegalItemScale += fTimeStep*5.0f;
				if (m_fIllegalItemScale >= 1.0f)
				{
					m_fIllegalItemScale = 1.0f;
					m_stateIllegalItemIcon = eIconStates.IS_SHOW;
					m_fTimerItemIcon = 1.0f;
				}
			}break;
		case eIconStates.IS_SHOW:
			{
				m_fTimerItemIcon -= fTimeStep;
				
				if (m_fTimerItemIcon <= 0.0f)
				{
					m_stateIllegalItemIcon = eIconStates.IS_WIPEOUT;
				}
			}break;
		case eIconStates.IS_WIPEOUT:
			{
				m_fIllegalItemScale -= fTimeStep*5.0f;
				if (m_fIllegalItemScale <= 0.0f)
				{
					m_fIllegalItemScale = 0.0f;
					m_stateIllegalItemIcon = eIconStates.IS_HIDE;
				}
			}break;
		}

		if (GameMaster.s_Instance.isWarningLightLit())
		{
			// While the light is lit the brake is forced to full each tick; when not grabbed the
			// release below then adds 4 × dt, so with dt 0.02 it ends near -1.49 and the belt runs
			// at about 0.3% speed.
			m_Brake = -Mathf.PI/2;
		}

		// Counts even when not grabbed; GetGrabTime hides it then.
		m_GrabTime += unAcceleratedTimeStep;
		if (m_bGrabed)
		{
			// Holding reaches full brake from 0 in about 0.39 seconds; releasing brings it back at
			// the same rate.
			m_Brake -= fTimeStep*4;
			if (m_Brake < -Mathf.PI/2) { m_Brake = -Mathf.PI/2; }
		}
		else 
		{
			if (m_Brake < 0)
			{
				m_Brake += fTimeStep*4;
				if(m_Brake > 0) { m_Brake = 0; }
			}
		}

		// At 10 radians per second one glow cycle lasts about 0.63 seconds.
		m_BorderGlowAnim += fTimeStep*10;
		if (m_BorderGlowAnim > Mathf.PI*2) { m_BorderGlowAnim -= Mathf.PI*2; }

		//breakdown?
		if(m_bBreakdown)
		{
			// Game-time countdown; when it runs out the belt moves again and its loop sound
			// restarts.
			m_BreakdownTimer -= fTimeStep;
			if (m_BreakdownTimer <= 0)
			{
				m_BreakdownTimer = 0.0f;
				m_bBreakdown = false;
				GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_CONVEYORBELT_LOOP);
			}
		}

		//
		// Display processing

		Render();
	}

	/// <summary>
	/// Not called from Tick; SID_DISPLAY holds the blink at 0, SID_BLINK advances it and wraps it
	/// into [0, 1).
	/// </summary>
	public void TickInfoScreen(float fTimeStep)
	{
		switch (m_eStateInfoDisplay)
		{
		case eStateInfoDisplay.SID_DISPLAY:
			m_fBlink = 0.0f;
			break;
		case eStateInfoDisplay.SID_BLINK:
			m_fBlink += fTimeStep;
			while (m_fBlink >= 1) { m_fBlink -= 1.0f; }
			break;
		}
	}

	/// <summary>
	/// Places the background tiles, chooses one tint for all three, swaps between simulator and
	/// style pack sprite sets and layouts, draws the bag, and blinks the breach items.
	/// </summary>
	public void Render()
	{
		//
		// draw info display

		//background offset update
		s_vBGPos.x = m_vecScreenPos.x + m_BGScrollX;
		s_vBGPos.y = m_vecScreenPos.y;

		// The scroll stays in [0, 600], so at 250 the tiles sit at anchor + 250 and anchor - 350.
		s_vBGPos2.x = m_vecScreenPos.x + m_BGScrollX - 600;
		s_vBGPos2.y = m_vecScreenPos.y;

		s_ScannerBG.transform.localPosition = s_vBGPos;
		s_ScannerBG2.transform.localPosition = s_vBGPos2;
		s_ScannerBG3.transform.localPosition = m_vecScreenPos;

		int cx = GameMaster.s_Instance.GetViewWidth()>>1;
		int cy = GameMaster.s_Instance.GetViewHeight()>>1;

		bool bSusp = m_Bag != null && m_Bag.isSuspected();

		// Tint is built in order, each step overriding the last: white, then X-ray mode (later
		// checks win if several are on), then a suspected bag outside simulator mode, then red for
		// a security breach, then black during a breakdown.
		Color color = s_ScannerBG.GetComponent<SpriteRenderer>().color;
		color.a = 1.0f;
		color.g = 1.0f;
		color.r = 1.0f;
		color.b = 1.0f;

		if (GameMaster.s_Instance.isSuperXRay())
		{
			color.b = 91.0f / 255.0f;
			color.r = color.g = 0;
		}

		if (GameMaster.s_Instance.isSmartXRay())
		{
			color.b = color.r = 0;
			color.g = 91.0f / 255.0f;
		}

		if (GameMaster.s_Instance.isUltraXRay()) {
			color.b = 98.0f/255.0f;
			color.g = 0.0f;
			color.r = 89.0f/255.0f;
		}

		if (GameMaster.s_Instance.isUltimateXRay()) {
			color.b = color.g = 0.0f;
			color.r = 152.0f/255.0f;
		}
		
		if (bSusp && !GameMaster.s_Instance.GetSimulatorMode())
		{
			color.b = 0;
			color.r = color.g = 1;

			if (GameMaster.s_Instance.isSuperXRay())
			{
				color.b = color.g = 0;
				color.r = 91.0f / 255.0f;
			}

			if (GameMaster.s_Instance.isSmartXRay() || GameMaster.s_Instance.isUltimateXRay() || GameMaster.s_Instance.isUltraXRay())
			{
				color.b = color.g = color.r = 0;
			}

		}
		if(m_eScannerDisplay == eScannerDisplay.SD_SECURITYBREACH)
		{
			color.r = 1;
			color.b = color.g = 0;
		}

		if (m_bBreakdown)
		{
			color.b = color.g = color.r = 0;
		}

		s_ScannerBG.GetComponent<SpriteRenderer>().color = color;
		s_ScannerBG2.GetComponent<SpriteRenderer>().color = color;
		s_ScannerBG3.GetComponent<SpriteRenderer>().color = color;

		// Simulator mode uses the single sim sprite set at scale 1 and hides the upgrade bar and
		// glow; otherwise the style pack index, 0 to 5, picks sprites drawn at scale 2.
		if (GameMaster.s_Instance.GetSimulatorMode())
		{
			s_ScannerBG.GetComponent<SpriteRenderer>().sprite = s_hSimScannerBG;
			s_ScannerBG2.GetComponent<SpriteRenderer>().sprite = s_hSimScannerBG;
			s_ScannerBG3.GetComponent<SpriteRenderer>().sprite = s_hSimScannerBG;

			s_ScannerBG.transform.localScale = s_ScaleOne;
			s_ScannerBG2.transform.localScale = s_ScaleOne;
			s_ScannerBG3.transform.localScale = s_ScaleOne;

			m_FrameTop.GetComponent<SpriteRenderer>().sprite = s_hSimFrameTop;
			Vector3 rVec = m_FrameTop.transform.localPosition;
			rVec.x = m_vecScreenPos.x;
			rVec.y = m_vecScreenPos.y - 144.0f - 88.0f;
			m_FrameTop.transform.localPosition = rVec;

			m_FrameBottom.GetComponent<SpriteRenderer>().sprite = s_hSimFrameBottom;
			rVec.y = m_vecScreenPos.y + 144.0f + 88.0f;
			m_FrameBottom.transform.localPosition = rVec;

			m_FrameLeft.GetComponent<SpriteRenderer>().sprite = s_hSimFrameLeft;
			rVec.x = m_vecScreenPos.x - 310.0f;
			rVec.y = m_vecScreenPos.y;
			m_FrameLeft.transform.localPosition = rVec;

			m_FrameRight.GetComponent<SpriteRenderer>().sprite = s_hSimFrameRight;
			rVec.x = m_vecScreenPos.x + 310.0f;
			m_FrameRight.transform.localPosition = rVec;

			m_DeskBottom.GetComponent<SpriteRenderer>().sprite = s_hSimDeskBottom;
			rVec.x = m_vecScreenPos.x;
			// Works out to anchor + 266, with the desk stretched 14 times horizontally below.
			rVec.y = m_vecScreenPos.y-144.0f+282.0f+160.0f-32.0f;
			m_DeskBottom.transform.localPosition = rVec;
			rVec.x = 14;
			rVec.y = 1;
			m_DeskBottom.transform.localScale = rVec;

			m_UpgradeBar.GetComponent<SpriteRenderer>().enabled = false;
			m_BorderGlow.SetActive(false);

			rVec.x = cx - 352;
			rVec.y = cy + 282;
			m_DeskLeft.transform.localPosition = rVec;
			m_DeskLeft.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_DESK_SIDE];

			rVec.x = cx + 352.0f;
			m_DeskRight.transform.localPosition = rVec;
			m_DeskRight.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_DESK_SIDE];
		}
		else
		{
			// A style pack index outside 0 to 5 would throw here.
			s_ScannerBG.GetComponent<SpriteRenderer>().sprite = s_ahScannerBG[GameMaster.s_Instance.GetCurrentStylePack()];
			s_ScannerBG2.GetComponent<SpriteRenderer>().sprite = s_ahScannerBG[GameMaster.s_Instance.GetCurrentStylePack()];
			s_ScannerBG3.GetComponent<SpriteRenderer>().sprite = s_ahScannerBG[GameMaster.s_Instance.GetCurrentStylePack()];

			s_ScannerBG.transform.localScale = s_ScaleTwo;
			s_ScannerBG2.transform.localScale = s_ScaleTwo;
			s_ScannerBG3.transform.localScale = s_ScaleTwo;

			m_UpgradeBar.GetComponent<SpriteRenderer>().enabled = true;
			m_UpgradeBar.GetComponent<SpriteRenderer>().sprite = s_ahUpgradeBar[GameMaster.s_Instance.GetCurrentStylePack()];

			m_FrameTop.GetComponent<SpriteRenderer>().sprite = s_ahFrameTop[GameMaster.s_Instance.GetCurrentStylePack()];
			Vector3 rVec = m_FrameTop.transform.localPosition;
			rVec.x = m_vecScreenPos.x;
			rVec.y = m_vecScreenPos.y - 144.0f - 81.0f;
			m_FrameTop.transform.localPosition = rVec;

			m_FrameBottom.GetComponent<SpriteRenderer>().sprite = s_ahFrameBottom[GameMaster.s_Instance.GetCurrentStylePack()];
			rVec.y = m_vecScreenPos.y + 144.0f + 80.0f;
			m_FrameBottom.transform.localPosition = rVec;

			m_FrameLeft.GetComponent<SpriteRenderer>().sprite = s_ahFrameLeft[GameMaster.s_Instance.GetCurrentStylePack()];
			rVec.x = m_vecScreenPos.x - 288.0f;
			rVec.y = m_vecScreenPos.y;
			m_FrameLeft.transform.localPosition = rVec;

			m_FrameRight.GetComponent<SpriteRenderer>().sprite = s_ahFrameRight[GameMaster.s_Instance.GetCurrentStylePack()];
			rVec.x = m_vecScreenPos.x + 288.0f;
			m_FrameRight.transform.localPosition = rVec;

			m_DeskBottom.GetComponent<SpriteRenderer>().sprite = s_hDeskBottom;
			rVec.x = m_vecScreenPos.x;
			// Works out to anchor + 416, matching where Init first placed the desk.
			rVec.y = m_vecScreenPos.y + 496.0f + 64.0f-144.0f;
			m_DeskBottom.transform.localPosition = rVec;
			rVec.x = 1;
			rVec.y = 1;
			m_DeskBottom.transform.localScale = rVec;

		
			rVec.x = cx - 360;
			rVec.y = cy + 200;
			m_DeskLeft.transform.localPosition = rVec;
			m_DeskLeft.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SCANNER_DESK_LEFT];

			rVec.x = cx + 360.0f;
			m_DeskRight.transform.localPosition = rVec;
			m_DeskRight.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SCANNER_DESK_LEFT];

			color = m_BorderGlow.GetComponent<SpriteRenderer>().color;
			color.a = 0.5f+Mathf.Sin(m_BorderGlowAnim);
			m_BorderGlow.GetComponent<SpriteRenderer>().color = color;

			// The glow is shown only for smart or ultimate X-ray, though its alpha is animated
			// every frame.
			m_BorderGlow.SetActive(GameMaster.s_Instance.isSmartXRay() || GameMaster.s_Instance.isUltimateXRay());
		}

		//
		// ModelTiles / Outline ItemLayers

		if (m_Bag != null)
		{
			// Item layers and outlines follow the bag's current position each frame.
			m_Bag.RenderInScanner(m_vecBagPos);
		}

			//
			// render info stuff

			if (m_eScannerDisplay == eScannerDisplay.SD_SECURITYBREACH )
			{
				// Visible for the first half of each blink cycle; TickInfoScreen must be advancing
				// m_fBlink for it to flash.
				s_SecurityBreachMessage.GetComponent<Text>().enabled = m_fBlink < 0.5f;

				for (int i = 0; i < m_lIllegalPopUpItemLayers.Count; i++)
				{
					m_lIllegalPopUpItemLayers[i].GetComponent<SpriteRenderer>().enabled = m_fBlink < 0.5f;
				}
			}



	}

	/// <summary>
	/// Finds the scene background, clones it twice into the same parent with the same scale, and
	/// sorts the third clone one order lower. It then loads the desk sprites, six style pack sets
	/// indexed 0 to 5, and the simulator set. Resources.Load returns null for a missing path, so a
	/// missing sprite leaves a null entry.
	/// </summary>
	public static void Initialize()
	{
		// load baggage scanner

		s_ScannerBG = GameObject.Find("ScannerBackground");
		s_ScannerBG2 = GameObject.Instantiate(s_ScannerBG);

		s_ScannerBG2.transform.parent = s_ScannerBG.transform.parent;
		s_ScannerBG2.transform.localScale = s_ScannerBG.transform.localScale;

		s_ScannerBG3 = GameObject.Instantiate(s_ScannerBG);

		s_ScannerBG3.transform.parent = s_ScannerBG.transform.parent;
		s_ScannerBG3.transform.localScale = s_ScannerBG.transform.localScale;
		s_ScannerBG3.GetComponent<SpriteRenderer>().sortingOrder = s_ScannerBG.GetComponent<SpriteRenderer>().sortingOrder - 1;

		s_hDeskBottom = Resources.Load("Sprites/scanner_desk_bottom", typeof(Sprite)) as Sprite;
		s_hSimDeskBottom = Resources.Load("Sprites/lab/sim_desk_bottom", typeof(Sprite)) as Sprite;

		s_ahScannerBG = new Sprite[6];
		s_ahUpgradeBar = new Sprite[6];
		s_ahFrameTop = new Sprite[6];
		s_ahFrameRight = new Sprite[6];
		s_ahFrameLeft = new Sprite[6];
		s_ahFrameBottom = new Sprite[6];

		s_ahScannerBG[0] = Resources.Load("Sprites/stylepack1/scanner_patternbackground", typeof(Sprite)) as Sprite;
		s_ahUpgradeBar[0] = Resources.Load("Sprites/stylepack1/scanner_upgradebar", typeof(Sprite)) as Sprite;
		s_ahFrameTop[0] = Resources.Load("Sprites/stylepack1/scanner_frame_top", typeof(Sprite)) as Sprite;
		s_ahFrameBottom[0] = Resources.Load("Sprites/stylepack1/scanner_frame_bottom", typeof(Sprite)) as Sprite;
		s_ahFrameLeft[0] = Resources.Load("Sprites/stylepack1/scanner_frame_left", typeof(Sprite)) as Sprite;
		s_ahFrameRight[0] = Resources.Load("Sprites/stylepack1/scanner_frame_right", typeof(Sprite)) as Sprite;

		s_ahScannerBG[1] = Resources.Load("Sprites/stylepack2/stylepack2_patternbackground", typeof(Sprite)) as Sprite;
		s_ahUpgradeBar[1] = Resources.Load("Sprites/stylepack2/stylepack2_upgradebar", typeof(Sprite)) as Sprite;
		s_ahFrameTop[1] = Resources.Load("Sprites/stylepack2/stylepack2_frame_top", typeof(Sprite)) as Sprite;
		s_ahFrameBottom[1] = Resources.Load("Sprites/stylepack2/stylepack2_frame_bottom", typeof(Sprite)) as Sprite;
		s_ahFrameLeft[1] = Resources.Load("Sprites/stylepack2/stylepack2_frame_left", typeof(Sprite)) as Sprite;
		s_ahFrameRight[1] = Resources.Load("Sprites/stylepack2/stylepack2_frame_right", typeof(Sprite)) as Sprite;

		s_ahScannerBG[2] = Resources.Load("Sprites/stylepack3/stylepack3_patternbackground", typeof(Sprite)) as Sprite;
		s_ahUpgradeBar[2] = Resources.Load("Sprites/stylepack3/stylepack3_upgradebar", typeof(Sprite)) as Sprite;
		s_ahFrameTop[2] = Resources.Load("Sprites/stylepack3/stylepack3_frame_top", typeof(Sprite)) as Sprite;
		s_ahFrameBottom[2] = Resources.Load("Sprites/stylepack3/stylepack3_frame_bottom", typeof(Sprite)) as Sprite;
		s_ahFrameLeft[2] = Resources.Load("Sprites/stylepack3/stylepack3_frame_left", typeof(Sprite)) as Sprite;
		s_ahFrameRight[2] = Resources.Load("Sprites/stylepack3/stylepack3_frame_right", typeof(Sprite)) as Sprite;

		s_ahScannerBG[3] = Resources.Load("Sprites/stylepack4/stylepack4_patternbackground", typeof(Sprite)) as Sprite;
		s_ahUpgradeBar[3] = Resources.Load("Sprites/stylepack4/stylepack4_upgradebar", typeof(Sprite)) as Sprite;
		s_ahFrameTop[3] = Resources.Load("Sprites/stylepack4/stylepack4_frame_top", typeof(Sprite)) as Sprite;
		s_ahFrameBottom[3] = Resources.Load("Sprites/stylepack4/stylepack4_frame_bottom", typeof(Sprite)) as Sprite;
		s_ahFrameLeft[3] = Resources.Load("Sprites/stylepack4/stylepack4_frame_left", typeof(Sprite)) as Sprite;
		s_ahFrameRight[3] = Resources.Load("Sprites/stylepack4/stylepack4_frame_right", typeof(Sprite)) as Sprite;

		s_ahScannerBG[4] = Resources.Load("Sprites/stylepack5/stylepack5_patternbackground", typeof(Sprite)) as Sprite;
		s_ahUpgradeBar[4] = Resources.Load("Sprites/stylepack5/stylepack5_upgradebar", typeof(Sprite)) as Sprite;
		s_ahFrameTop[4] = Resources.Load("Sprites/stylepack5/stylepack5_frame_top", typeof(Sprite)) as Sprite;
		s_ahFrameBottom[4] = Resources.Load("Sprites/stylepack5/stylepack5_frame_bottom", typeof(Sprite)) as Sprite;
		s_ahFrameLeft[4] = Resources.Load("Sprites/stylepack5/stylepack5_frame_left", typeof(Sprite)) as Sprite;
		s_ahFrameRight[4] = Resources.Load("Sprites/stylepack5/stylepack5_frame_right", typeof(Sprite)) as Sprite;

		s_ahScannerBG[5] = Resources.Load("Sprites/stylepack6/stylepack6_patternbackground", typeof(Sprite)) as Sprite;
		s_ahUpgradeBar[5] = Resources.Load("Sprites/stylepack6/stylepack6_upgradebar", typeof(Sprite)) as Sprite;
		s_ahFrameTop[5] = Resources.Load("Sprites/stylepack6/stylepack6_frame_top", typeof(Sprite)) as Sprite;
		s_ahFrameBottom[5] = Resources.Load("Sprites/stylepack6/stylepack6_frame_bottom", typeof(Sprite)) as Sprite;
		s_ahFrameLeft[5] = Resources.Load("Sprites/stylepack6/stylepack6_frame_left", typeof(Sprite)) as Sprite;
		s_ahFrameRight[5] = Resources.Load("Sprites/stylepack6/stylepack6_frame_right", typeof(Sprite)) as Sprite;

		s_hSimScannerBG = Resources.Load("Sprites/lab/sim_scanner_patternbackground", typeof(Sprite)) as Sprite;
		s_hSimFrameTop = Resources.Load("Sprites/lab/sim_scanner_frame_top", typeof(Sprite)) as Sprite;
		s_hSimFrameBottom = Resources.Load("Sprites/lab/sim_scanner_frame_bottom", typeof(Sprite)) as Sprite;
		s_hSimFrameLeft = Resources.Load("Sprites/lab/sim_scanner_frame_left", typeof(Sprite)) as Sprite;
		s_hSimFrameRight = Resources.Load("Sprites/lab/sim_scanner_frame_right", typeof(Sprite)) as Sprite;
	}
}
