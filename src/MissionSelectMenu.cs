using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Career mission select overlay, opened from MainMenu, StartDayMenu and ResultsScreen. Each slot
/// of s_aMissionSlots is one column, swiped sideways: the trainee, operator, pro and expert ranks
/// with their days (left) and their challenge missions (right), the elite rank with its airport
/// switch, and the challenge airports with ten missions each. A mission button sets StartDayMenu's
/// arguments and clears the overlay; once it has wiped out, StartDayMenu is shown.
/// </summary>
public class MissionSelectMenu : MenuPage
{
	/// <summary>
	/// Ids of the buttons that are not missions. Mission buttons take the slot table's ids, which
	/// start at 100. IID_START_DAY is only an exit code.
	/// </summary>
	private enum eItemID
	{
		IID_CLOSE = 1,
		IID_SWITCH_AIRPORT,
		IID_XRAY_SHOP,
		IID_START_DAY,
	};

	/// <summary>
	/// Slot types: a rank (days in column 0, the rank's challenges in column 1), the elite rank (play
	/// and switch airport), and a challenge airport (missions 1-5 and 6-10, plus a shop button while
	/// the airport is not owned).
	/// </summary>
	private const int SLOT_RANK = 0;
	private const int SLOT_ELITE = 1;
	private const int SLOT_AIRPORT = 2;

	private const int ELITE_SLOT = 4;

	/// <summary>
	/// The slot index of ranks 0-4 equals the rank, so the menu opens on the owner's rank. A day
	/// button's id is the career id + day, a challenge's the challenge id + mission; the analytics
	/// ids count up the same way.
	/// </summary>
	private static sMissionSlot[] s_aMissionSlots =
	{
		new sMissionSlot(SLOT_RANK, 100, (int)eGlobalButtonIds.MISSION_SELECT_TRAINEE_DAY_1, 0, 0, "TRAINEE", 0, (int)eAirports.AP_TRAINEE, 2),
		new sMissionSlot(SLOT_RANK, 110, (int)eGlobalButtonIds.MISSION_SELECT_OPERATOR_DAY_1, 120, (int)eGlobalButtonIds.MISSION_SELECT_OPERATOR_CHALLENGE_1, "OPERATOR", 1, (int)eAirports.AP_HONOLULU, 5),
		new sMissionSlot(SLOT_RANK, 130, (int)eGlobalButtonIds.MISSION_SELECT_PRO_DAY_1, 140, (int)eGlobalButtonIds.MISSION_SELECT_PRO_CHALLENGE_1, "PRO", 2, (int)eAirports.AP_LAS_VEGAS, 5),
		new sMissionSlot(SLOT_RANK, 150, (int)eGlobalButtonIds.MISSION_SELECT_EXPERT_DAY_1, 160, (int)eGlobalButtonIds.MISSION_SELECT_EXPERT_CHALLENGE_1, "EXPERT", 3, (int)eAirports.AP_CHICAGO, 5),
		new sMissionSlot(SLOT_ELITE, 170, (int)eGlobalButtonIds.MISSION_SELECT_ELITE_PLAY, 0, 0, "ELITE", 4, (int)eAirports.AP_HONOLULU, 1),
		new sMissionSlot(SLOT_AIRPORT, 0, 0, 180, (int)eGlobalButtonIds.MISSION_SELECT_ASPEN_CHALLENGE_1, "ASPEN", 4, (int)eAirports.AP_ASPEN, 0),
		new sMissionSlot(SLOT_AIRPORT, 0, 0, 190, (int)eGlobalButtonIds.MISSION_SELECT_LONDON_CHALLENGE_1, "LONDON", 4, (int)eAirports.AP_LONDON, 0),
		new sMissionSlot(SLOT_AIRPORT, 0, 0, 200, (int)eGlobalButtonIds.MISSION_SELECT_NORTH_POLE_CHALLENGE_1, "NORTH POLE", 4, (int)eAirports.AP_NORTH_POLE, 0),
		new sMissionSlot(SLOT_AIRPORT, 0, 0, 210, (int)eGlobalButtonIds.MISSION_SELECT_MOON_CHALLENGE_1, "MOON BASE", 4, (int)eAirports.AP_MOON, 0),
	};

	public static MissionSelectMenu s_Instance = null;

	private int m_SlotWidth;
	private int[] m_aSlotX = new int[s_aMissionSlots.Length];
	private int m_iCurrentSlot;
	private float m_ScrollX = 0;
	private bool m_bDrag = false;
	private bool m_bScrolled = false;
	private int m_StartScrollDrag = 0;
	private int m_StartDrag = 0;

	private int m_iEliteAirport = -1;
	private MenuPage m_pParent = null;

	public static MissionSelectMenu GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new MissionSelectMenu();
		}

		return s_Instance;
	}

	/// <summary>
	/// The number of challenge missions at an airport; 0 where there are none.
	/// </summary>
	public int GetNumChallengeMissions(int iAirport)
	{
		if (iAirport < 0 || iAirport >= ChallengeMission.s_aChallengeMissions.Length)
		{
			return 0;
		}

		return ChallengeMission.s_aChallengeMissions[iAirport].Length;
	}

	/// <summary>
	/// Stores the visible slot, then shows what the pressed button asked for once the overlay is
	/// gone. StartDayMenu is swapped in directly when it is the page below, since pushing a page
	/// onto itself would hide it.
	/// </summary>
	public override void OnExit(int userData)
	{
		Settings.s_Instance.SetMissionSelectPage(m_iCurrentSlot);

		switch (userData)
		{
		case (int)eItemID.IID_START_DAY:
			if (m_pParent == StartDayMenu.s_Instance)
			{
				m_Manager.SetPage(StartDayMenu.s_Instance, true);
			}
			else
			{
				m_Manager.PushPage(StartDayMenu.s_Instance);
			}
			break;
		case (int)eItemID.IID_XRAY_SHOP:
			m_Manager.SetOverlayPage(XRayShopMenu.s_Instance);
			break;
		default: break;
		}

		base.OnExit(userData);
	}

	public override bool OnInit()
	{
		int iCx = GameMaster.s_Instance.GetViewWidth() >> 1;
		int iCy = GameMaster.s_Instance.GetViewHeight() >> 1;

		m_SlotWidth = GameMaster.s_Instance.GetViewWidth() > 640 ? 626 : 572;
		m_iCurrentSlot = Settings.s_Instance.GetMissionSelectPage();

		m_FadePlate = new GameObject("MissionSelectFadePlate");
		m_FadePlate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		m_FadePlate.AddComponent<SpriteRenderer>();
		m_FadePlate.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[(int)eGenBox.WHITE_1X1];
		m_FadePlate.GetComponent<SpriteRenderer>().flipY = true;
		m_FadePlate.GetComponent<SpriteRenderer>().sortingOrder = 1899;
		m_FadePlate.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.5f);
		m_FadePlate.transform.localPosition = new Vector3(iCx, iCy, 0);
		m_FadePlate.transform.localScale = new Vector3(GameMaster.s_Instance.GetViewWidth(), GameMaster.s_Instance.GetViewHeight(), 1);

		m_Plate = new GameObject("MissionSelectMenu");
		m_Plate.AddComponent<Canvas>();
		m_Plate.transform.SetParent(m_Manager.GetMenuParent().transform, false);
		m_Plate.transform.localPosition = s_vZero;
		m_Plate.transform.localScale = s_vOne;
		m_Plate.GetComponent<Canvas>().overrideSorting = true;
		m_Plate.GetComponent<Canvas>().sortingOrder = 1990;

		GameObject pHeader = NewSprite("Header", "menu/menu_header", 1920);
		pHeader.transform.localPosition = new Vector3(iCx, pHeader.GetComponent<SpriteRenderer>().sprite.rect.height * 0.5f, 0);

		GameObject pBg = NewSprite("Bg", "menu/menu_xrayshop_backdrop", 1900);
		pBg.transform.localPosition = new Vector3(iCx, iCy, 0);
		pBg.transform.localScale = new Vector3(1, GameMaster.s_Instance.GetViewHeight() / pBg.GetComponent<SpriteRenderer>().sprite.rect.height, 1);

		NewText("Title", GameMaster.s_Instance.m_BigFont, 40, s_White, iCx, 26).GetComponent<Text>().text = "MISSION SELECT";

		MenuItemBaseData item = new MenuItemBaseData((int)eItemID.IID_CLOSE, "menu/menu_closebutton", s_White, false,
			iCx + 272, 48, 0, 0, (int)eGlobalButtonIds.MISSION_SELECT_CLOSE, 1950);
		AddMenuItem(new MenuButtonItem(), item);

		for (int i = 0; i < s_aMissionSlots.Length; i++)
		{
			sMissionSlot pSlot = s_aMissionSlots[i];
			int iX = iCx;
			m_aSlotX[i] = iX;

			pSlot.m_SlotHeader = NewSprite("SlotHeader", "menu/menu_border_t", 1910);
			pSlot.m_SlotHeader.transform.localPosition = new Vector3(iX, iCy - 420, 0);

			pSlot.m_SlotBody = NewSprite("SlotBody", "menu/menu_border_m", 1910);
			pSlot.m_SlotBody.transform.localPosition = new Vector3(iX, iCy - 20, 0);
			// Stretched to 760 px tall whatever the sprite's own height.
			pSlot.m_SlotBody.transform.localScale = new Vector3(1, 760.0f / pSlot.m_SlotBody.GetComponent<SpriteRenderer>().sprite.rect.height, 1);

			pSlot.m_SlotFooter = NewSprite("SlotFooter", "menu/menu_border_b", 1910);
			pSlot.m_SlotFooter.transform.localPosition = new Vector3(iX, iCy + 380, 0);

			pSlot.m_SlotTitle = NewText("SlotTitle", GameMaster.s_Instance.m_BigFont, 36, s_Black, iX, iCy - 440);
			pSlot.m_SlotTitle.GetComponent<Text>().text = pSlot.m_pszTitle;

			pSlot.m_SlotInfo = NewText("SlotInfo", GameMaster.s_Instance.m_SmallFont, 24, s_Black, iX, iCy - 380);

			// Column 0 holds the days (or missions 1-5), column 1 the challenges (or missions
			// 6-10); rows are 110 px apart.
			if (pSlot.m_Type == SLOT_ELITE)
			{
				item = new MenuItemBaseData(pSlot.m_CareerDayStartButtonId, "menu/menu_tallbutton_green", s_White, false,
					iX, iCy - 60, 0, 0, pSlot.m_CareerDayStartAnalyticsButtonId, 1950);
				pSlot.m_aaPlayButtons[0, 0] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), item);
				pSlot.m_aaPlayButtons[0, 0].SetText(0, 30, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, "PLAY");
				pSlot.m_aaPlayButtons[0, 0].SetTextShadow(0, 2, s_WhiteHalfOpaque);

				item = new MenuItemBaseData((int)eItemID.IID_SWITCH_AIRPORT, "menu/menu_switchairport", s_White, false,
					iX, iCy + 100, 0, 0, (int)eGlobalButtonIds.MISSION_SELECT_SWITCH_AIRPORT, 1950);
				pSlot.m_aaPlayButtons[1, 0] = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), item);
				continue;
			}

			int nMissions = pSlot.m_Type == SLOT_RANK ? GetNumChallengeMissions(pSlot.m_Airport) : 0;
			int iColX = (pSlot.m_Type == SLOT_RANK && nMissions == 0) ? 0 : 132;

			for (int iRow = 0; iRow < 5; iRow++)
			{
				int iY = iCy - 260 + 110 * iRow;

				if (pSlot.m_Type == SLOT_RANK)
				{
					if (iRow < pSlot.m_nCareerDays)
					{
						pSlot.m_aaPlayButtons[0, iRow] = AddMissionButton(pSlot.m_CareerDayStartButtonId + iRow, pSlot.m_CareerDayStartAnalyticsButtonId + iRow, iX - iColX, iY, "DAY " + (iRow + 1));
					}
					if (iRow < nMissions)
					{
						pSlot.m_aaPlayButtons[1, iRow] = AddMissionButton(pSlot.m_ChallengeDayStartButtonId + iRow, pSlot.m_ChallengeDayStartAnalyticsButtonId + iRow, iX + iColX, iY, "MISSION " + (iRow + 1));
					}
				}
				else
				{
					for (int iCol = 0; iCol < 2; iCol++)
					{
						int iMission = iCol * 5 + iRow;
						if (iMission < GetNumChallengeMissions(pSlot.m_Airport))
						{
							pSlot.m_aaPlayButtons[iCol, iRow] = AddMissionButton(pSlot.m_ChallengeDayStartButtonId + iMission, pSlot.m_ChallengeDayStartAnalyticsButtonId + iMission, iCol == 0 ? iX - iColX : iX + iColX, iY, "MISSION " + (iMission + 1));
						}
					}
				}
			}

			// Airports sold in the shop get a shop button, shown while the airport is not owned.
			if (pSlot.m_Type == SLOT_AIRPORT && pSlot.m_Airport != (int)eAirports.AP_NORTH_POLE)
			{
				int iAnalytics = pSlot.m_Airport == (int)eAirports.AP_ASPEN ? (int)eGlobalButtonIds.MISSION_SELECT_XRAY_SHOP_ASPEN :
					pSlot.m_Airport == (int)eAirports.AP_LONDON ? (int)eGlobalButtonIds.MISSION_SELECT_XRAY_SHOP_LONDON : 0;
				item = new MenuItemBaseData((int)eItemID.IID_XRAY_SHOP, "menu/menu_xrayshopbutton_small", s_White, false,
					iX, iCy + 310, 0, 0, iAnalytics, 1950);
				pSlot.m_pXRayShopButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), item);
			}
		}

		m_Plate.SetActive(false);
		m_FadePlate.SetActive(false);

		return true;
	}

	public override void OnPageEnter(MenuPage pParent)
	{
		GameMaster pGame = GameMaster.s_Instance;

		m_pParent = pParent;
		m_bDrag = false;
		m_bScrolled = false;
		m_ScrollX = 0;

		if (m_iCurrentSlot < 0 || m_iCurrentSlot >= s_aMissionSlots.Length)
		{
			m_iCurrentSlot = Mathf.Min(pGame.GetCareerLevel(), ELITE_SLOT);
		}

		if (m_iEliteAirport < 0 || !IsEliteAirportOpen(m_iEliteAirport))
		{
			m_iEliteAirport = pGame.GetAirportForLevel(4).m_Id;
		}

		for (int i = 0; i < s_aMissionSlots.Length; i++)
		{
			sMissionSlot pSlot = s_aMissionSlots[i];
			bool bRank = pGame.GetCareerLevel() >= pSlot.m_Level;
			bool bOwned = IsAirportOwned(pSlot);
			string szInfo;

			if (!bRank)
			{
				szInfo = pSlot.m_Type == SLOT_RANK ? "Reach " + pSlot.m_pszTitle + " rank to unlock." : "Reach ELITE rank to unlock.";
			}
			else if (!bOwned)
			{
				szInfo = "Buy this airport in the X-Ray shop.";
			}
			else if (pSlot.m_Type == SLOT_ELITE)
			{
				szInfo = "Airport: " + Airport.s_aAirports[m_iEliteAirport].m_pszName;
			}
			else
			{
				szInfo = Airport.s_aAirports[pSlot.m_Airport].m_pszName;
			}

			pSlot.m_SlotInfo.GetComponent<Text>().text = szInfo;
			pSlot.m_SlotBody.GetComponent<SpriteRenderer>().color = (bRank && bOwned) ? s_White : s_LockedColor;

			for (int iCol = 0; iCol < 2; iCol++)
			{
				for (int iRow = 0; iRow < 5; iRow++)
				{
					MenuButtonItem pButton = pSlot.m_aaPlayButtons[iCol, iRow];
					if (pButton == null)
					{
						continue;
					}

					bool bOpen;
					if (pSlot.m_Type == SLOT_ELITE)
					{
						bOpen = bRank;
					}
					else if (pSlot.m_Type == SLOT_RANK && iCol == 0)
					{
						bOpen = pSlot.m_Level < pGame.GetCareerLevel() || (bRank && iRow <= pGame.GetCareerDay());
					}
					else
					{
						bOpen = IsChallengeOpen(pSlot, pSlot.m_Type == SLOT_RANK ? iRow : iCol * 5 + iRow);
					}

					pButton.SetDisabled(!bOpen);
				}
			}

			if (pSlot.m_pXRayShopButton != null)
			{
				RemoveItem(pSlot.m_pXRayShopButton);
				if (!bOwned)
				{
					InsertItem(pSlot.m_pXRayShopButton, null, true);
				}
			}
		}

		UpdatePositions();

		base.OnPageEnter(pParent);
	}

	public override void OnTouch(float fTimeStep, List<TouchEvent> rTouch)
	{
		// A new touch is a new tap until it moves far enough to be a swipe.
		for (int i = 0; i < rTouch.Count; i++)
		{
			if (rTouch[i].m_event == eTouchEvent.TE_BEGIN)
			{
				m_bScrolled = false;
			}
		}

		base.OnTouch(fTimeStep, rTouch);

		for (int i = 0; i < rTouch.Count; i++)
		{
			TouchEvent msg = rTouch[i];

			// Swipes start below the header.
			if (msg.m_event == eTouchEvent.TE_BEGIN && msg.m_pos.y >= 130)
			{
				m_StartScrollDrag = (int)msg.m_pos.x;
				m_StartDrag = (int)msg.m_pos.x;
				m_bDrag = true;
			}

			if (m_bDrag && (msg.m_event == eTouchEvent.TE_MOVE || msg.m_event == eTouchEvent.TE_END))
			{
				m_ScrollX += (int)msg.m_pos.x - m_StartDrag;
				m_StartDrag = (int)msg.m_pos.x;

				if (Mathf.Abs(msg.m_pos.x - m_StartScrollDrag) > 50)
				{
					m_bScrolled = true;
				}

				// The first and last slots can only be pulled an eighth of a slot.
				if (m_ScrollX > m_SlotWidth / 8 && m_iCurrentSlot <= 0)
				{
					m_ScrollX = m_SlotWidth / 8;
				}
				if (m_ScrollX < -m_SlotWidth / 8 && m_iCurrentSlot >= s_aMissionSlots.Length - 1)
				{
					m_ScrollX = -m_SlotWidth / 8;
				}
			}

			if (m_bDrag && (msg.m_event == eTouchEvent.TE_END || msg.m_event == eTouchEvent.TE_CANCEL))
			{
				m_bDrag = false;

				// Past an eighth of a slot the next slot becomes current; ScrollX shifts by a whole
				// slot at the same time, so nothing jumps, and OnTick eases it back to 0.
				if (m_ScrollX > m_SlotWidth / 8 && m_iCurrentSlot > 0)
				{
					m_iCurrentSlot--;
					m_ScrollX -= m_SlotWidth;
				}
				else if (m_ScrollX < -m_SlotWidth / 8 && m_iCurrentSlot < s_aMissionSlots.Length - 1)
				{
					m_iCurrentSlot++;
					m_ScrollX += m_SlotWidth;
				}
			}
		}

		UpdatePositions();
	}

	public override void OnTouchEnd(int buttonID)
	{
		GameMaster pGame = GameMaster.s_Instance;

		// A press that ended a swipe does not count, except closing.
		if (m_bScrolled && buttonID != (int)eItemID.IID_CLOSE)
		{
			return;
		}

		switch (buttonID)
		{
		case (int)eItemID.IID_CLOSE:
			m_Manager.ClearOverlayPage(buttonID);
			return;
		case (int)eItemID.IID_XRAY_SHOP:
			m_Manager.ClearOverlayPage(buttonID);
			return;
		case (int)eItemID.IID_SWITCH_AIRPORT:
			// Steps to the next airport the elite rank may play.
			for (int i = 1; i < (int)eAirports.AP_SIM; i++)
			{
				int iAirport = (m_iEliteAirport + i) % (int)eAirports.AP_SIM;
				if (IsEliteAirportOpen(iAirport))
				{
					m_iEliteAirport = iAirport;
					break;
				}
			}
			s_aMissionSlots[ELITE_SLOT].m_SlotInfo.GetComponent<Text>().text = "Airport: " + Airport.s_aAirports[m_iEliteAirport].m_pszName;
			return;
		default: break;
		}

		for (int i = 0; i < s_aMissionSlots.Length; i++)
		{
			sMissionSlot pSlot = s_aMissionSlots[i];

			int iDay = buttonID - pSlot.m_CareerDayStartButtonId;
			if (pSlot.m_Type != SLOT_AIRPORT && iDay >= 0 && iDay < pSlot.m_nCareerDays)
			{
				if (pSlot.m_Type == SLOT_ELITE)
				{
					StartDayMenu.s_Instance.SetStartDayArgs(false, pSlot.m_Level, pGame.GetCareerDay(), false, m_iEliteAirport);
				}
				else
				{
					// Any day but the owner's current one has been played before.
					bool bReplay = pSlot.m_Level != pGame.GetCareerLevel() || iDay != pGame.GetCareerDay();
					StartDayMenu.s_Instance.SetStartDayArgs(false, pSlot.m_Level, iDay, bReplay, pSlot.m_Airport);
				}
				m_Manager.ClearOverlayPage((int)eItemID.IID_START_DAY);
				return;
			}

			int iMission = buttonID - pSlot.m_ChallengeDayStartButtonId;
			if (pSlot.m_Type != SLOT_ELITE && iMission >= 0 && iMission < GetNumChallengeMissions(pSlot.m_Airport))
			{
				StartDayMenu.s_Instance.SetStartDayArgs(true, pSlot.m_Level, iMission, pGame.GetRating(true, pSlot.m_Airport, iMission) >= 0, pSlot.m_Airport);
				m_Manager.ClearOverlayPage((int)eItemID.IID_START_DAY);
				return;
			}
		}
	}

	public override void OnTick(float fTimeStep)
	{
		// After release the offset eases back to the current slot.
		if (!m_bDrag && m_ScrollX != 0)
		{
			m_ScrollX *= 0.8f;
			if (Mathf.Abs(m_ScrollX) < 1.0f)
			{
				m_ScrollX = 0;
			}
			UpdatePositions();
		}

		base.OnTick(fTimeStep);
	}

	public override void SetFade(float fFade)
	{
		if (fFade != 0)
		{
			Color pColor = m_FadePlate.GetComponent<SpriteRenderer>().color;
			pColor.a = fFade;
			m_FadePlate.GetComponent<SpriteRenderer>().color = pColor;
			m_FadePlate.SetActive(true);
		}
		else
		{
			m_FadePlate.SetActive(false);
		}
	}

	public override void SetWipeIn(float fTime)
	{
		Vector3 pos = m_Plate.transform.localPosition;
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}

	public override void SetWipeOut(float fTime)
	{
		Vector3 pos = m_Plate.transform.localPosition;
		pos.y = GameMaster.s_Instance.GetViewHeight() * fTime;
		m_Plate.transform.localPosition = pos;
	}

	/// <summary>
	/// Places each slot relative to the current one plus the drag offset, moving its parts by the
	/// change since the last call.
	/// </summary>
	private void UpdatePositions()
	{
		int iCx = GameMaster.s_Instance.GetViewWidth() >> 1;

		for (int i = 0; i < s_aMissionSlots.Length; i++)
		{
			sMissionSlot pSlot = s_aMissionSlots[i];
			int iNewX = iCx + (int)m_ScrollX + m_SlotWidth * (i - m_iCurrentSlot);
			int iDelta = iNewX - m_aSlotX[i];
			if (iDelta == 0)
			{
				continue;
			}
			m_aSlotX[i] = iNewX;

			GameObject[] aParts = { pSlot.m_SlotHeader, pSlot.m_SlotBody, pSlot.m_SlotFooter, pSlot.m_SlotTitle, pSlot.m_SlotInfo };
			for (int j = 0; j < aParts.Length; j++)
			{
				Vector3 vPos = aParts[j].transform.localPosition;
				vPos.x += iDelta;
				aParts[j].transform.localPosition = vPos;
			}

			foreach (MenuButtonItem pButton in pSlot.m_aaPlayButtons)
			{
				MoveButton(pButton, iDelta);
			}
			MoveButton(pSlot.m_pXRayShopButton, iDelta);
		}
	}

	private static void MoveButton(MenuButtonItem pButton, int iDelta)
	{
		if (pButton != null)
		{
			pButton.SetPosition((int)pButton.GetTargetPos().x + iDelta, (int)pButton.GetTargetPos().y);
		}
	}

	/// <summary>
	/// The challenge airports need buying, except North Pole, which the shop does not sell.
	/// HaveAirport takes the shop's airport number, one less than the airport id.
	/// </summary>
	private bool IsAirportOwned(sMissionSlot pSlot)
	{
		return pSlot.m_Type != SLOT_AIRPORT || pSlot.m_Airport == (int)eAirports.AP_NORTH_POLE || GameMaster.s_Instance.HaveAirport(pSlot.m_Airport - 1);
	}

	/// <summary>
	/// A rank's challenges open with the rank, an airport's with the elite rank and the airport;
	/// after the first, each needs the one before finished, with or without stars.
	/// </summary>
	private bool IsChallengeOpen(sMissionSlot pSlot, int iMission)
	{
		GameMaster pGame = GameMaster.s_Instance;

		return pGame.GetCareerLevel() >= pSlot.m_Level && IsAirportOwned(pSlot)
			&& (iMission == 0 || pGame.GetRating(true, pSlot.m_Airport, iMission - 1) >= 0);
	}

	/// <summary>
	/// Elite days are played at the elite rank's own airport or at a bought one. North Pole has no
	/// passengers for every difficulty, so it only hosts its challenges.
	/// </summary>
	private bool IsEliteAirportOpen(int iAirport)
	{
		if (iAirport == GameMaster.s_Instance.GetAirportForLevel(4).m_Id)
		{
			return true;
		}

		return iAirport > (int)eAirports.AP_TRAINEE && iAirport < (int)eAirports.AP_SIM && iAirport != (int)eAirports.AP_NORTH_POLE
			&& GameMaster.s_Instance.HaveAirport(iAirport - 1);
	}

	private MenuButtonItem AddMissionButton(int id, int analyticsId, int x, int y, string szLabel)
	{
		MenuItemBaseData item = new MenuItemBaseData(id, "menu/menu_button_l", s_White, false, x, y, 240, 96, analyticsId, 1950);
		MenuButtonItem pButton = (MenuButtonItem)AddMenuItem(new MenuButtonItem(), item);
		pButton.SetText(0, 16, GameMaster.s_Instance.m_BigFont, s_BlackHalfOpaque, szLabel);
		pButton.SetTextShadow(0, 2, s_WhiteHalfOpaque);
		return pButton;
	}

	private GameObject NewSprite(string szName, string szSprite, int iOrder)
	{
		GameObject obj = new GameObject(szName);
		obj.AddComponent<SpriteRenderer>();
		obj.GetComponent<SpriteRenderer>().flipY = true;
		obj.GetComponent<SpriteRenderer>().sortingOrder = iOrder;
		obj.GetComponent<SpriteRenderer>().sprite = Resources.Load("Sprites/" + szSprite, typeof(Sprite)) as Sprite;
		obj.transform.SetParent(m_Plate.transform, false);
		return obj;
	}

	/// <summary>
	/// A centred text hanging down from (x, y); the y scale of -1 matches the flipped sprites.
	/// </summary>
	private GameObject NewText(string szName, Font font, int iSize, Color color, int x, int y)
	{
		GameObject obj = new GameObject(szName);
		obj.AddComponent<Text>();
		obj.GetComponent<Text>().font = font;
		obj.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
		obj.GetComponent<Text>().fontSize = iSize;
		obj.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
		obj.GetComponent<Text>().color = color;
		Vector2 vPivot = obj.GetComponent<Text>().rectTransform.pivot;
		vPivot.y = 1.0f;
		obj.GetComponent<Text>().rectTransform.pivot = vPivot;
		obj.transform.SetParent(m_Plate.transform, false);
		obj.transform.localPosition = new Vector3(x, y, 0);
		obj.transform.localScale = new Vector3(1.0f, -1.0f, 1.0f);
		return obj;
	}
}
