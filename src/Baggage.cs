using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A passenger's bag. It rides the in belt, is seen through the scanner as an x-ray of its shell
/// and items, rides the out belt to its owner or to the check guard, and may be thrown off. Bag
/// space is the x-ray view in pixels from the bag's centre, y down; item positions, the inner
/// rectangle and taps all use it.
/// </summary>
public class Baggage : MonoBehaviour
{
	struct sPick
	{
		public sBaggageItemDefinition	m_Def;
		public eBaggageItemFlags		m_Flags;

		public sPick(sBaggageItemDefinition Def, eBaggageItemFlags Flags)
		{
			m_Def	= Def;
			m_Flags	= Flags;
		}
	}

	const float						RARE_ITEM_CHANCE		= 0.02f;
	const float						GRAVITY					= 675.0f;
	const int						XRAY_BORDER				= 32;
	const int						BELT_SORTING_ORDER		= 550;
	const int						SHELL_SORTING_ORDER		= 600;
	const int						MENU_SORTING_ORDER		= 8001;
	/// <summary>
	/// The base that BaggageItem.CreateLayers adds to its zIndex.
	/// </summary>
	const int						ITEM_SORTING_BASE		= 610;

	static Color					s_WhiteHalfOpaque		= new Color(1.0f, 1.0f, 1.0f, 0.5f);
	static List<Baggage>			s_lBags					= new List<Baggage>();
	static sBagDef[]				s_aBagDefs;

	// Item ids grouped by difficulty, in definition order; a day unlocks the first N of a group.
	static int[][]					s_aaCareerLegal;
	static int[][]					s_aaCareerIllegal;
	static int[][][]				s_aaaAirportLegal;
	static int[][][]				s_aaaAirportIllegal;
	static int[][]					s_aaLabLegal;
	static int[][]					s_aaLabIllegal;
	static int[]					s_aAssessmentLegal;
	static int[]					s_aAssessmentIllegal;

	/// <summary>
	/// Box name prefix of each airport's own items, indexed by eAirports.
	/// </summary>
	static string[]					s_aAirportPrefix		= { null, "items_ho_", "items_lv_", "items_ch_", "items_as_", "items_lo_", null, "items_mo_", null };

	Passenger						m_Owner;
	eBaggageState					m_eState;
	sBagDef							m_Def;
	List<BaggageItem>				m_lItems;
	GameObject						m_Belt;
	GameObject						m_XRay;
	GameObject[]					m_aShell;
	GameObject						m_Menu;
	Vector3							m_vPos;
	Vector3							m_vSpeed;
	float							m_fAngle;
	int								m_iNextZ;
	int								m_bfActiveUpgrades;
	int								m_TimeInScanner;
	bool							m_bMarshal;
	bool							m_bVisible;
	bool							m_bSuspected;
	bool							m_bBagOfTheDay;
	bool							m_bLightened;
	bool							m_bDead;

	public void Init(Passenger Owner)
	{
		// Bags whose passenger is gone are ended here, except the bag of the day, which the share
		// page still shows.
		for (int i = s_lBags.Count - 1; i >= 0; i--)
		{
			if (s_lBags[i] == null)
				s_lBags.RemoveAt(i);
			else if (s_lBags[i].m_Owner == null && !s_lBags[i].GetIsBagOfTheDay())
				s_lBags[i].EndLife();
		}
		s_lBags.Add(this);

		m_Owner				= Owner;
		m_eState			= eBaggageState.BS_SPAWN;
		m_lItems			= new List<BaggageItem>();
		m_Menu				= null;
		m_fAngle			= 0.0f;
		m_iNextZ			= 0;
		m_bfActiveUpgrades	= 0;
		m_TimeInScanner		= 0;
		m_bVisible = m_bSuspected = m_bBagOfTheDay = m_bLightened = m_bDead = false;

		if (Passenger.s_Background != null)
			gameObject.transform.SetParent(Passenger.s_Background.transform, false);
		gameObject.transform.localPosition	= new Vector3(0.0f, 0.0f);
		gameObject.transform.localScale		= new Vector3(1.0f, 1.0f, 1.0f);
	}

	/// <summary>
	/// Picks the bag for the passenger and packs it. iForcedIllegal is the number of illegal items
	/// a challenge asks for, or -1 to roll it; in the lab its only source is the accuracy challenge
	/// (0), which keeps bags to at most one prohibited item.
	/// </summary>
	public void OnSpawn(bool bMarshal, sPassengerDefinition PassengerDef, int[] aMaxLegal, int[] aMaxIllegal, bool bNoSpecials, int iForcedIllegal)
	{
		GameMaster gm		= GameMaster.s_Instance;
		bool bSim			= gm.GetSimulatorMode();
		m_bMarshal			= bMarshal;
		m_Def				= GetBagDef(PassengerDef.m_BagType);

		m_Belt				= NewSprite("BagOnBelt", m_Def.m_ahClosed[0], BELT_SORTING_ORDER, gameObject.transform);
		m_Belt.GetComponent<SpriteRenderer>().enabled = false;
		m_vPos				= new Vector3(m_Owner.GetPos().x, gm.GetConvey().GetPos().y - m_Def.m_ahClosed[0].rect.height * 0.5f);

		// The x-ray is drawn at twice the art size outside the lab, as the scanner background is.
		m_XRay				= new GameObject("BagXRay");
		m_XRay.transform.SetParent(gameObject.transform, false);
		m_XRay.transform.localScale = bSim ? new Vector3(1.0f, 1.0f, 1.0f) : new Vector3(2.0f, 2.0f, 1.0f);
		m_aShell			= CreateShell(m_XRay.transform, SHELL_SORTING_ORDER);
		m_XRay.SetActive(false);

		// The pools: the first N items of each difficulty group up to the passenger's, N being the
		// day's limit for that group.
		int nGroups			= (int)PassengerDef.m_Difficulty + 1;
		List<int> lLegal	= new List<int>();
		List<int> lIllegal	= new List<int>();
		sGameDay Day		= bSim ? gm.GetCurrentSimGameDay() : new sGameDay();
		if (bSim && gm.isAssessmentLevel())
		{
			aMaxLegal		= null;
			aMaxIllegal		= null;
			nGroups			= 3;
		}
		AddItems(lLegal, m_Def.m_aLegalItems, aMaxLegal, nGroups);
		AddItems(lIllegal, m_Def.m_aIllegalItems, aMaxIllegal, nGroups);
		if (m_Def.m_aaAirportSpecialLegalItems != null)
		{
			int iAirport	= Mathf.Clamp(gm.GetCurrentAirportId(), 0, s_aAirportPrefix.Length - 1);
			AddItems(lLegal, m_Def.m_aaAirportSpecialLegalItems[iAirport], aMaxLegal, nGroups);
			AddItems(lIllegal, m_Def.m_aaAirportSpecialIllegalItems[iAirport], aMaxIllegal, nGroups);
		}
		// New intel swaps an item between the lists for the day; its namesake leaves the other list.
		if (bSim && Day.m_eSimChallenge == eSimChallenge.SCI_NEW_INTEL_ADDED)
		{
			lIllegal.Add(Day.m_ItemAdded);
			RemoveNamed(lLegal, false, BaggageItem.GetIllegalItemDef(Day.m_ItemAdded).m_pszName);
		}
		else if (bSim && Day.m_eSimChallenge == eSimChallenge.SCI_NEW_INTEL_REMOVED)
		{
			lLegal.Add(Day.m_ItemAdded);
			RemoveNamed(lIllegal, true, BaggageItem.GetOkItemDef(Day.m_ItemAdded).m_pszName);
		}

		// The passenger's odds: m_ChanceHere that the bag carries anything illegal, up to m_W
		// items (the pop-up shows at most 3), and m_ChanceIllegalMin..Max harmless items. A lab day
		// with m_nIllegalItems set gives its own odds in percent (low prevalence).
		float fChance		= (bSim && Day.m_nIllegalItems > 0) ? Day.m_nIllegalItems / 100.0f : PassengerDef.m_ChanceHere;
		int nIllegal		= (Random.Range(0.0f, 1.0f) < fChance) ? Random.Range(1, Mathf.Clamp(PassengerDef.m_W, 1, 3) + 1) : 0;
		if (iForcedIllegal >= 0)
		{
			nIllegal		= (bSim && iForcedIllegal == 0) ? Mathf.Min(nIllegal, 1) : Mathf.Min(iForcedIllegal, 3);
		}
		if (bMarshal)
		{
			nIllegal		= 0;
		}

		List<sPick> lPicks	= new List<sPick>();
		int nLegal			= Random.Range(PassengerDef.m_ChanceIllegalMin, PassengerDef.m_ChanceIllegalMax + 1);
		for (int i = 0; i < nLegal && lLegal.Count > 0; i++)
		{
			lPicks.Add(new sPick(BaggageItem.GetOkItemDef(TakeRandom(lLegal)), eBaggageItemFlags.BIF_LEGAL));
		}
		int iHighLight		= gm.GetSimHighLightItemId();
		for (int i = 0; i < nIllegal && lIllegal.Count > 0; i++)
		{
			bool bHighLight	= bSim && i == 0 && Day.m_eSimChallenge == eSimChallenge.SCI_NEW_INTEL_HIGHLIGHT && iHighLight >= 0 && Random.Range(0.0f, 1.0f) < 0.5f;
			lPicks.Add(new sPick(BaggageItem.GetIllegalItemDef(bHighLight ? iHighLight : TakeRandom(lIllegal)), 0));
		}

		// Rare items: never in the lab, for marshals, scripted bags or on the first level; which
		// one comes from the log book (introduced but not found yet, or new).
		if (!bSim && !bNoSpecials && !bMarshal && iForcedIllegal < 0 && nIllegal < 3 && gm.GetCurrentLevel() > 0 && Random.Range(0.0f, 1.0f) < RARE_ITEM_CHANCE)
		{
			sBaggageItemDefinition RareDef = gm.GetLogBook().GetNotFoundRareItem();
			if (RareDef != null)
			{
				lPicks.Add(new sPick(RareDef, eBaggageItemFlags.BIF_RARE));
			}
		}

		for (int i = lPicks.Count - 1; i > 0; i--)
		{
			int j			= Random.Range(0, i + 1);
			sPick Tmp		= lPicks[i];
			lPicks[i]		= lPicks[j];
			lPicks[j]		= Tmp;
		}

		// A marshal carries a badge in a corner and a gun in the middle. Both are legal, but the
		// x-ray upgrades show them as suspicious.
		if (bMarshal)
		{
			AddItem(FindItemDef(false, "item_marshalbadge"), true, false, true, Random.Range(1, 5));
			AddItem(FindItemDef(true, "item_illegal013"), true, false, true, 0);
		}
		for (int i = 0; i < lPicks.Count; i++)
		{
			AddItem(lPicks[i].m_Def, (lPicks[i].m_Flags & eBaggageItemFlags.BIF_LEGAL) != 0, (lPicks[i].m_Flags & eBaggageItemFlags.BIF_RARE) != 0, false, 0);
		}
	}

	void AddItem(sBaggageItemDefinition ItemDef, bool bLegal, bool bRare, bool bMarshal, int iForcedPosition)
	{
		BaggageItem Item = new BaggageItem();
		Item.Init(ItemDef, bLegal, bRare, new Vector2(m_Def.m_InnerLeft, m_Def.m_InnerTop), new Vector2(m_Def.m_InnerRight, m_Def.m_InnerBottom), m_Def.m_LimitRotation, bMarshal, iForcedPosition, m_XRay.transform, m_iNextZ, 0.0f);
		m_iNextZ += ItemDef.m_nLayers;
		m_lItems.Add(Item);
	}

	GameObject[] CreateShell(Transform Parent, int iSortingOrder)
	{
		GameObject[] aShell = new GameObject[m_Def.m_nLayers];
		float fScale = GameMaster.s_Instance.GetSimulatorMode() ? 1.0f : 0.5f;
		for (int i = 0; i < m_Def.m_nLayers; i++)
		{
			aShell[i] = NewSprite("BagLayer", m_Def.m_aLayers[i].m_hBox, iSortingOrder + i, Parent);
			aShell[i].GetComponent<SpriteRenderer>().color = GameMaster.s_Instance.GetScanner().GetMaterialColor(m_Def.m_aLayers[i].m_Material);
			aShell[i].transform.localScale = new Vector3(fScale, fScale, 1.0f);
		}
		return aShell;
	}

	static GameObject NewSprite(string pszName, Sprite hSprite, int iSortingOrder, Transform Parent)
	{
		GameObject Obj		= new GameObject(pszName);
		SpriteRenderer sr	= Obj.AddComponent<SpriteRenderer>();
		sr.flipY			= true;
		sr.sprite			= hSprite;
		sr.sortingOrder		= iSortingOrder;
		Obj.transform.SetParent(Parent, false);
		return Obj;
	}

	public void EndLife()
	{
		if (m_bDead)
			return;
		m_bDead = true;
		if (m_lItems != null)
		{
			for (int i = 0; i < m_lItems.Count; i++)
			{
				m_lItems[i].EndLife();
			}
			m_lItems.Clear();
		}
		s_lBags.Remove(this);
		if (m_Menu != null)
		{
			Destroy(m_Menu);
		}
		Destroy(gameObject);
	}

	//-----------------------------------------------------------------------------
	public void Tick(float fTimeStep)
	{
		for (int i = 0; i < m_lItems.Count; i++)
		{
			m_lItems[i].Tick(fTimeStep);
		}

		GameMaster gm = GameMaster.s_Instance;
		switch (m_eState)
		{
			case eBaggageState.BS_SPAWN:
			case eBaggageState.BS_CONVEY_IN:
				m_eState	= eBaggageState.BS_CONVEY_IN;
				m_vPos.x	+= gm.GetConvey().GetInSpeed() * fTimeStep;
				break;
			case eBaggageState.BS_CONVEY_OUT:
				m_vPos.x	+= gm.GetConvey().GetSpeed() * fTimeStep;
				if (m_bSuspected)
				{
					// A suspected bag stops at the check guard, opens and is searched.
					float fCheckX = gm.GetGuard(eGuardNames.GUARD_CHECK).GetPos().x;
					if (m_vPos.x >= fCheckX)
					{
						m_vPos.x	= fCheckX;
						m_eState	= eBaggageState.BS_WAITCHECK;
						gm.GetGuard(eGuardNames.GUARD_CHECK).CheckBag(this);
					}
				}
				else
				{
					// Others wait where their owner stands, 48 short of the end guard.
					float fEndX = gm.GetGuard(eGuardNames.GUARD_END).GetPos().x - 48.0f;
					if (m_vPos.x > fEndX)
					{
						m_vPos.x = fEndX;
					}
				}
				break;
			case eBaggageState.BS_THROWLEFT:
			case eBaggageState.BS_THROWRIGHT:
				// The same arc as the thrown owner: gravity of 675 and a spin.
				m_vPos		+= m_vSpeed * fTimeStep;
				m_vSpeed.y	+= GRAVITY * fTimeStep;
				m_fAngle	+= (m_eState == eBaggageState.BS_THROWLEFT ? 1.5f : -3.0f) * Mathf.PI * fTimeStep;
				if (m_vPos.x < -64.0f || m_vPos.x > gm.GetViewWidth() + 64)
				{
					m_eState	= eBaggageState.BS_EXIT;
					m_bVisible	= false;
				}
				break;
		}
		RenderOnBelt();
	}

	void RenderOnBelt()
	{
		SpriteRenderer sr	= m_Belt.GetComponent<SpriteRenderer>();
		sr.enabled			= m_bVisible && m_eState != eBaggageState.BS_IN_SCANNER;
		sr.sprite			= (m_eState == eBaggageState.BS_WAITCHECK) ? m_Def.m_ahOpen[0] : m_Def.m_ahClosed[0];
		m_Belt.transform.localPosition = m_vPos;
		Vector3 vRot		= m_Belt.transform.localEulerAngles;
		vRot.z				= -m_fAngle * Mathf.Rad2Deg;
		m_Belt.transform.localEulerAngles = vRot;
	}

	/// <summary>
	/// Draws the x-ray with the bag's centre at vPos, in the scanner's view space. Impossible
	/// passengers' items are only faintly tinted unless an x-ray upgrade is on.
	/// </summary>
	public void RenderInScanner(Vector3 vPos)
	{
		GameMaster gm	= GameMaster.s_Instance;
		bool bXRay		= gm.isSuperXRay() || gm.isSmartXRay() || gm.isUltraXRay();
		bool bBroken	= gm.GetScanner().isBroken();
		m_XRay.transform.localPosition = vPos;
		for (int i = 0; i < m_aShell.Length; i++)
		{
			SpriteRenderer sr	= m_aShell[i].GetComponent<SpriteRenderer>();
			sr.enabled			= !bBroken;
			sr.color			= bXRay ? s_WhiteHalfOpaque : gm.GetScanner().GetMaterialColor(m_Def.m_aLayers[i].m_Material);
		}
		bool bImpossible = m_Owner != null && m_Owner.GetPassengerDefinition().m_Difficulty == ePassengerDifficulty.PD_IMPOSSIBLE;
		for (int i = 0; i < m_lItems.Count; i++)
		{
			m_lItems[i].Render(bImpossible);
		}
	}

	/// <summary>
	/// Builds the bag anew for a menu, out of the game: its shell and items move to a new object
	/// that RenderInMenu places.
	/// </summary>
	public void CreateLayers()
	{
		if (m_Menu != null)
		{
			Destroy(m_Menu);
		}
		m_Menu = new GameObject("BagInMenu");
		CreateShell(m_Menu.transform, MENU_SORTING_ORDER);
		for (int i = 0; i < m_lItems.Count; i++)
		{
			// Items share the orders 8002..8009, below the poster's circles at 8011.
			m_lItems[i].EndLife();
			m_lItems[i].CreateLayers(m_Menu.transform, MENU_SORTING_ORDER + 1 - ITEM_SORTING_BASE + (i * 8) / m_lItems.Count);
		}
	}

	public void RenderInMenu(Transform Parent, int x, int y, float fScale)
	{
		if (m_Menu == null)
		{
			CreateLayers();
		}
		fScale *= GameMaster.s_Instance.GetSimulatorMode() ? 1.0f : 2.0f;
		m_Menu.transform.SetParent(Parent, false);
		m_Menu.transform.localPosition	= new Vector3(x, y);
		m_Menu.transform.localScale		= new Vector3(fScale, fScale, 1.0f);
	}

	/// <summary>
	/// A tap on the x-ray at mark, while the bag was at bagPos. A hit item is marked and its tap
	/// time kept. Returns true when an item is hit, or, with no barrier (an impossible bag and no
	/// x-ray upgrade), when the tap is anywhere on the bag.
	/// </summary>
	public bool CheckPoint(Vector3 vMark, Vector3 vBagPos, bool bBarrier, float fTime)
	{
		Vector3 vLocal = vMark - vBagPos;
		for (int i = m_lItems.Count - 1; i >= 0; i--)
		{
			BaggageItem Item = m_lItems[i];
			if (Item.isPointInside(vLocal))
			{
				Item.SetTappedTime(fTime);
				if (!Item.isMarked())
				{
					Item.SetMark(true);
					if (Item.isLegal())
					{
						Analytics.getInstance().falseMark();
					}
				}
				return true;
			}
		}
		return !bBarrier && Mathf.Abs(vLocal.x) <= GetXRayWidth() >> 1 && Mathf.Abs(vLocal.y) <= GetXRayHeight() >> 1;
	}

	public void PutInScanner()
	{
		m_eState = eBaggageState.BS_IN_SCANNER;
		m_XRay.SetActive(true);
		RenderOnBelt();
	}

	/// <summary>
	/// The bag has been scanned: its items go into the log book (the lab's book is filled by the
	/// day instead), the day's counts are reported, and a bag with something to find becomes the
	/// bag of the day when there is none yet.
	/// </summary>
	public void OutOfScanner()
	{
		GameMaster gm	= GameMaster.s_Instance;
		m_eState		= eBaggageState.BS_CONVEY_OUT;
		m_XRay.SetActive(false);
		RenderOnBelt();

		if (!gm.GetSimulatorMode())
		{
			for (int i = 0; i < m_lItems.Count; i++)
			{
				sBaggageItemDefinition ItemDef = m_lItems[i].GetItemDefinition();
				if (!m_lItems[i].isMarshalItem())
				{
					gm.GetLogBook().AddEntry(ItemDef.m_Id, ItemDef.m_Type, ItemDef.m_ahBoxes[0]);
				}
			}
			if (gm.GetBagOfTheDay() == null && anyIllegaItems(true))
			{
				gm.SetBagOfTheDay(this);
			}
		}

		Analytics Stats = Analytics.getInstance();
		Stats.legalItems(GetNumItems() - GetNumIllegalItems(true));
		if (GetNumIllegalItems(false) > 0)
			Stats.illegalItems(GetNumIllegalItems(false));
		if (GetNumRareItems() > 0)
			Stats.rareItems(GetNumRareItems());
		if (m_bMarshal)
		{
			Stats.airMarshall();
			if (!m_bSuspected)
				Stats.airMarshallOk();
		}
	}

	public void ThrowLeft()
	{
		m_eState	= eBaggageState.BS_THROWLEFT;
		m_vSpeed	= new Vector3(-550.0f, -330.0f);
	}

	public void ThrowRight()
	{
		m_eState	= eBaggageState.BS_THROWRIGHT;
		m_vSpeed	= new Vector3(220.0f, -220.0f);
	}

	/// <summary>
	/// The luggage lightener takes out half of the harmless items, the top ones first, from a bag
	/// that has not been scanned yet.
	/// </summary>
	public void LightenLuggage()
	{
		if (m_bLightened || (m_eState != eBaggageState.BS_SPAWN && m_eState != eBaggageState.BS_CONVEY_IN))
			return;
		m_bLightened = true;

		int nRemove = (GetNumItems() - GetNumIllegalItems(true) + 1) / 2;
		for (int i = m_lItems.Count - 1; i >= 0 && nRemove > 0; i--)
		{
			if (m_lItems[i].isLegal() && !m_lItems[i].isMarshalItem())
			{
				m_lItems[i].EndLife();
				m_lItems.RemoveAt(i);
				nRemove--;
			}
		}
	}

	//-----------------------------------------------------------------------------
	public Passenger GetOwner()							{ return m_Owner; }
	public Vector3 GetPos()								{ return m_vPos; }
	public void SetPos(Vector3 vPos)					{ m_vPos = vPos; RenderOnBelt(); }
	public void setIsVisible(bool bVisible)				{ m_bVisible = bVisible; RenderOnBelt(); }
	public float GetLeftEdge()							{ return m_vPos.x - GetWidth() * 0.5f; }
	public int GetWidth()								{ return (int)m_Def.m_ahClosed[0].rect.width; }
	public int GetXRayWidth()							{ return Mathf.Max((int)m_Def.m_aLayers[0].m_hBox.rect.width, m_Def.m_InnerRight - m_Def.m_InnerLeft + 2 * XRAY_BORDER); }
	int GetXRayHeight()									{ return Mathf.Max((int)m_Def.m_aLayers[0].m_hBox.rect.height, m_Def.m_InnerBottom - m_Def.m_InnerTop + 2 * XRAY_BORDER); }
	public void SetActiveUpgrades(int bfUpgrades)		{ m_bfActiveUpgrades = bfUpgrades; }
	public int GetActiveUpgrades()						{ return m_bfActiveUpgrades; }
	public void SetTimeInScanner(int iMilliseconds)		{ m_TimeInScanner = iMilliseconds; }
	public int GetTimeInScanner()						{ return m_TimeInScanner; }
	public void SetSuspected(bool bSuspected)			{ m_bSuspected = bSuspected; }
	public bool isSuspected()							{ return m_bSuspected; }
	public int GetNumItems()							{ return m_lItems.Count; }
	public BaggageItem GetItem(int i)					{ return m_lItems[i]; }

	/// <summary>
	/// The flag, or GameMaster's choice, so a bag that GameMaster picked counts without the flag.
	/// A bag that lost the title is ended by the next bag's Init once its passenger is gone.
	/// </summary>
	public bool GetIsBagOfTheDay()						{ return m_bBagOfTheDay || GameMaster.s_Instance.GetBagOfTheDay() == this; }
	public void SetIsBagOfTheDay(bool bBagOfTheDay)		{ m_bBagOfTheDay = bBagOfTheDay; }

	/// <summary>
	/// True when an illegal item was marked, by a tap or by the smart x-ray.
	/// </summary>
	public bool isMarked()
	{
		for (int i = 0; i < m_lItems.Count; i++)
		{
			if (!m_lItems[i].isLegal() && m_lItems[i].isMarked())
				return true;
		}
		return false;
	}

	/// <summary>
	/// Rare items are illegal too; bIncludeRare counts them (the search and its pop-up), false
	/// leaves them out (the confiscated count, as rare finds are counted apart).
	/// </summary>
	public int GetNumIllegalItems(bool bIncludeRare)
	{
		int n = 0;
		for (int i = 0; i < m_lItems.Count; i++)
		{
			if (!m_lItems[i].isLegal() && (bIncludeRare || !m_lItems[i].isRare()))
				n++;
		}
		return n;
	}

	public bool anyIllegaItems(bool bIncludeRare)		{ return GetNumIllegalItems(bIncludeRare) > 0; }
	public int GetNumRareItems()						{ return GetNumIllegalItems(true) - GetNumIllegalItems(false); }

	public int GetRareItemId()
	{
		for (int i = 0; i < m_lItems.Count; i++)
		{
			if (m_lItems[i].isRare())
				return m_lItems[i].GetItemDefinition().m_Id;
		}
		return -1;
	}

	/// <summary>
	/// The item the poster asks for: a rare one, else an illegal one, else any.
	/// </summary>
	public BaggageItem GetIllegalItem()
	{
		BaggageItem Found = null;
		for (int i = 0; i < m_lItems.Count; i++)
		{
			if (m_lItems[i].isRare())
				return m_lItems[i];
			if (Found == null && !m_lItems[i].isLegal())
				Found = m_lItems[i];
		}
		return (Found == null && m_lItems.Count > 0) ? m_lItems[0] : Found;
	}

	//--THE LAB'S ITEM LISTS--------------------------------------------------------
	public static int GetIllegalItemId(int iLevel, int i)		{ InitItemGroups(); return GetId(s_aaLabIllegal[iLevel], i); }
	public static int GetLegalItemId(int iLevel, int i)			{ InitItemGroups(); return GetId(s_aaLabLegal[iLevel], i); }
	public static int GetAssessmentLevelIllegalItems()			{ InitItemGroups(); return s_aAssessmentIllegal.Length; }
	public static int GetAssessmentLevelIllegalItemId(int i)	{ InitItemGroups(); return GetId(s_aAssessmentIllegal, i); }
	public static int GetAssessmentLevelLegalItems()			{ InitItemGroups(); return s_aAssessmentLegal.Length; }
	public static int GetAssessmentLevelLegalItemId(int i)		{ InitItemGroups(); return GetId(s_aAssessmentLegal, i); }

	/// <summary>
	/// A day may unlock more items than a group holds; the last one then stands for the rest.
	/// </summary>
	static int GetId(int[] aIds, int i)
	{
		return aIds[Mathf.Clamp(i, 0, aIds.Length - 1)];
	}

	static void AddItems(List<int> lPool, int[][] aaGroups, int[] aMax, int nGroups)
	{
		for (int g = 0; g < aaGroups.Length && g < nGroups; g++)
		{
			int n = aaGroups[g].Length;
			if (aMax != null)
			{
				n = Mathf.Min(n, g < aMax.Length ? aMax[g] : 0);
			}
			for (int j = 0; j < n; j++)
			{
				lPool.Add(aaGroups[g][j]);
			}
		}
	}

	/// <summary>
	/// Takes a random id out of the pool; the last one stays, so a small pool repeats it.
	/// </summary>
	static int TakeRandom(List<int> lPool)
	{
		int i	= Random.Range(0, lPool.Count);
		int id	= lPool[i];
		if (lPool.Count > 1)
		{
			lPool.RemoveAt(i);
		}
		return id;
	}

	static void RemoveNamed(List<int> lPool, bool bIllegal, string pszName)
	{
		for (int i = lPool.Count - 1; i >= 0; i--)
		{
			if ((bIllegal ? BaggageItem.GetIllegalItemDef(lPool[i]) : BaggageItem.GetOkItemDef(lPool[i])).m_pszName == pszName)
				lPool.RemoveAt(i);
		}
	}

	static sBaggageItemDefinition FindItemDef(bool bIllegal, string pszBoxName)
	{
		int n = bIllegal ? BaggageItem.GetNumIllegalItems() : BaggageItem.GetNumOkItems();
		for (int i = 0; i < n; i++)
		{
			sBaggageItemDefinition ItemDef = bIllegal ? BaggageItem.GetIllegalItemDef(i) : BaggageItem.GetOkItemDef(i);
			if (ItemDef.m_apszBoxNames[0] == pszBoxName)
				return ItemDef;
		}
		return null;
	}

	/// <summary>
	/// Groups the ids of the items whose first box name starts with pszPrefix by difficulty; the
	/// hardest groups fold into the last one. A null prefix gives empty groups.
	/// </summary>
	static int[][] BuildGroups(bool bIllegal, string pszPrefix, int nGroups)
	{
		List<int>[] alGroups = new List<int>[nGroups];
		for (int g = 0; g < nGroups; g++)
		{
			alGroups[g] = new List<int>();
		}
		int n = bIllegal ? BaggageItem.GetNumIllegalItems() : BaggageItem.GetNumOkItems();
		for (int i = 0; i < n && pszPrefix != null; i++)
		{
			sBaggageItemDefinition ItemDef = bIllegal ? BaggageItem.GetIllegalItemDef(i) : BaggageItem.GetOkItemDef(i);
			if (ItemDef.m_apszBoxNames[0].StartsWith(pszPrefix))
				alGroups[Mathf.Min((int)ItemDef.m_Difficulty, nGroups - 1)].Add(i);
		}
		int[][] aaGroups = new int[nGroups][];
		for (int g = 0; g < nGroups; g++)
		{
			aaGroups[g] = alGroups[g].ToArray();
		}
		return aaGroups;
	}

	/// <summary>
	/// Career bags hold the "item_" lists plus the airport's own, lab bags the "sim_item_" lists.
	/// The lab's swapped items (prohibited art among the allowed and the reverse) are in no list;
	/// only a new-intel day brings them in. The assessment takes every lab item.
	/// </summary>
	static void InitItemGroups()
	{
		if (s_aaLabLegal != null)
			return;
		s_aaCareerLegal		= BuildGroups(false, "item_ok", 4);
		s_aaCareerIllegal	= BuildGroups(true, "item_illegal", 4);
		s_aaaAirportLegal	= new int[s_aAirportPrefix.Length][][];
		s_aaaAirportIllegal	= new int[s_aAirportPrefix.Length][][];
		for (int a = 0; a < s_aAirportPrefix.Length; a++)
		{
			string pszPrefix		= s_aAirportPrefix[a];
			s_aaaAirportLegal[a]	= BuildGroups(false, pszPrefix == null ? null : pszPrefix + "ok", 4);
			s_aaaAirportIllegal[a]	= BuildGroups(true, pszPrefix == null ? null : pszPrefix + "illegal", 4);
		}
		s_aaLabLegal		= BuildGroups(false, "sim_item_allowed", 3);
		s_aaLabIllegal		= BuildGroups(true, "sim_item_prohibited", 3);

		List<int> lAll		= new List<int>();
		AddItems(lAll, s_aaLabLegal, null, 3);
		s_aAssessmentLegal	= lAll.ToArray();
		lAll.Clear();
		AddItems(lAll, s_aaLabIllegal, null, 3);
		s_aAssessmentIllegal = lAll.ToArray();
	}

	//--BAG DEFINITIONS--------------------------------------------------------------
	static sBagDef GetBagDef(eBaggageType eType)
	{
		if (s_aBagDefs == null)
		{
			InitItemGroups();
			s_aBagDefs = new sBagDef[]
			{
				NewBagDef("briefcase",		ePassengerType.PT_BASIC,	170, 100, 0, eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("carryon",		ePassengerType.PT_BASIC,	200, 120, 0, eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_METAL),
				NewBagDef("purse",			ePassengerType.PT_BASIC,	120,  80, 0, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("duffle",			ePassengerType.PT_BASIC,	210, 100, 0, eBaggageMaterial.BM_ORGANIC, eBaggageMaterial.BM_METAL),
				NewBagDef("ukulele",		ePassengerType.PT_SPECIAL,	200,  60, 1, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("fish",			ePassengerType.PT_SPECIAL,	190,  70, 1, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("laptop",			ePassengerType.PT_SPECIAL,	150, 100, 0, eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_METAL),
				NewBagDef("hat",			ePassengerType.PT_SPECIAL,	110,  70, 0, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("flamingo",		ePassengerType.PT_SPECIAL,	120, 140, 1, eBaggageMaterial.BM_PLASTIC),
				NewBagDef("violin",			ePassengerType.PT_SPECIAL,	200,  70, 1, eBaggageMaterial.BM_ORGANIC, eBaggageMaterial.BM_METAL),
				NewBagDef("ghettoblaster",	ePassengerType.PT_SPECIAL,	170,  90, 0, eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_METAL),
				NewBagDef("skiis",			ePassengerType.PT_SPECIAL,	240,  40, 1, eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_METAL),
				NewBagDef("skiibag",		ePassengerType.PT_SPECIAL,	240,  70, 1, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("umbrella",		ePassengerType.PT_SPECIAL,	220,  40, 1, eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("bobbyhat",		ePassengerType.PT_SPECIAL,	100,  90, 0, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("easypresent",	ePassengerType.PT_SPECIAL,	120, 100, 0, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("hardpresent",	ePassengerType.PT_SPECIAL,	140, 110, 0, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("alienpurse",		ePassengerType.PT_SPECIAL,	130,  90, 0, eBaggageMaterial.BM_SPECIAL),
				NewBagDef("robothead",		ePassengerType.PT_SPECIAL,	130, 130, 0, eBaggageMaterial.BM_METAL),
				NewBagDef("sim_briefcase",	ePassengerType.PT_BASIC,	170, 100, 0, eBaggageMaterial.BM_METAL, eBaggageMaterial.BM_ORGANIC),
				NewBagDef("sim_carryon",	ePassengerType.PT_BASIC,	200, 120, 0, eBaggageMaterial.BM_PLASTIC, eBaggageMaterial.BM_METAL),
				NewBagDef("sim_tray",		ePassengerType.PT_BASIC,	220, 140, 0, eBaggageMaterial.BM_PLASTIC),
				NewBagDef("sim_duffle",		ePassengerType.PT_BASIC,	210, 100, 0, eBaggageMaterial.BM_ORGANIC, eBaggageMaterial.BM_METAL),
			};
		}
		return s_aBagDefs[(int)eType];
	}

	/// <summary>
	/// One bag type: art under Sprites/baggage (lab bags under Sprites/lab) named name_closed,
	/// name_open and name_xrayN, one x-ray layer per material; the inner rectangle is ±w by ±h in
	/// bag space. Career bags share the career and airport lists, lab bags the lab lists; the
	/// counts are left null, as the lists' lengths give them, and rare items come from the log book.
	/// </summary>
	static sBagDef NewBagDef(string pszName, ePassengerType eType, int w, int h, int iLimitRotation, params eBaggageMaterial[] aMaterials)
	{
		bool bSim				= pszName.StartsWith("sim_");
		string pszPrefix		= (bSim ? "Sprites/lab/" : "Sprites/baggage/") + pszName + "_";
		sBagDefLayer[] aLayers	= new sBagDefLayer[aMaterials.Length];
		for (int i = 0; i < aMaterials.Length; i++)
		{
			aLayers[i]			= new sBagDefLayer(aMaterials[i], "xray" + (i + 1));
			aLayers[i].m_hBox	= Resources.Load(pszPrefix + aLayers[i].m_BoxName, typeof(Sprite)) as Sprite;
		}
		sBagDef Def = new sBagDef(aMaterials.Length, pszPrefix, "open", "closed", eType, aLayers,
								  null, bSim ? s_aaLabLegal : s_aaCareerLegal, null, bSim ? s_aaLabIllegal : s_aaCareerIllegal, null, null,
								  null, bSim ? null : s_aaaAirportLegal, null, bSim ? null : s_aaaAirportIllegal,
								  -w, -h, w, h, iLimitRotation);
		Def.m_ahOpen	= new Sprite[] { Resources.Load(pszPrefix + Def.m_OpenFrameName, typeof(Sprite)) as Sprite };
		Def.m_ahClosed	= new Sprite[] { Resources.Load(pszPrefix + Def.m_ClosedFrameName, typeof(Sprite)) as Sprite };
		return Def;
	}
}
