using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The passenger line. It spawns the day's passengers at PGS_OUTSIDE and steps them through
/// Passenger.s_aPassengerGridSlot all together, one slot a step, while its state timer runs from 0
/// to 1. The barriers are the grid orientation, which picks each slot's next slot: a tap on the
/// line swaps orientations 0 and 1, and the holding pen is orientation 2, which keeps the left and
/// centre slots of rows 1 and 2 where they are until the next aircraft.
/// A passenger who leaves the scanner slot is the current passenger (PopPassenger), then a
/// passenger out (CurrentPassengerOut), until GameMaster removes it.
/// </summary>
public class PassengerQueue : MonoBehaviour {
	private const int			NUM_SLOTS			= (int)ePassengerGridSlots.PGS_NUM;
	private const int			PEN_ORIENTATION		= 2;

	private Passenger[]			m_aSlots			= new Passenger[NUM_SLOTS];
	private List<Passenger>		m_lPassengers		= new List<Passenger>();
	private List<Passenger>		m_lPassengersOut	= new List<Passenger>();
	private Passenger			m_CurrentPassenger;
	private Passenger			m_ConveyWaitPassenger;
	private Baggage				m_BagTemplate;
	private GameObject			m_Barriers;
	private Sprite[]			m_ahBarriers		= new Sprite[3];
	private int					m_iOrientation;
	private float				m_fStateTimer		= 1;
	private float				m_fStepTime			= 1;
	private bool				m_bMoving;
	private bool				m_bRunning;
	private bool				m_bAllowSpecials;
	private bool				m_bHoldingPen;
	private int					m_nSpawnedPassengers;
	private int					m_nAirCrafts;

	void Awake()
	{
		// The bag prefab hangs under an inactive object, so it is never shown while its clones are.
		GameObject prefabs			= new GameObject("QueuePrefabs");
		prefabs.SetActive(false);
		GameObject bag				= new GameObject("BagTemplate");
		bag.transform.SetParent(prefabs.transform, false);
		m_BagTemplate				= bag.AddComponent<Baggage>();

		m_Barriers					= new GameObject("Barriers");
		m_Barriers.AddComponent<SpriteRenderer>().flipY = true;
		m_Barriers.transform.SetParent(Passenger.s_Background.transform, false);
		for (int i = 0; i < 3; i++)
			m_ahBarriers[i]			= Resources.Load("Sprites/barriers_" + i, typeof(Sprite)) as Sprite;
	}

	/// <summary>
	/// Clears the line for a new day and starts spawning. fPassengerTimeModifier scales the time a
	/// step takes (the day's or challenge's m_PassengerTimeModifier).
	/// </summary>
	public void StartDay(bool bAllowSpecials, float fPassengerTimeModifier)
	{
		ReSet();
		m_bAllowSpecials			= bAllowSpecials;
		// A step is one 64 pixel row at walking speed.
		m_fStepTime					= 64.0f / Passenger.PASSENGER_SPEED * fPassengerTimeModifier;
		m_bRunning					= true;
	}

	/// <summary>
	/// Removes every passenger and stops the line. Bags left without an owner are ended by the next
	/// Baggage.Init.
	/// </summary>
	public void ReSet()
	{
		foreach (Passenger p in m_lPassengers)
		{
			if (p != null)
				Destroy(p.gameObject);
		}
		m_lPassengers.Clear();
		m_lPassengersOut.Clear();
		m_aSlots					= new Passenger[NUM_SLOTS];
		m_CurrentPassenger			= null;
		m_ConveyWaitPassenger		= null;
		m_fStateTimer				= 1;
		m_bMoving					= false;
		m_bRunning					= false;
		m_bHoldingPen				= false;
		m_nSpawnedPassengers		= 0;
		m_nAirCrafts				= 0;
		SetOrientation(0);
	}

	/// <summary>
	/// Advances the step timer, ticks every passenger, and once the line stands still spawns into
	/// the outside slot and starts the next step. Passengers see the timer reach exactly 1 in the
	/// tick that ends a step.
	/// </summary>
	public void Tick(float fTimeStep)
	{
		if (m_bMoving)
			m_fStateTimer			= Mathf.Min(1.0f, m_fStateTimer + fTimeStep / m_fStepTime);

		// A copy, since a passenger's tick may remove it.
		foreach (Passenger p in m_lPassengers.ToArray())
		{
			if (p != null)
				p.Tick(fTimeStep);
		}

		if (m_fStateTimer == 1)
			m_bMoving				= false;

		if (m_bRunning && !m_bMoving)
		{
			if (m_aSlots[(int)ePassengerGridSlots.PGS_OUTSIDE] == null)
				SpawnPassenger();
			StartStep();
		}
	}

	public void OnTouch(float fTimeStep, List<TouchEvent> lEvents)
	{
		int cx						= GameMaster.s_Instance.GetViewWidth() >> 1;
		int cy						= GameMaster.s_Instance.GetViewHeight() >> 1;

		// The barrier rows: slots R1 to R3, with room for the passengers' sprites.
		foreach (TouchEvent e in lEvents)
		{
			if (e.m_event == eTouchEvent.TE_BEGIN && e.m_pos.x >= cx - 312 && e.m_pos.x <= cx - 72 && e.m_pos.y >= cy - 460 && e.m_pos.y <= cy - 250)
			{
				// Barriers move only while the passengers stand still, and not while the pen holds them.
				if (m_bRunning && !m_bMoving && !m_bHoldingPen)
				{
					SetOrientation(1 - m_iOrientation);
					GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_BARRIERS);
				}
				return;
			}
		}
	}

	/// <summary>
	/// Closes the holding pen around the left and centre slots of rows 1 and 2; the rest of the
	/// line takes the short way to the scanner. It opens again with the next aircraft.
	/// </summary>
	public void StartHoldingPen()
	{
		if (!m_bRunning || m_bMoving || m_bHoldingPen)
			return;
		m_bHoldingPen				= true;
		SetOrientation(PEN_ORIENTATION);
		GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_BARRIERS);
	}

	public void LightenLuggage()
	{
		foreach (Passenger p in m_lPassengers)
			p.LightenLuggage();
	}

	/// <summary>
	/// Called by GameMaster.InitNewAirCraft. Hold passengers still in the line when a later aircraft
	/// comes were held for it and earn their bonus. The holding pen opens.
	/// </summary>
	public void NewAirCraft()
	{
		if (m_nAirCrafts++ > 0)
		{
			foreach (Passenger p in m_aSlots)
			{
				if (p != null && p.GetSpecialPassengerBehaviour() == eSpecialPassengerBehaviour.SPB_HOLD)
				{
					p.StartReward(0, "+1000");
					GameMaster.s_Instance.AddScore(1000, false);
					GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_HOLD_PASSENGER_HELD);
				}
			}
		}

		if (m_bHoldingPen)
		{
			m_bHoldingPen			= false;
			SetOrientation(0);
		}
	}

	/// <summary>
	/// Called by GameMaster.RemovePassenger once a passenger has boarded or been thrown out.
	/// </summary>
	public void RemovePassenger(Passenger p)
	{
		m_lPassengers.Remove(p);
		m_lPassengersOut.Remove(p);
		if (m_CurrentPassenger == p)
			m_CurrentPassenger		= null;
		p.EndLife();
	}

	public void PopPassenger(Passenger p)
	{
		int iSlot					= System.Array.IndexOf(m_aSlots, p);
		if (iSlot >= 0)
			m_aSlots[iSlot]			= null;
		m_CurrentPassenger			= p;
	}

	public void CurrentPassengerOut()
	{
		if (m_CurrentPassenger != null)
			m_lPassengersOut.Add(m_CurrentPassenger);
		m_CurrentPassenger			= null;
	}

	public void SetConveyWaitPassenger(Passenger p)	{ m_ConveyWaitPassenger = p; }
	public Passenger GetCurrentPassenger()			{ return m_CurrentPassenger; }
	public Passenger GetPassengerOut()				{ return m_lPassengersOut.Count > 0 ? m_lPassengersOut[0] : null; }
	public int GetGridOrientation()					{ return m_iOrientation; }
	public float GetStateTimer()					{ return m_fStateTimer; }
	public bool isIdle()							{ return !m_bMoving; }
	public bool isHoldingPenActive()				{ return m_bHoldingPen; }
	public int GetNumSpawnedPassengers()			{ return m_nSpawnedPassengers; }

	public int GetNumPassengers()
	{
		int n = 0;
		foreach (Passenger p in m_aSlots)
		{
			if (p != null)
				n++;
		}
		return n;
	}

	private void SpawnPassenger()
	{
		GameObject obj				= new GameObject("Passenger");
		SpriteRenderer sr			= obj.AddComponent<SpriteRenderer>();
		sr.flipY					= true;
		sr.sortingOrder				= Passenger.s_aPassengerGridSlot[(int)ePassengerGridSlots.PGS_OUTSIDE].iOrder;
		Passenger p					= obj.AddComponent<Passenger>();
		p.m_BagTemplate				= m_BagTemplate;
		// Init reads the spawn count before this passenger is counted.
		p.Init(this, m_bAllowSpecials);
		p.OnSpawn();
		m_aSlots[(int)ePassengerGridSlots.PGS_OUTSIDE]					= p;
		m_lPassengers.Add(p);
		m_nSpawnedPassengers++;
	}

	/// <summary>
	/// Starts a step for every passenger that can move; does nothing when none can.
	/// </summary>
	private void StartStep()
	{
		bool[] abMove				= new bool[NUM_SLOTS];
		bool bAny					= false;
		for (int i = 0; i < NUM_SLOTS; i++)
		{
			abMove[i]				= m_aSlots[i] != null && CanMove(i);
			bAny					|= abMove[i];
		}
		if (!bAny)
			return;

		Passenger[] aNext			= new Passenger[NUM_SLOTS];
		for (int i = 0; i < NUM_SLOTS; i++)
		{
			if (m_aSlots[i] == null)
				continue;
			if (abMove[i])
			{
				aNext[NextSlot(i)]	= m_aSlots[i];
				m_aSlots[i].MoveToNextGridSlot();
			}
			else
			{
				aNext[i]			= m_aSlots[i];
			}
		}
		m_aSlots					= aNext;
		m_fStateTimer				= 0;
		m_bMoving					= true;
	}

	private int NextSlot(int iSlot)
	{
		return (int)Passenger.s_aPassengerGridSlot[iSlot].nextSlot[m_iOrientation].slotId;
	}

	/// <summary>
	/// A passenger moves when its next slot is free or that slot's passenger moves on too. In every
	/// orientation each slot has at most one passenger leading into it and the chains end at a slot
	/// that leads to itself (the scanner slot, or a pen slot), so this ends.
	/// </summary>
	private bool CanMove(int iSlot)
	{
		int iNext					= NextSlot(iSlot);
		return iNext != iSlot && (m_aSlots[iNext] == null || CanMove(iNext));
	}

	private void SetOrientation(int iOrientation)
	{
		m_iOrientation				= iOrientation;

		SpriteRenderer sr			= m_Barriers.GetComponent<SpriteRenderer>();
		sr.sprite					= m_ahBarriers[iOrientation];
		// Drawn under the passengers of rows 1 to 3, centred on the grid.
		sr.sortingOrder				= Passenger.s_aPassengerGridSlot[(int)ePassengerGridSlots.PGS_R1_LEFT].iOrder - 5;
		m_Barriers.transform.localPosition = new Vector3((GameMaster.s_Instance.GetViewWidth() >> 1) - 192, (GameMaster.s_Instance.GetViewHeight() >> 1) - 352);
	}
}
