/*
 * Drives the simulator's mission-select carousel, where each entry of a static slot table becomes
 * one horizontally scrolling page holding a header, body, footer, lock, title, info text and a
 * column of day buttons. OnInit builds every object once and hides the plate. OnPageEnter
 * recomputes star totals and locked or unlocked states, then calls UpdatePositions. OnTouch and
 * OnTick move m_ScrollX: touch drags it directly, and ticks ease it back to zero and sample drag
 * speed. Taps decode a button ID back into level and day, check the same kind of unlock rules
 * again, and push the start-day page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class SimMissionSelect : MenuPage
{
	/// <summary>
	/// Menu IDs are negative so they never collide with day-button IDs, which are level * 10 + day
	/// and therefore never below 0.
	/// </summary>
	private enum eItemID
	{
		IID_ACHIEVEMENTS = -3,
		IID_QUIT,
		IID_LOG_BOOK,

		IID_PLAY = 0,
	};

	/// <summary>
	/// OnTouchEnd indexes this table with a level decoded from a button ID, so slot i must keep
	/// m_Level == i. Slot 0 is the intro page, which is only reachable when all levels are shown.
	/// </summary>
	private static sSimulatorMissionSlot[] s_aMissionSlots =
	{
		new sSimulatorMissionSlot(1, 0, 0,      "INTRO",  0, eAirports.AP_SIM, 3),
		new sSimulatorMissionSlot(1, 0, 0,      "TIER 1",  1, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 13, 86400.0 * 7,         "TIER 2",  2, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 26, 86400.0 * 14,         "TIER 3",  3, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 39, 86400.0 * 21,         "TIER 4",  4, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 52, 86400.0 * 28,         "TIER 5",  5, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 65, 86400.0 * 35,         "TIER 6",  6, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 78, 86400.0 * 42,         "TIER 7",  7, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 91, 86400.0 * 49,         "TIER 8",  8, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 104, 86400.0 * 56,        "TIER 9",  9, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 117, 86400.0 * 63,        "TIER 10", 10, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 130, 86400.0 * 70,        "TIER 11", 11, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 143, 86400.0 * 77,        "TIER 12", 12, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 156, 86400.0 * 84, "TIER 13", 13, eAirports.AP_SIM, 5),
		new sSimulatorMissionSlot(1, 169, 86400.0 * 93, "TIER 14", 14, eAirports.AP_SIM, 5),
	};

	/// <summary>
	/// Tint for the stars and text shadow of locked day buttons.
	/// </summary>
	private UnityEngine.Color m_LockedColor = new UnityEngine.Color(0.6f, 0.6f, 0.6f, 1.0f);

	/// <summary>
	/// Pixel offset of the whole carousel from the current slot's resting place. Drags change it,
	/// and OnTick decays it toward 0.
	/// </summary>
	private float m_ScrollX = 0;
	/// <summary>
	/// Release speed in pixels per second, averaged from the m_aScrollSpeedAcc samples while
	/// dragging.
	/// </summary>
	private float m_ScrollSpeed = 0;
	private int m_nSamples;
	private int m_iSampleIndex;
	/// <summary>
	/// Ring buffer of per-tick drag speeds. The code indexes it with &amp; 7, so its length must
	/// stay 8.
	/// </summary>
	private float[] m_aScrollSpeedAcc = new float[8];
	private int m_MaxScroll = 0;
	/// <summary>
	/// Touch x as of the last move event; each move adds the difference to m_ScrollX.
	/// </summary>
	private int m_StartDrag = 0;
	/// <summary>
	/// Touch x where the drag began, used for the 50-pixel test that marks a gesture as a scroll
	/// rather than a tap.
	/// </summary>
	private int m_StartScrollDrag = 0;
	/// <summary>
	/// Value of m_StartDrag at the previous tick, so OnTick can measure movement per tick.
	/// </summary>
	private int m_LastTickDrag = 0;
	private int m_UpgradesYPosEnd = 0;
	private bool m_bDrag = false;
	/// <summary>
	/// Set once a drag passes 50 pixels; OnTouchEnd then ignores day-button taps.
	/// </summary>
	private bool m_bScrolled = false;
	private bool m_bShowAllLevels = false;

	int m_SlotWidth;

	/// <summary>
	/// Inclusive bounds for m_iCurrentSlot. The minimum is 1 unless SetShowAllLevels opens slot 0.
	/// </summary>
	private int m_ShopSlotMin;
	private int m_ShopSlotMax;
	private int m_iCurrentSlot;

	private Vector2 m_LockPos;
	private Vector2 m_LockAcc;
	private Vector2 m_LockVel;
	private float m_LockRot;

	/// <summary>
	/// Total stars cached by OnPageEnter and compared against each slot's m_Stars threshold.
	/// </summary>
	private int m_nStars = 0;

	MenuButtonItem m_pQuitButton;
	MenuButtonItem m_pAchievementsButton;

	private Sprite m_hNewBadge;
	private int m_iShineFrame = 0;
	private float m_fShineTimer = 0;
	private int m_nShineLoops = 0;
	/// <summary>
	/// While true, OnTick steps m_iShineFrame through 0 to 12 every 0.05 s, for m_nShineLoops
	/// rounds.
	/// </summary>
	private bool m_bShine = false;
	private GameObject m_Stars;
	private Sprite[] m_ahShine = new Sprite[13];

	private bool m_bNewTier = false;

    /// <summary>
    /// Stores the slot being viewed so OnInit can reopen the carousel on the same page, then
    /// restores the menu music.
    /// </summary>
    public override void OnExit(int userData)
    {
        Settings.s_Instance.SetSimMissionSelectPage(m_iCurrentSlot);

		GameMaster.s_Instance.PlayMusic("Menu_music");

		base.OnExit(userData);
	}

	/// <summary>
	/// Builds all carousel objects once. Only their y positions and scales matter here, because
	/// UpdatePositions overwrites every x.
	/// </summary>
	public override bool OnInit()
	{
        int iCenterX = GameMaster.s_Instance.GetViewWidth() >> 1;
        int iCenterY = GameMaster.s_Instance.GetViewHeight() >> 1;

		// Slot spacing used for scrolling and snapping. Wider views get 626 pixels, others 572.
		m_SlotWidth = GameMaster.s_Instance.GetViewWidth() > 640 ? 626 : 572;

		m_ShopSlotMin = 1;
		m_ShopSlotMax = s_aMissionSlots.Length - 1;

		m_iCurrentSlot = Settings.s_Instance.GetSimMissionSelectPage();

		////////////////////////////////////////

		m_Plate = GameObject.Find("SimMissionSelect");

		Vector3 vPos = m_Plate.transform.localPosition;
		GameObject obj = GameObject.Find("SimMissionSelect/Bg");
		vPos.x = iCenterX;
		vPos.y = 0;
		obj.transform.localPosition = vPos;

		// Tiles the background downward in 32-pixel steps until it passes the view height. Each
		// clone is made from the previous one and parented to the plate.
		while(vPos.y < GameMaster.s_Instance.GetViewHeight())
		{
			vPos.y += 32;

			obj = GameObject.Instantiate(obj, vPos, Quaternion.identity);
			obj.transform.SetParent(m_Plate.transform, false);
		}

		vPos.x = iCenterX;

		obj = GameObject.Find("SimMissionSelect/Footer");
		vPos.y = GameMaster.s_Instance.GetViewHeight() - 32;
		obj.transform.localPosition = vPos;
		// Stretches the footer sideways by view width / 32. For example, a 960-wide view gives a
		// scale of 30.
		vPos.x = GameMaster.s_Instance.GetViewWidth() / 32.0f;
		vPos.y = 1;
		obj.transform.localScale = vPos;

		////////////////////////////////////////

		m_Stars = GameObject.Find("SimMissionSelect/Stars");

		////////////////////////////////////////

		m_bShine = false;

		////////////////////////////////////////

		MenuItemBaseData item = new MenuItemBaseData((int)eItemID.IID_LOG_BOOK,
			GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.RANDLAB_ITEMLOG_ICON], s_White, false,
			GameMaster.s_Instance.GetViewWidth() - 104, GameMaster.s_Instance.GetViewHeight() - 32, 0, 0, 41, 4050);
		AddMenuItem(new MenuButtonItem(), item);

		item = new MenuItemBaseData((int)eItemID.IID_QUIT,
			GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_RED], s_White, false,
			104, GameMaster.s_Instance.GetViewHeight() - 32, 0, 0, 42, 4050);
		m_pQuitButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), item);
		m_pQuitButton.SetText(0, 12, GameMaster.s_Instance.m_SmallSimFont, s_White, "MAIN MENU");
		m_pQuitButton.SetTextShadow(0, 2, s_Black);

		item = new MenuItemBaseData((int)eItemID.IID_ACHIEVEMENTS,
			GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_FOOTER_BUTTON_GREEN], s_White, false,
			iCenterX, GameMaster.s_Instance.GetViewHeight() - 32, 0, 0, 157, 4050);
		m_pAchievementsButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), item);
		m_pAchievementsButton.SetText(0, 12, GameMaster.s_Instance.m_SmallSimFont, s_White, "ACHIEVEMENTS");
		m_pAchievementsButton.SetTextShadow(0, 2, s_Black);

		////////////////////////////////////////

		m_bNewTier = false;

		// Creates one page of objects per slot. Day-button x is iCenterX + 640 * i, and
		// UpdatePositions later replaces it.
		for (int i = 0; i < s_aMissionSlots.Length; i++)
		{
			int iButtonX = iCenterX + 640 * i;

			////////////////////////////////////////

			GameObject pSlotHeader = new GameObject("SlotHeader");
			pSlotHeader.AddComponent<SpriteRenderer>();
			pSlotHeader.GetComponent<SpriteRenderer>().flipY = true;
			pSlotHeader.GetComponent<SpriteRenderer>().sortingOrder = 4050;
			pSlotHeader.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_MISSIONSELECTHEADER];
			pSlotHeader.transform.SetParent(m_Plate.transform, false);
			vPos.y = iCenterY - 298 - 96 + 40;
			pSlotHeader.transform.localPosition = vPos;

			s_aMissionSlots[i].m_SlotHeader = pSlotHeader;
			
			////////////////////////////////////////

			GameObject pSlotFooter = new GameObject("SlotFooter");
			pSlotFooter.AddComponent<SpriteRenderer>();
			pSlotFooter.GetComponent<SpriteRenderer>().flipY = true;
			pSlotFooter.GetComponent<SpriteRenderer>().sortingOrder = 4050;
			pSlotFooter.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_MISSIONSELECTFOOTER];
			pSlotFooter.transform.SetParent(m_Plate.transform, false);
			vPos.y = iCenterY + 422 - 96 + 40;
			pSlotFooter.transform.localPosition = vPos;

			s_aMissionSlots[i].m_SlotFooter = pSlotFooter;

			////////////////////////////////////////
		
			GameObject pSlotBody = new GameObject("SlotBody");
			pSlotBody.AddComponent<SpriteRenderer>();
			pSlotBody.GetComponent<SpriteRenderer>().flipY = true;
			pSlotBody.GetComponent<SpriteRenderer>().sortingOrder = 4050;
			pSlotBody.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_MISSIONSELECTBODY];
			pSlotBody.transform.SetParent(m_Plate.transform, false);
			vPos.y = iCenterY - 96 + 40 + 82;
			pSlotBody.transform.localPosition = vPos;
			vPos.x = 1.0f;
			// Scales the body vertically so the sprite ends up 664 pixels tall whatever its source
			// height.
			vPos.y = 664.0f / GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_MISSIONSELECTBODY].rect.height;
			pSlotBody.transform.localScale = vPos;

			s_aMissionSlots[i].m_SlotBody = pSlotBody;
			
			////////////////////////////////////////
		
			GameObject pSlotLock = new GameObject("SlotLock");
			pSlotLock.AddComponent<SpriteRenderer>();
			pSlotLock.GetComponent<SpriteRenderer>().flipY = true;
			pSlotLock.GetComponent<SpriteRenderer>().sortingOrder = 4095;
			pSlotLock.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_LOCK];
			pSlotLock.transform.SetParent(m_Plate.transform, false);
			vPos.y = iCenterY;
			pSlotLock.transform.localPosition = vPos;

			s_aMissionSlots[i].m_SlotLock = pSlotLock;
			
			////////////////////////////////////////
		
			GameObject pSlotTitle = new GameObject("SlotTitle");
			pSlotTitle.AddComponent<Text>();
			pSlotTitle.GetComponent<Text>().font = GameMaster.s_Instance.m_BigSimFont;
			pSlotTitle.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
			pSlotTitle.GetComponent<Text>().fontSize = 36;
			pSlotTitle.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
			pSlotTitle.GetComponent<Text>().color = new Color(1, 1, 1, 1);
			pSlotTitle.GetComponent<Text>().text = s_aMissionSlots[i].m_pszTitle;
			// A top pivot plus a -1 y scale flips the text vertically, to match the flipY used on
			// the sprites.
			vPos = pSlotTitle.GetComponent<Text>().rectTransform.pivot;
			vPos.y = 1.0f;
			pSlotTitle.GetComponent<Text>().rectTransform.pivot = vPos;
			pSlotTitle.transform.SetParent(m_Plate.transform, false);
			vPos.x = iCenterX;
			vPos.y = iCenterY - 278 - 96;
			pSlotTitle.transform.localPosition = vPos;
			vPos.x = vPos.z = 1.0f;
			vPos.y = -1.0f;
			pSlotTitle.transform.localScale = vPos;

			s_aMissionSlots[i].m_SlotTitle = pSlotTitle;
			
			////////////////////////////////////////
		
			GameObject pSlotInfo = new GameObject("SlotInfo");
			pSlotInfo.AddComponent<Text>();
			pSlotInfo.GetComponent<Text>().font = GameMaster.s_Instance.m_SmallSimFont;
			pSlotInfo.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
			pSlotInfo.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
			pSlotInfo.GetComponent<Text>().fontSize = 20;
			pSlotInfo.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
			pSlotInfo.GetComponent<Text>().color = s_White;
			pSlotInfo.GetComponent<Text>().supportRichText = true;
			vPos = pSlotInfo.GetComponent<Text>().rectTransform.pivot;
			vPos.y = 1.0f;
			pSlotInfo.GetComponent<Text>().rectTransform.pivot = vPos;
			pSlotInfo.transform.SetParent(m_Plate.transform, false);
			vPos.x = iCenterX;
			vPos.y = iCenterY - 96 + 40 + 170;
			pSlotInfo.transform.localPosition = vPos;
			vPos.x = vPos.z = 1.0f;
			vPos.y = -1.0f;
			pSlotInfo.transform.localScale = vPos;

			s_aMissionSlots[i].m_SlotInfo = pSlotInfo;
			
			////////////////////////////////////////

			if(s_aMissionSlots[i].m_Type == 1)
			{
				// Rows are 130 pixels apart. Day 0 sits at iCenterY - 226 and day 4 at iCenterY +
				// 294.
				for (int iDay = 0; iDay < s_aMissionSlots[i].m_nCareerDays; iDay++)
				{
					sGameDay sGameDayInt = GameMaster.s_Instance.GetSimGameDay(s_aMissionSlots[i].m_Level, iDay);
					int iButtonY = iCenterY + 40 - 250 + 80 + 130 * iDay - 96;

					// The ID encodes level * 10 + day, which OnTouchEnd splits with / 10 and % 10.
					// This needs fewer than 10 days per slot. Challenge days get the red button.
					MenuItemBaseData itemMissionButtonObj = new MenuItemBaseData(s_aMissionSlots[i].m_Level * 10 + iDay,
						GameMaster.s_Instance.m_aGenBoxes[sGameDayInt.m_eSimChallenge != eSimChallenge.SCI_NONE ? (int)eGenBox.SIM_MENU_TALLBUTTON_RED : (int)eGenBox.SIM_MENU_TALLBUTTON_L], s_White,
						false, iButtonX, iButtonY, 512, 96, 0, 4060);
					s_aMissionSlots[i].m_aaPlayButtons[iDay] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), itemMissionButtonObj);
					// Challenge days show their own label higher on the button (y 12). Normal days
					// show a larger "LEVEL n" at y 26.
					s_aMissionSlots[i].m_aaPlayButtons[iDay].SetText(-160, sGameDayInt.m_eSimChallenge != eSimChallenge.SCI_NONE ? 12 : 26, GameMaster.s_Instance.m_SmallSimFont, s_White,
						sGameDayInt.m_eSimChallenge != eSimChallenge.SCI_NONE ? sGameDayInt.m_pszButtonLabel : "<size=36>LEVEL " + (iDay + 1) + "</size>");
					s_aMissionSlots[i].m_aaPlayButtons[iDay].SetTextShadow(0, 2, s_Black);
					s_aMissionSlots[i].m_aaPlayButtons[iDay].SetTextAlign(TextAnchor.UpperLeft);

					////////////////////////////////////////

					for (int j = 0; j < 3; j++)
					{
						GameObject pShield = new GameObject("Shield");
						pShield.AddComponent<SpriteRenderer>();
						pShield.GetComponent<SpriteRenderer>().flipY = true;
						pShield.GetComponent<SpriteRenderer>().sortingOrder = 4061;
						pShield.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_STAR_EMPTY_BLUE];
						pShield.GetComponent<SpriteRenderer>().color = s_BlackHalfOpaque;
						vPos.x = 80 + 60 * j;
						vPos.y = 0;
						pShield.transform.localPosition = vPos;
						s_aMissionSlots[i].m_aaPlayButtons[iDay].AddChild(pShield);
					}
				}
			}
		}

		m_ScrollX = 0;

		////////////////////////////////////////

		m_Plate.SetActive(false);

		return true;
	}

	/// <summary>
	/// Turns horizontal drags into m_ScrollX changes and snaps to the neighbouring slot when a
	/// release passes one eighth of the slot width.
	/// </summary>
	public override void OnTouch(float timeStep, List<TouchEvent> rTouch)
	{
		base.OnTouch(timeStep, rTouch);

		// Positions are only refreshed if this batch of touches actually moved the carousel.
		float fScrollXOld = m_ScrollX;

		for (int i = 0; i < rTouch.Count; i++)
		{
			TouchEvent msg = rTouch[i];

			if (msg.m_event == eTouchEvent.TE_BEGIN)
			{
				m_bScrolled = false;

				// Only touches at y 130 or more start a drag. Each new drag clears the speed
				// samples so an old fling doesn't carry over.
				if (msg.m_pos.y >= 130)
				{
					m_StartScrollDrag = (int)msg.m_pos.x;
					m_StartDrag = (int)msg.m_pos.x;
					m_LastTickDrag = m_StartDrag;
					m_bDrag = true;

					m_nSamples = 0;
					m_iSampleIndex = 0;
					m_ScrollSpeed = 0;
				}
			}

			if (m_bDrag)
			{
				if (msg.m_event == eTouchEvent.TE_MOVE ||
				msg.m_event == eTouchEvent.TE_END)
				{
					// Moves incrementally from the last event, not from the drag start, so each
					// event adds only its own delta.
					int iOffsetX = (int)msg.m_pos.x - m_StartDrag;

					m_StartDrag = (int)msg.m_pos.x;

					if (Mathf.Abs(msg.m_pos.x - m_StartScrollDrag) > 50)
					{
						m_bScrolled = true;
					}

					m_ScrollX += iOffsetX;

					// At either end slot, the overscroll is clamped to one eighth of the slot
					// width. With width 626 that is 626 / 8 = 78 pixels in integer division.
					if(m_ScrollX > m_SlotWidth / 8)
					{
						if(m_iCurrentSlot <= m_ShopSlotMin)
						{
							m_ScrollX = m_SlotWidth / 8;
						}
					}
					else
					if(m_ScrollX < -m_SlotWidth / 8)
					{
						if(m_iCurrentSlot >= m_ShopSlotMax)
						{
							m_ScrollX = -m_SlotWidth / 8;
						}
					}
				}
			}

			if (msg.m_event == eTouchEvent.TE_CANCEL ||
				msg.m_event == eTouchEvent.TE_END)
			{
				m_bDrag = false;

				// Changing slot also shifts m_ScrollX by a full slot width, so nothing jumps on
				// screen. With width 626 and m_ScrollX -100, the slot advances and m_ScrollX
				// becomes 526, giving the same offsets in UpdatePositions; OnTick then eases it to
				// 0.
				if(m_ScrollX > m_SlotWidth / 8)
				{
					if(m_iCurrentSlot > m_ShopSlotMin)
					{
						m_iCurrentSlot--;
						m_ScrollX -= m_SlotWidth;
					}
				}
				else
				if(m_ScrollX < -m_SlotWidth / 8)
				{
					if(m_iCurrentSlot < m_ShopSlotMax)
					{
						m_iCurrentSlot++;

						m_ScrollX += m_SlotWidth;
					}
				}
			}
		}

		if (m_ScrollX != fScrollXOld)
		{
			UpdatePositions();
		}
	}

	/// <summary>
	/// Handles footer buttons by ID. Any other ID is a day button, and it is only opened when the
	/// touch was a tap rather than a scroll.
	/// </summary>
	public override void OnTouchEnd(int buttonID)
	{
		GameMaster pGame = GameMaster.s_Instance;

		switch(buttonID)
		{
			case (int) eItemID.IID_LOG_BOOK:
			{
				m_Manager.SetOverlayPage(SimLogBookMenu.s_Instance);
			}
			break;
			case (int) eItemID.IID_ACHIEVEMENTS:
			{
				m_Manager.SetOverlayPage(SimAchievements.s_Instance);
			}
			break;
			case (int) eItemID.IID_QUIT:
			{
				m_Manager.SetPage(LabFront.s_Instance, true);
			}
			break;
			default:
			{
				int iLevel = buttonID / 10;
				int iDay = buttonID % 10;

				if(!m_bScrolled)
				{
					// Unlock rules, any one of which is enough: show-all mode, the day already
					// rated, the current level and day, a past level whose previous day is rated
					// or that is day 0, or day 0 of the next tier.
					bool bUnlocked = false;

					if(m_bShowAllLevels)
					{
						bUnlocked = true;
					}

					if (pGame.GetSimRating(iLevel, iDay) > 0)
					{
						bUnlocked = true;
					}

					if (iLevel == pGame.GetSimLevel() && iDay == pGame.GetSimDay())
					{
						bUnlocked = true;
					}

					if (iLevel < pGame.GetSimLevel())
					{
						if (iDay == 0 || (pGame.GetSimRating(iLevel, iDay - 1) > 0))
						{
							bUnlocked = true;
						}
					}

					if (iLevel == pGame.GetSimLevel() + 1)
					{
						if (iDay == 0)
						{
							// 86400.0 * 7 is seven days in seconds. The next tier opens after that
							// age, or earlier once enough stars are earned.
							if(pGame.GetTierUnlockAge() > 86400.0 * 7)
							{
								bUnlocked = true;
							}

							if(m_nStars >= s_aMissionSlots[iLevel].m_Stars)
							{
								bUnlocked = true;
							}
						}
					}

					// Day 4 can be played after day 2 is rated when day 3 is a challenge, so the
					// challenge can be skipped.
					if(iLevel <= pGame.GetSimLevel() &&
					iDay == 4 &&
					pGame.GetSimRating(iLevel, 2) > 0 &&
					pGame.GetSimGameDay(iLevel, 3).m_eSimChallenge != eSimChallenge.SCI_NONE)
					{
						bUnlocked = true;
					}

					if(bUnlocked)
					{
						// The third argument tells the start page whether this day has been rated
						// before.
						SimStartDay.s_Instance.SetStartDayArgs(
							iLevel, iDay, pGame.GetSimRating(iLevel, iDay) > 0,
							(int)eAirports.AP_SIM);

						m_Manager.PushPage(SimStartDay.s_Instance);
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Refreshes every slot's lock state, star sprites and button images from current progress,
	/// because OnInit runs only once.
	/// </summary>
	public override void OnPageEnter(MenuPage pParent)
	{
		GameMaster pGame = GameMaster.s_Instance;

		pGame.PlayMusic("Store menu music");

		////////////////////////////////////////

		m_bShine = false;
		// The shine animation plays twice after each entry; OnTick starts it once no overlay is
		// open.
		m_nShineLoops = 2;

		m_bDrag = false;
		m_bScrolled = false;
		m_StartDrag = 0;
		m_LastTickDrag = 0;
		m_nSamples = 0;
		m_iSampleIndex = 0;
		m_ScrollX = 0;

		////////////////////////////////////////

		m_nSamples = 0;
		m_ScrollSpeed = 0;

		////////////////////////////////////////

		if(m_iCurrentSlot <= 0)
		{
			for (int i = 0; i < s_aMissionSlots.Length; i++)
			{
				if (s_aMissionSlots[i].m_Level == pGame.GetSimLevel())
				{
					m_iCurrentSlot = i;
				}
			}
		}

		////////////////////////////////////////

		s_aMissionSlots[0].m_SlotHeader.SetActive(m_bShowAllLevels);
		s_aMissionSlots[0].m_SlotFooter.SetActive(m_bShowAllLevels);
		s_aMissionSlots[0].m_SlotBody.SetActive(m_bShowAllLevels);
		s_aMissionSlots[0].m_SlotTitle.SetActive(m_bShowAllLevels);

		for(int i = 0; i < s_aMissionSlots[0].m_nCareerDays; i++)
		{
			RemoveItem(s_aMissionSlots[0].m_aaPlayButtons[i]);
		}

		////////////////////////////////////////

		m_nStars = GetTotalStars();

		m_Stars.GetComponent<Text>().text = m_nStars.ToString();

		////////////////////////////////////////

		for (int i = 0; i < s_aMissionSlots.Length; i++)
		{
			// Slot availability uses the same tier rules as OnTouchEnd: show-all, any level up to
			// the current one, or the next level by unlock age or star count.
			bool bAvailable = false;

			if(m_bShowAllLevels)
			{
				bAvailable = true;
			}

			if (s_aMissionSlots[i].m_Level <= pGame.GetSimLevel())
			{
				bAvailable = true;
			}

			if (s_aMissionSlots[i].m_Level == pGame.GetSimLevel() + 1)
			{
				if(pGame.GetTierUnlockAge() > 86400.0 * 7)
				{
					bAvailable = true;
				}
			}

			if (s_aMissionSlots[i].m_Level == pGame.GetSimLevel() + 1)
			{
				if(m_nStars >= s_aMissionSlots[i].m_Stars)
				{
					bAvailable = true;
				}
			}

			// Body and footer are greyed and the lock shown when the slot is unavailable. Day
			// buttons use the colour chosen here unless a day is locked.
			Color sColor = bAvailable ? s_White : s_SimLockedColor;

			s_aMissionSlots[i].m_SlotBody.GetComponent<SpriteRenderer>().color = sColor;
			s_aMissionSlots[i].m_SlotFooter.GetComponent<SpriteRenderer>().color = sColor;

			s_aMissionSlots[i].m_SlotInfo.SetActive(false);

			s_aMissionSlots[i].m_SlotLock.SetActive(!bAvailable);

			// Only the next tier shows the stars still needed. For example, with m_Stars 13 and 9
			// earned, the text says "Earn 4 more stars to unlock."
			if(!bAvailable)
			{
				if (s_aMissionSlots[i].m_Level == pGame.GetSimLevel() + 1)
				{
					s_aMissionSlots[i].m_SlotInfo.SetActive(true);

					s_aMissionSlots[i].m_SlotInfo.GetComponent<Text>().text = "Earn " + (s_aMissionSlots[i].m_Stars  - m_nStars) + " more stars to unlock.";
				}
			}

			////////////////////////////////////////

			for (int iDay = 0; iDay < s_aMissionSlots[i].m_nCareerDays; iDay++)
			{
				sGameDay sGameDayInt = GameMaster.s_Instance.GetSimGameDay(s_aMissionSlots[i].m_Level, iDay);
				int iRating = GameMaster.s_Instance.GetSimRating(s_aMissionSlots[i].m_Level, iDay);

				bool bMissionLocked = false;

				if (bAvailable)
				{
					// In an available slot, a day is locked until the previous day is rated, with
					// the same day-4 exception used for skipped challenges.
					if (iDay > 0 && pGame.GetSimRating(s_aMissionSlots[i].m_Level, iDay - 1) == 0)
					{
						if(iDay == 4 && pGame.GetSimRating(s_aMissionSlots[i].m_Level, 2) > 0 && pGame.GetSimGameDay(s_aMissionSlots[i].m_Level, 3).m_eSimChallenge != eSimChallenge.SCI_NONE)
						{
							bMissionLocked = false;
						}
						else
						{
							bMissionLocked = true;
						}
					}
				}
				else
				{
					bMissionLocked = true;
				}

				if (bMissionLocked)
				{
					sColor = m_LockedColor;
				}

				////////////////////////////////////////

				for (int  j = 0; j < 3; j++)
				{
					if(bMissionLocked)
					{
						s_aMissionSlots[i].m_aaPlayButtons[iDay].GetChild(j).GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_STAR_LOCKED];
						s_aMissionSlots[i].m_aaPlayButtons[iDay].GetChild(j).GetComponent<SpriteRenderer>().color = bAvailable ? s_White : s_SimLockedColor;
					}
					else
					{
						// Stars below the rating are filled and the rest are empty, in blue for
						// normal days or red for challenges. A rating of 2 fills stars 0 and 1 and
						// leaves star 2 empty.
						s_aMissionSlots[i].m_aaPlayButtons[iDay].GetChild(j).GetComponent<SpriteRenderer>().sprite = iRating > j ? GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_STAR_FILLED] :
							GameMaster.s_Instance.m_aGenBoxes[sGameDayInt.m_eSimChallenge == eSimChallenge.SCI_NONE ? (int)eGenBox.SIM_STAR_EMPTY_BLUE : (int)eGenBox.SIM_STAR_EMPTY_RED];

						s_aMissionSlots[i].m_aaPlayButtons[iDay].GetChild(j).GetComponent<SpriteRenderer>().color = sColor;
					}
				}

				s_aMissionSlots[i].m_aaPlayButtons[iDay].SetDisabled(bMissionLocked);
								
				s_aMissionSlots[i].m_aaPlayButtons[iDay].SetTextShadow(0, 2, !bMissionLocked ? s_Black : s_SimLockedColor);
				s_aMissionSlots[i].m_aaPlayButtons[iDay].SetImage(!bMissionLocked ? GameMaster.s_Instance.m_aGenBoxes[sGameDayInt.m_eSimChallenge != eSimChallenge.SCI_NONE ? (int)eGenBox.SIM_MENU_TALLBUTTON_RED : (int)eGenBox.SIM_MENU_TALLBUTTON_L] : 
					GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.SIM_MENU_TALLBUTTON_LOCKED]);
			}
		}

		////////////////////////////////////////


		UpdatePositions();

		base.OnPageEnter(pParent);
	}

	/// <summary>
	/// Runs the new-tier popup and shine animation while no page wipe is in progress. It also eases
	/// m_ScrollX when not dragging and samples drag speed while dragging.
	/// </summary>
	public override void OnTick(float fTimeStep)
	{
		GameMaster pGame = GameMaster.s_Instance;

		if(m_Manager.GetState() == eWipeState.WS_IDLE)
		{
			////////////////////////////////////////

			if(m_bNewTier)
			{
				m_bNewTier = false;

				// The new-tier overlay only appears while the tier unlock age is under seven days.
				if(pGame.GetTierUnlockAge() < 86400.0 * 7)
				{
					m_Manager.SetOverlayPage(SimNewTier.s_Instance);
				}
			}
			else
			if(m_Manager.GetOverlayPage() == null && m_nShineLoops > 0 && !m_bShine)
			{
				m_iShineFrame = 0;
				m_fShineTimer = 0;
				m_bShine = true;
			}

			////////////////////////////////////////

			if(m_bShine)
			{
				m_fShineTimer += fTimeStep;

				// Steps frames at 0.05-second intervals. Subtracting the interval rather than
				// zeroing keeps leftover time. After frame 12 the count wraps to 0 and one loop is
				// used up.
				if (m_fShineTimer >= 0.05f)
				{
					m_fShineTimer -= 0.05f;
					m_iShineFrame++;

					if(m_iShineFrame > 12)
					{
						m_iShineFrame = 0;
						m_nShineLoops--;

						if(m_nShineLoops <= 0)
						{
							m_bShine = false;
						}
					}
				}
			}
		}

		int iScrollXInt = (int)m_ScrollX;

		if (!m_bDrag)
		{
			// The 0.8 decay is applied per tick, not per second. A release offset of 526 becomes
			// about 421, then 337, sliding the page into place.
			m_ScrollX += m_ScrollSpeed * fTimeStep;
			m_ScrollSpeed *= 0.8f;
			m_ScrollX *= 0.8f;
			if (Mathf.Abs(m_ScrollX) < 0.0f)
			{
				m_ScrollX = 0.0f;
			}

			if (m_ScrollX != iScrollXInt)
			{
				UpdatePositions();
			}
		}
		else
		{
			for (int i = 0; i < m_nSamples; i++)
			{
				m_aScrollSpeedAcc[i] *= 0.8f;
			}

			// Speed in pixels per second for this tick. For example, 10 pixels moved in 0.02 s
			// gives 500. Older samples were decayed by 0.8 just above, so recent movement weighs
			// more in the average.
			m_aScrollSpeedAcc[m_iSampleIndex] = (m_StartDrag - m_LastTickDrag) / fTimeStep;
			m_iSampleIndex = (m_iSampleIndex + 1) & 7;
			
			// m_nSamples is incremented before the division below, so it is at least 1 there.
			if(m_nSamples < 8)
			{
				m_nSamples++;
			}

			m_ScrollSpeed = 0;

			for (int i = 0; i < m_nSamples; i++)
			{
				m_ScrollSpeed += m_aScrollSpeedAcc[i];
			}

			m_ScrollSpeed /= m_nSamples;
			
			m_LastTickDrag = m_StartDrag;
		}

		base.OnTick(fTimeStep);
	}

	/// <summary>
	/// Creates the single instance on first use and returns it afterwards.
	/// </summary>
	public static SimMissionSelect GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new SimMissionSelect();
		}

		return s_Instance;
	}

    /// <summary>
    /// Show-all mode also lowers the scroll bound to 0, so the intro slot can be reached.
    /// </summary>
    public void SetShowAllLevels(bool bShow)
    {
		m_bShowAllLevels = bShow;
		m_ShopSlotMin = bShow ? 0 : 1;
    }

	/// <summary>
	/// Flags OnTick to open the new-tier overlay on the next idle tick.
	/// </summary>
	public void NewTier()
	{
		m_bNewTier = true;
	}

	/// <summary>
	/// Places every slot's pieces at iCenterX + m_ScrollX + m_SlotWidth * (i - m_iCurrentSlot).
	/// With a center of 480, width 626, current slot 2 and no scroll, slot 2 sits at 480, slot 3 at
	/// 1106 and slot 1 at -146.
	/// </summary>
	public void UpdatePositions()
	{
		int iCenterX = GameMaster.s_Instance.GetViewWidth() >> 1;

		for (int i = 0; i < s_aMissionSlots.Length; i++)
		{
			int iOffset = (int)m_ScrollX + m_SlotWidth * (i) - m_SlotWidth * m_iCurrentSlot;

			int iNewPosX = iCenterX + iOffset;

			Vector3 vPos = s_aMissionSlots[i].m_SlotHeader.transform.localPosition;
			vPos.x = iNewPosX;
			s_aMissionSlots[i].m_SlotHeader.transform.localPosition = vPos;

			vPos = s_aMissionSlots[i].m_SlotFooter.transform.localPosition;
			vPos.x = iNewPosX;
			s_aMissionSlots[i].m_SlotFooter.transform.localPosition = vPos;

			vPos = s_aMissionSlots[i].m_SlotBody.transform.localPosition;
			vPos.x = iNewPosX;
			s_aMissionSlots[i].m_SlotBody.transform.localPosition = vPos;

			vPos = s_aMissionSlots[i].m_SlotTitle.transform.localPosition;
			vPos.x = iNewPosX;
			s_aMissionSlots[i].m_SlotTitle.transform.localPosition = vPos;

			vPos = s_aMissionSlots[i].m_SlotLock.transform.localPosition;
			vPos.x = iNewPosX;
			s_aMissionSlots[i].m_SlotLock.transform.localPosition = vPos;

			if(s_aMissionSlots[i].m_SlotInfo != null)
			{
				vPos = s_aMissionSlots[i].m_SlotInfo.transform.localPosition;
				vPos.x = iNewPosX;
				s_aMissionSlots[i].m_SlotInfo.transform.localPosition = vPos;
			}

			////////////////////////////////////////

			for (int j = 0; j < s_aMissionSlots[i].m_nCareerDays; j++)
			{
				if(s_aMissionSlots[i].m_aaPlayButtons[j] != null)
				{
					// Buttons move only horizontally and keep the y set in OnInit.
					s_aMissionSlots[i].m_aaPlayButtons[j].SetPosition(iNewPosX, (int)s_aMissionSlots[i].m_aaPlayButtons[j].GetTargetPos().y);
				}
			}
		}
	}

	/// <summary>
	/// Adds up the ratings of every day in slots 1 and up. The intro slot 0 never counts toward
	/// tier thresholds.
	/// </summary>
	public int GetTotalStars()
	{
		GameMaster pGame = GameMaster.s_Instance;

		int nTotalStars = 0;

		for(int i = 1; i < s_aMissionSlots.Length; i++)
		{
			for(int j = 0; j < s_aMissionSlots[i].m_nCareerDays; j++)
			{
				nTotalStars += pGame.GetSimRating(s_aMissionSlots[i].m_Level, j);
			}
		}

		return nTotalStars;
	}

	public static SimMissionSelect s_Instance = null;
};
