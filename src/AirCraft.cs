/*
 * Drives one aircraft at a time through a loop of arriving, boarding, departing and waiting. It
 * draws the aircraft body, a grid of passenger seat icons and a departure bonus panel. The static
 * Initialize must run first: it loads the body and icon sprites, creates the 24 shared icon
 * objects and finds the panel objects, which every instance then reuses. Init sets the type limits
 * and calls InitState(ACS_MOVE_IN), which picks a type and sets its layout and start position.
 * Tick runs once per frame, moves through the states with eased dock-angle motion and calls
 * Render; AddPassenger fills seats and switches to ACS_MOVE_OUT when the craft is full, while
 * RenderOnTime draws the panel separately.
 */
using UnityEngine;


/*
 * Class to handle a wave of passengers
 */
public class AirCraft : MonoBehaviour
{
	public const float AIRCRAFT_SPEED = 75.0f;

	// Current state of the AirCraft
	private eAirCraftState m_eState;
	/// <summary>
	/// Always 24 entries, the largest grid (8 by 3 or 3 by 8). Only the first m_MaxPassengers
	/// entries are filled, in boarding order, and Render reads them as rows of m_nSeatsPerLine.
	/// </summary>
	private eAirCraftSeat[] m_aSeats = new eAirCraftSeat[24]; // biggest airCraft type
	private int m_nPassengers;

	// Passengers Capacity
	private int m_MaxPassengers;

	// State
	private bool m_bRenderOnTime;

	// active or reserve aircraft
	private bool m_bLastCraft;

	// Helpers
	private Vector3 m_vecHudPos = new Vector3();
	/// <summary>
	/// m_vecHudPos is the offset of the first seat icon from the body's pivot. m_vecCurPos is where
	/// the body and icon grid are drawn, and its x is recomputed each frame from m_vecTargetPos.x
	/// and m_DockAngle while the craft moves in or out.
	/// </summary>
	private Vector3 m_vecCurPos = new Vector3();
	private Vector3 m_vecTargetPos = new Vector3();
	private Vector3 m_vecSpeed = new Vector3();

	// On-Time Bonus
	private int m_OnTimeBonus;

	private int m_nSeatsPerLine;
	private int m_nLines;

	private static GameObject[] s_aPassengerIcons;
	private static GameObject s_Background;
	/// <summary>
	/// Seconds spent in ACS_WAIT_NEXT; it is reset to 0 when a departure ends.
	/// </summary>
	private float m_WaitTimer;

	// Passenger Icons
	private static Sprite[] s_ahIcons;
	private static Sprite[] s_ahSimIcons;

	// Positioning
	private float m_OnTimeTargetY;
	/// <summary>
	/// Together these set the panel's travel, from m_OnTimeTargetY to m_OnTimeTargetY +
	/// m_OnTimeAmp, and Init makes that far end equal to the view height.
	/// </summary>
	private float m_OnTimeAmp;
	private float m_OnTimePosY;

	// Simulation Mode
	private float m_fOnTimeLeft;
	/// <summary>
	/// Simulator-mode values shown on the panel. During ACS_WAIT_NEXT, Tick counts them from their
	/// start values toward 0 and toward m_OnTimeBonus.
	/// </summary>
	private float m_fOnTimeLeftDisplay;
	private int m_OnTimeBonusDisplay;

	// Airplane Type
	private int m_Type;
	/// <summary>
	/// Inclusive bounds for the random type. m_Type holds the chosen value as an int and also
	/// indexes the body sprite row.
	/// </summary>
	private eAirCraftType m_MaxType;
	private eAirCraftType m_MinType;

	/// <summary>
	/// m_DockAmp is the horizontal distance between the off-screen side and the dock target.
	/// m_DockAngle runs from 1.5π down to 0 while arriving and back up past 1.5π while leaving.
	/// </summary>
	private float m_DockAmp;
	private float m_DockAngle;

	// Aircraft Body
	private static GameObject s_AirCraftBody;

	// AircraftBody Icons
	private static Sprite[][] s_aahAirCraftBodies;

	// OnTimeBonus
	private static GameObject s_OnTime;
	private static GameObject s_OnTimeTop;
	private static GameObject s_OnTimeMiddle;
	private static GameObject s_OnTimeBottom;
	private static GameObject s_OnTimeBonus;
	private static GameObject s_SimOnTimeBonus;

	// OnTimeBonus Icons
	private static Sprite s_hOnTime;
	private static Sprite s_hOnTimeTop;
	private static Sprite s_hOnTimeMiddle;
	private static Sprite s_hOnTimeBottom;
	private static Sprite s_hSimOnTime;

	public void Init( eAirCraftType SmallestAirCraftType, eAirCraftType BiggestAirCraftType )
	{
		m_nSeatsPerLine = 0;

		// The shift halves the integer height. With a view height of 1080, the target is 160 and
		// the amp 920, so the panel's far end is 160 + 920 = 1080.
		m_OnTimeTargetY = (GameMaster.s_Instance.GetViewHeight() >> 1) - 380;
		m_OnTimeAmp = (GameMaster.s_Instance.GetViewHeight() >> 1) + 380;

		// Set type to SmallestAirCraftType
		m_Type = 0;
		m_MaxType = BiggestAirCraftType;
		m_MinType = SmallestAirCraftType;

		// Cleared before InitState so that the first call sets up a real aircraft instead of going
		// to ACS_DONE.
		m_bLastCraft = false;

		// Add an aircraft
		InitState( eAirCraftState.ACS_MOVE_IN );

		m_bRenderOnTime = false;
	}

	/// <summary>
	/// Only ACS_MOVE_IN does work: it picks and lays out a new craft, or, for a craft flagged as
	/// last, recurses once to store ACS_DONE. Every other state, including ACS_WAIT_NEXT, is only
	/// stored.
	/// </summary>
	public void InitState( eAirCraftState eState )
	{
		int nHalfScreenWidth = GameMaster.s_Instance.GetViewWidth() >> 1;
		int nHalfScreenHeight = GameMaster.s_Instance.GetViewHeight() >> 1;

		m_eState = eState;

		switch (eState)
		{
		case eAirCraftState.ACS_MOVE_IN : {

			// Show OnTime Bonus on HUD
			if( !m_bLastCraft )
			{
				// The HUD is told before the type is picked. Random.Range with ints excludes its
				// upper bound, hence m_MaxType + 1, so bounds 0 and 2 give 0, 1 or 2. In the
				// normal game the first-flight rule and then the challenge list may override the
				// pick, and the challenge list wins when both apply; that list is indexed by the
				// number of flights so far.
				GameMaster.s_Instance.GetHud().StartMoveIn();

				// Randomly choose an aircraft type
				m_Type = Random.Range( (int)m_MinType , (int)( m_MaxType + 1 ) );

				// Check some restrictions
				if(!GameMaster.s_Instance.GetSimulatorMode())
				{
					// First day, first flight must be small airplane
					if (GameMaster.s_Instance.GetCurrentLevel() == 0 &&  GameMaster.s_Instance.GetCurrentDay() == 1 && GameMaster.s_Instance.GetNumFlights() == 0)
						m_Type = (int)eAirCraftType.ACT_12_SEATER;

					// Challenge Mode
					if( GameMaster.s_Instance.GetIsChallenge() && GameMaster.s_Instance.GetChallengeMission().m_aAircrafts[ GameMaster.s_Instance.GetNumFlights() ] != eAirCraftType.ACT_RANDOM )
						m_Type = (int)GameMaster.s_Instance.GetChallengeMission().m_aAircrafts[ GameMaster.s_Instance.GetNumFlights() ];
				}

				// Hide all seats
				for (int i = 0; i < 24; i++)
					s_aPassengerIcons[i].GetComponent<SpriteRenderer>().enabled = false;

				// Each case sets the grid offset, the start and dock positions, m_DockAmp and the
				// seat grid, so a type outside these cases keeps the previous craft's layout.
				// Integer division happens before the value becomes a float, so -159 / 2 gives
				// -79.
				switch (m_Type)
				{
					case (int)eAirCraftType.ACT_12_SEATER: // SMALL
					{
						// IMPORTANT: PROPERLY SET m_vecHudPos.x+width & height due to our pivot in the center

						// This is the HUD Setup
						m_vecHudPos.x = -120 / 2;
						m_vecHudPos.y = 32;

						// This is Off-Screen
						m_vecCurPos.x = nHalfScreenWidth + 232 + 340;
						m_vecCurPos.y = nHalfScreenHeight - 353;

						// This is the Target Position
						m_vecTargetPos.x = nHalfScreenWidth + 240;
						m_vecTargetPos.y = nHalfScreenHeight - 353;

						// At the starting angle of 1.5π, Tick's formula places the body m_DockAmp
						// to the right of the target, here at target + 340.
						m_DockAmp = 340.0f;

						m_MaxPassengers = 12;

						m_nSeatsPerLine = 4;
						m_nLines = 3;
						break;
					} 
					case (int)eAirCraftType.ACT_18_SEATER: // NORMAL
					{
						// IMPORTANT: PROPERLY SET m_vecHudPos.x+width & height due to our pivot in the center

						// This is the HUD Setup
						m_vecHudPos.x = -159 / 2;
						m_vecHudPos.y = 32;

						// This is Off-Screen
						m_vecCurPos.x = nHalfScreenWidth + 212 + 380;
						m_vecCurPos.y = nHalfScreenHeight - 361;

						// This is the Target Position
						m_vecTargetPos.x = nHalfScreenWidth + 220;
						m_vecTargetPos.y = nHalfScreenHeight - 361;

						m_DockAmp = 380.0f;

						m_MaxPassengers = 18;

						m_nSeatsPerLine = 6;
						m_nLines = 3;
						break;
					}
					case (int)eAirCraftType.ACT_24_SEATER: // BIG
					{
						// IMPORTANT: PROPERLY SET m_vecHudPos.x+width & height due to our pivot in the center

						// This is the HUD Setup
						m_vecHudPos.x = -110;
						m_vecHudPos.y = 32;

						// This is Off-Screen
						m_vecCurPos.x = nHalfScreenWidth + 196 + 410;
						m_vecCurPos.y = nHalfScreenHeight - 392;

						// This is the Target Position
						m_vecTargetPos.x = nHalfScreenWidth + 204;
						m_vecTargetPos.y = nHalfScreenHeight - 392;

						m_DockAmp = 410.0f;

						m_MaxPassengers = 24;

						m_nSeatsPerLine = 8;
						m_nLines = 3;
						break;
					}
					case (int)eAirCraftType.ACT_12_SIM: // A380
					{
						// IMPORTANT: PROPERLY SET m_vecHudPos.x+width & height due to our pivot in the center

						// This is the HUD Setup
						m_vecHudPos.x = -18 / 2;
						m_vecHudPos.y = -126 / 2;

						// This is Off-Screen
						m_vecCurPos.x = nHalfScreenWidth + 196 + 410;
						m_vecTargetPos.x = nHalfScreenWidth + 204;

						m_vecCurPos.y = nHalfScreenHeight - 292 - 26;
						m_vecTargetPos.y = nHalfScreenHeight - 292 - 26;

						m_DockAmp = 410.0f;

						m_nSeatsPerLine = 2;
						m_nLines = 6;

						// Simulator types derive their capacity from the grid: 6 lines of 2 give
						// 12.
						m_MaxPassengers = m_nLines * m_nSeatsPerLine;
						break;
					}
					case (int)eAirCraftType.ACT_24_SIM: // AIRBUS 225
					{
						// IMPORTANT: PROPERLY SET m_vecHudPos.x+width & height due to our pivot in the center

						// This is the HUD Setup
						m_vecHudPos.x = -36 / 2;
						m_vecHudPos.y = -162 / 2;

						// This is Off-Screen
						m_vecCurPos.x = nHalfScreenWidth + 196 + 410;
						m_vecTargetPos.x = nHalfScreenWidth + 204;

						m_vecCurPos.y = nHalfScreenHeight - 292 - 26;
						m_vecTargetPos.y = nHalfScreenHeight - 292 - 26;

						m_DockAmp = 410.0f;

						m_nSeatsPerLine = 3;
						m_nLines = 8;

						m_MaxPassengers = m_nLines * m_nSeatsPerLine;
						break;
					}
				}

				// Start of the arrival ease; Tick lowers this angle to 0 while the craft moves in.
				m_DockAngle = 1.5f * Mathf.PI;

				m_vecSpeed.y = 0.0f;
				m_vecSpeed.x = -AIRCRAFT_SPEED;

				// Change to passengers
				m_nPassengers = 0;

				// This data is reset when passengers are gathered
				for (int i = 0; i < m_aSeats.Length; i++)
					m_aSeats[i] = eAirCraftSeat.AS_EMPTY;

				GameMaster.s_Instance.InitNewAirCraft();
			}
			// Last aircraft in reserve -> out of planes
			else
				InitState( eAirCraftState.ACS_DONE );

			break;
		}

		case eAirCraftState.ACS_MOVE_OUT:

			break;

		case eAirCraftState.ACS_FILL:


			break;
		}
	}

	public eAirCraftState GetState () { return m_eState; }


	/// <summary>
	/// True only while boarding; Tick switches to ACS_FILL once the arrival ends.
	/// </summary>
	public bool isReady () { return m_eState == eAirCraftState.ACS_FILL; }


	public bool isFull() { return ( m_nPassengers == m_MaxPassengers ); }


	/// <summary>
	/// True when one seat or none remains: with 12 seats, 11 boarded gives 11 + 1 &gt;= 12.
	/// </summary>
	public bool isAlmostFull() { return ( m_nPassengers+1 >= m_MaxPassengers ); }


	public int GetMaxPassengers() { return m_MaxPassengers; }


	/// <summary>
	/// An alternate arrival ease that moves the body but changes no state. It is faster than Tick's
	/// (14 per second instead of 8) and uses t squared rather than t to the fourth. At angle 1.5π,
	/// sin is -1 and t is 1, giving target + m_DockAmp. At π/2, t is 1/3, so x is target -
	/// m_DockAmp / 9, a small overshoot left of the dock. At 0, x is the target and true is
	/// returned.
	/// </summary>
	public bool UpdatePosition(float fTimeStep)
	{
		bool bMoveDone = false; // signals UpdateCam that the aircraft has reached its position

		m_DockAngle -= fTimeStep * 14;

		if (m_DockAngle < 0.0f)
		{
			bMoveDone = true;
			m_DockAngle = 0.0f;
		}

		float t = m_DockAngle / (Mathf.PI*3/2.0f);

		m_vecCurPos.x = m_vecTargetPos.x - m_DockAmp * Mathf.Sin(m_DockAngle) * (t * t);

		return bMoveDone;
	}

	/// <summary>
	/// Callers must not add to a full craft: the write index is m_nPassengers, and m_aSeats has 24
	/// slots. Returns true only for the passenger that fills the last seat, which sets ACS_MOVE_OUT
	/// directly. m_DockAngle is then still 0 from the arrival, which is where Tick's departure ease
	/// starts raising it.
	/// </summary>
	public bool AddPassenger( eAirCraftSeat eType )
	{
		// We don't have to do anything here besides collecting the seat type in hand
		// The render() function will take care of showing the passengers one-by-one
		// based on a specific timing

		// Fill the array until the aircraft is filled
		m_aSeats[m_nPassengers] = eType;
		m_nPassengers++;

		// Last passenger collected
		if (m_nPassengers == m_MaxPassengers)
		{
			m_eState = eAirCraftState.ACS_MOVE_OUT;

			// Show OnTime Bonus on HUD
			GameMaster.s_Instance.GetHud().StartMoveOut();

			// Anaytics
			Analytics.getInstance().aircraftProcessed();

			return true;
		}

		return false;
	}

	public int GetNumRemainingSeatsInAirCraft()
	{
		return (m_MaxPassengers- m_nPassengers);
	}

	public void SetRenderOnTime(bool bRender) { m_bRenderOnTime = bRender; }

	public void SetLastCraft(bool bLast) { m_bLastCraft = bLast; }

	/// <summary>
	/// In simulator mode this also primes the count: time left starts at the level time and the
	/// shown bonus at 0, and ACS_WAIT_NEXT later moves them toward 0 and toward m_OnTimeBonus.
	/// </summary>
	public void SetOnTimeBonus( int bonus ) 
	{ 
		m_OnTimeBonus = bonus;

		// Initialize Timer
		if( GameMaster.s_Instance.GetSimulatorMode() )
		{
			m_fOnTimeLeft = GameMaster.s_Instance.GetLevelTime();
			m_OnTimeBonusDisplay = 0;
			m_fOnTimeLeftDisplay = m_fOnTimeLeft;
		}
	}

	public int GetOnTimeBonus() { return m_OnTimeBonus; }

	/*
		 * Executed once per frame
		 */
	public void Tick(float fTimeStep)
	{
		// Now based on the current state, call the appropriate logic
		switch (m_eState)
		{
			// During arrival the angle falls at 8 radians per second, so 1.5π takes about 0.59 s.
			// When the angle drops below 0, InitState(ACS_FILL) runs before the clamp, and the
			// clamped 0 then puts x exactly at the target. Using t to the fourth keeps the body
			// near the off-screen side early; it then swings slightly past the dock and back.
			case eAirCraftState.ACS_MOVE_IN:
		{
			float t;

			if( !m_bLastCraft )
			{
				m_DockAngle -= fTimeStep * 8;

				if (m_DockAngle < 0.0f)
				{
					InitState( eAirCraftState.ACS_FILL );
					m_DockAngle = 0.0f;
				}

				t = m_DockAngle / ( 1.5f * Mathf.PI );

				m_vecCurPos.x = m_vecTargetPos.x - m_DockAmp * Mathf.Sin(m_DockAngle) * (t * t * t * t);
			}

			// The panel uses the complementary angle. At the start of the arrival a is 0, so the
			// panel sits at m_OnTimeTargetY; at the dock a is 1.5π and sin is -1, so it reaches
			// m_OnTimeTargetY + m_OnTimeAmp. For a craft flagged as last, only this panel motion
			// runs and m_DockAngle stays unchanged.
			float a = (1.5f * Mathf.PI) - m_DockAngle;
			t = a / (1.5f * Mathf.PI);
			m_OnTimePosY = m_OnTimeTargetY - m_OnTimeAmp * Mathf.Sin( a ) * (t * t * t * t);

			break;
		}

			// Departure replays the same curve with the angle rising from 0, so the body leaves
			// toward target + m_DockAmp while the panel returns to m_OnTimeTargetY. The angle is
			// not clamped, so on the last frame it may pass 1.5π slightly. In a challenge, a bonus
			// below the mission's perfect value costs rating, shown at a point tied to the panel's
			// current height.
			case eAirCraftState.ACS_MOVE_OUT:
		{
			m_DockAngle += fTimeStep * 8;

			if (m_DockAngle > 1.5f * Mathf.PI)
			{
				InitState( eAirCraftState.ACS_WAIT_NEXT );
				m_WaitTimer = 0.0f;

				// Rating -
				if( GameMaster.s_Instance.GetIsChallenge() && GameMaster.s_Instance.GetChallengeMission() != null && m_OnTimeBonus < GameMaster.s_Instance.GetChallengeMission().m_PerfectOnTimeBonus )
					GameMaster.s_Instance.ReduceRating( new Vector3( ( GameMaster.s_Instance.GetViewWidth() >> 1 ) + 100, m_OnTimePosY + 560 ) );
			}

			float u = m_DockAngle / (1.5f * Mathf.PI);
			m_vecCurPos.x = m_vecTargetPos.x - m_DockAmp * Mathf.Sin(m_DockAngle) * (u * u * u * u);

			float a = (1.5f * Mathf.PI) - m_DockAngle;
			u = a / (1.5f * Mathf.PI);
			m_OnTimePosY = m_OnTimeTargetY - m_OnTimeAmp * Mathf.Sin( a ) * (u * u * u * u);

			break;
		}

		// In simulator mode, after a 0.25 s pause the counters move for one second. The bonus
		// rises by m_OnTimeBonus per second, truncated to an int each frame, and time left falls
		// by its start value per second. From 1.25 s both are pinned to their end values, so
		// truncation cannot leave the shown bonus short. After 2 s the bonus is added to the score
		// and the next craft starts. Outside simulator mode the wait is 1.5 s and no score is
		// added here.
		case eAirCraftState.ACS_WAIT_NEXT:

			m_WaitTimer += fTimeStep;

			if( GameMaster.s_Instance.GetSimulatorMode() )
			{
				if( m_WaitTimer > 0.25f )
				{
					m_OnTimeBonusDisplay += (int) ( m_OnTimeBonus * fTimeStep );
					m_fOnTimeLeftDisplay -= m_fOnTimeLeft * fTimeStep;

					if( m_WaitTimer >= 0.25f + 1.0f )
					{
						m_OnTimeBonusDisplay = m_OnTimeBonus;
						m_fOnTimeLeftDisplay = 0.0f;
					}

					if( m_WaitTimer > 0.25f + 1.0f + 0.75f )
					{
						// Update General Score
						GameMaster.s_Instance.AddScore( m_OnTimeBonus, false );
						
						// To next craft
						InitState( eAirCraftState.ACS_MOVE_IN );
					}
				}
			}
			else if( m_WaitTimer > 1.5f )
				InitState( eAirCraftState.ACS_MOVE_IN );

			break;
		}

		// Render runs in every state after the state step, so each frame shows the updated
		// position.
		Render();
	}

	/// <summary>
	/// Skipped only for the last craft once it is waiting, which leaves the body and icons where
	/// they were. The body sprite comes from the current airport's row indexed by m_Type, and the
	/// whole position, z included, is taken from m_vecCurPos.
	/// </summary>
	private void Render()
	{
		if (!m_bLastCraft || m_eState != eAirCraftState.ACS_WAIT_NEXT)
		{
			s_AirCraftBody.GetComponent<SpriteRenderer>().sprite = s_aahAirCraftBodies[ GameMaster.s_Instance.GetCurrentAirportId() ][ m_Type ];
			Vector3 vec = s_AirCraftBody.transform.localPosition;
			vec = m_vecCurPos;
			s_AirCraftBody.transform.localPosition = vec;

			int nIconSize = 18;

			for (int iLine = 0; iLine < m_nLines; iLine++)
			{
				for (int iSeat = 0; iSeat < m_nSeatsPerLine; iSeat++)
				{
					// Set Color
					eAirCraftSeat eType = m_aSeats[iLine * m_nSeatsPerLine + iSeat];
					s_aPassengerIcons[iLine * m_nSeatsPerLine + iSeat].GetComponent<SpriteRenderer>().sprite = ( GameMaster.s_Instance.GetSimulatorMode() ) ? s_ahSimIcons[ (int)eType ] : s_ahIcons[ (int)eType ];
					s_aPassengerIcons[iLine * m_nSeatsPerLine + iSeat].GetComponent<SpriteRenderer>().enabled = true;

					// Create and set Position
					vec = s_aPassengerIcons[iLine * m_nSeatsPerLine + iSeat].transform.localPosition;
					vec .x = m_vecCurPos.x + m_vecHudPos.x + nIconSize * iSeat;
					if( !GameMaster.s_Instance.GetSimulatorMode() )
						vec.x -= 4;
					vec.y = m_vecCurPos.y + m_vecHudPos.y +  nIconSize * iLine;

					// Position Gameobjects
					s_aPassengerIcons[iLine * m_nSeatsPerLine + iSeat].transform.localPosition = vec;
				}
			}
		}
	}

	/// <summary>
	/// The panel pieces are positioned relative to m_OnTimePosY only while m_bRenderOnTime is set.
	/// The enabled flags at the end are written on every call, so clearing the flag hides every
	/// piece. Simulator mode has no top border and uses its own text.
	/// </summary>
	public void RenderOnTime()
	{
		// --- OnTimeBonus -------------------------------------------------------------------
		// Render OnTimeBonus
		if( m_bRenderOnTime )
		{
			// Ignore x-CamPos coordinates (zoom Level-Pos), since ontimebonus background is always in the center of the screen
			int nX = (GameMaster.s_Instance.GetViewWidth() >> 1);

			if( GameMaster.s_Instance.GetSimulatorMode() )
			{
				// Converts the seconds left to m:ss: 125.7 gives 2 minutes and 5 seconds, shown as
				// 2:05 through {2:D2}. Format slot 0 is the counting bonus, slot 1 the minutes and
				// slot 2 the seconds.
				int nSeconds = (int)m_fOnTimeLeftDisplay % 60;
				int nMinutes = (int)m_fOnTimeLeftDisplay / 60;

				// Top
				Vector3 vecPos = s_OnTime.transform.localPosition;
				vecPos.x = nX;
				vecPos.y = m_OnTimePosY + 46 + 177 + 16 + 10;
				s_OnTime.transform.localPosition = vecPos;
				s_OnTime.GetComponent<SpriteRenderer>().sprite = s_hSimOnTime;

				// Bottom
				vecPos.y = m_OnTimePosY + 400 + 16 + 150;
				s_OnTimeBottom.transform.localPosition = vecPos;
				s_OnTimeBottom.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_MENU_BORDER_B ];

				// Middle
				vecPos.y = m_OnTimePosY + 400 + 16 + 59;
				s_OnTimeMiddle.transform.localPosition = vecPos;
				s_OnTimeMiddle.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_MENU_BORDER_M ];

				// Text
				vecPos.y = m_OnTimePosY + 400 + 16 + 32;
				s_SimOnTimeBonus.transform.localPosition = vecPos;
				s_SimOnTimeBonus.GetComponent<UnityEngine.UI.Text>().text = string.Format( "<color=#008000ff>TIME LEFT: {1}:{2:D2}</color>\n<color=black>BONUS: {0:N0}</color>", m_OnTimeBonusDisplay, nMinutes, nSeconds );
			}
			else
			{
				// Top
				Vector3 vecPos = s_OnTime.transform.localPosition;
				vecPos.x = nX;
				vecPos.y = m_OnTimePosY + 46 + 177;
				s_OnTime.transform.localPosition = vecPos;
				s_OnTime.GetComponent<SpriteRenderer>().sprite = s_hOnTime;

				// Top
				vecPos.y = m_OnTimePosY + 400 + 16;
				s_OnTimeTop.transform.localPosition = vecPos;
				s_OnTimeTop.GetComponent<SpriteRenderer>().sprite = s_hOnTimeTop;

				// Bottom
				vecPos.y = m_OnTimePosY + 400 + 32 + 16 + 150;
				s_OnTimeBottom.transform.localPosition = vecPos;
				s_OnTimeBottom.GetComponent<SpriteRenderer>().sprite = s_hOnTimeBottom;

				// Middle
				vecPos.y = m_OnTimePosY + 400 + 32 + 16 + 59;
				s_OnTimeMiddle.transform.localPosition = vecPos;
				s_OnTimeMiddle.GetComponent<SpriteRenderer>().sprite = s_hOnTimeMiddle;

				// Text
				vecPos.y = m_OnTimePosY + 400 + 32;
				s_OnTimeBonus.transform.localPosition = vecPos;
				s_OnTimeBonus.GetComponent<UnityEngine.UI.Text>().text = string.Format( "DEPARTURE\nTIME BONUS\n{0:N0}", m_OnTimeBonus );
			}
		}

		s_OnTime.GetComponent<SpriteRenderer>().enabled = m_bRenderOnTime;
		s_OnTimeTop.GetComponent<SpriteRenderer>().enabled = m_bRenderOnTime && !GameMaster.s_Instance.GetSimulatorMode();
		s_OnTimeMiddle.GetComponent<SpriteRenderer>().enabled = m_bRenderOnTime;
		s_OnTimeBottom.GetComponent<SpriteRenderer>().enabled = m_bRenderOnTime;
		s_OnTimeBonus.GetComponent<UnityEngine.UI.Text>().enabled = m_bRenderOnTime && !GameMaster.s_Instance.GetSimulatorMode();
		s_SimOnTimeBonus.GetComponent<UnityEngine.UI.Text>().enabled = m_bRenderOnTime && GameMaster.s_Instance.GetSimulatorMode();
	}

	/// <summary>
	/// Must run once before any instance's Init, and after GameMaster.s_Instance has its
	/// m_aGenBoxes, because InitState and Render use the icon objects and sprite tables set here.
	/// GameObject.Find returns only active objects, so the named scene objects must be active when
	/// this runs.
	/// </summary>
	public static void Initialize()
	{
		s_Background = GameObject.Find( "Background" );
		s_AirCraftBody = GameObject.Find( "AirCraftBody" );

		// Row 0 has 6 slots and every other airport row has 19. Each row gets the three default
		// bodies in slots 0 to 2; the North Pole and moon rows then overwrite them, and the
		// simulator row adds its two bodies at their type values. Render indexes a row by m_Type,
		// so the type must fall inside the current airport's row, and unfilled slots hold null.
		s_aahAirCraftBodies = new Sprite[ (int)eAirports.NUM_AIRPORTS ][];

		// Default Textures
		s_aahAirCraftBodies[ 0 ] = new Sprite[ 6 ];

		s_aahAirCraftBodies[ 0 ][ 0 ] = Resources.Load( "Sprites/airplanes/default/airplane1", typeof(Sprite) ) as Sprite;
		s_aahAirCraftBodies[ 0 ][ 1 ] = Resources.Load( "Sprites/airplanes/default/airplane2", typeof(Sprite) ) as Sprite;
		s_aahAirCraftBodies[ 0 ][ 2 ] = Resources.Load( "Sprites/airplanes/default/airplane3", typeof(Sprite) ) as Sprite;

		for( int i = 1; i < (int)eAirports.NUM_AIRPORTS; i++ )
		{
			s_aahAirCraftBodies[ i ] = new Sprite[ 19 ];

			for( int j = 0; j < 3; j++ )
				s_aahAirCraftBodies[ i ][ j ] = s_aahAirCraftBodies[ 0 ][ j ];
		}

		// North Pole
		s_aahAirCraftBodies[ (int)eAirports.AP_NORTH_POLE ][ 0 ] = Resources.Load( "Sprites/airplanes/northpole/airplane1", typeof(Sprite) ) as Sprite;
		s_aahAirCraftBodies[ (int)eAirports.AP_NORTH_POLE ][ 1 ] = Resources.Load( "Sprites/airplanes/northpole/airplane2", typeof(Sprite) ) as Sprite;
		s_aahAirCraftBodies[ (int)eAirports.AP_NORTH_POLE ][ 2 ] = Resources.Load( "Sprites/airplanes/northpole/airplane3", typeof(Sprite) ) as Sprite;

		// Moonbase
		s_aahAirCraftBodies[ (int)eAirports.AP_MOON ][ 0 ] = Resources.Load( "Sprites/airplanes/moonbase/airplane1", typeof(Sprite) ) as Sprite;
		s_aahAirCraftBodies[ (int)eAirports.AP_MOON ][ 1 ] = Resources.Load( "Sprites/airplanes/moonbase/airplane2", typeof(Sprite) ) as Sprite;
		s_aahAirCraftBodies[ (int)eAirports.AP_MOON ][ 2 ] = Resources.Load( "Sprites/airplanes/moonbase/airplane3", typeof(Sprite) ) as Sprite;

		// Laboratory
		s_aahAirCraftBodies[ (int)eAirports.AP_SIM ][ (int)eAirCraftType.ACT_12_SIM ] = Resources.Load( "Sprites/lab/sim_plane_small", typeof(Sprite) ) as Sprite;
		s_aahAirCraftBodies[ (int)eAirports.AP_SIM ][ (int)eAirCraftType.ACT_24_SIM ] = Resources.Load( "Sprites/lab/sim_plane", typeof(Sprite) ) as Sprite;


		// For Passenger Icons
		s_ahIcons = new Sprite[ (int)eAirCraftSeat.AS_NUM_ICONS ];
		// These tables are indexed by eAirCraftSeat value. The normal set shows a security breach
		// with the marshal icon. The simulator set shows crew, marshal and illegal with one shared
		// icon, and the breach with its own.
		s_ahIcons[ (int)eAirCraftSeat.AS_EMPTY ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.PASSENGERICON_EMPTY ];
		s_ahIcons[ (int)eAirCraftSeat.AS_FULL ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.PASSENGERICON_FULL ];
		s_ahIcons[ (int)eAirCraftSeat.AS_CREW ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.PASSENGERICON_CREW ];
		s_ahIcons[ (int)eAirCraftSeat.AS_MARSHAL ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.PASSENGERICON_MARSHAL ];
		s_ahIcons[ (int)eAirCraftSeat.AS_ILLEGAL ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.PASSENGERICON_ILLEGAL ];
		s_ahIcons[ (int)eAirCraftSeat.AS_SECURITY_BREACH ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.PASSENGERICON_MARSHAL ];

		s_ahSimIcons = new Sprite[ (int)eAirCraftSeat.AS_NUM_ICONS ];
		s_ahSimIcons[ (int)eAirCraftSeat.AS_EMPTY ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_PASSENGERICON_EMPTY ];
		s_ahSimIcons[ (int)eAirCraftSeat.AS_FULL ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_PASSENGERICON_FULL ];
		s_ahSimIcons[ (int)eAirCraftSeat.AS_CREW ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_PASSENGERICON_ILLEGAL ];
		s_ahSimIcons[ (int)eAirCraftSeat.AS_MARSHAL ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_PASSENGERICON_ILLEGAL ];
		s_ahSimIcons[ (int)eAirCraftSeat.AS_ILLEGAL ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_PASSENGERICON_ILLEGAL ];
		s_ahSimIcons[ (int)eAirCraftSeat.AS_SECURITY_BREACH ] = GameMaster.s_Instance.m_aGenBoxes[ (int)eGenBox.SIM_PASSENGERICON_MISS ];

		// Create passenger game objects
		s_aPassengerIcons = new GameObject[ 24 ];
		// Exactly 24 icons, matching m_aSeats and the 24-seat grids. Each is parented to the
		// background with worldPositionStays false, so it keeps its local values rather than its
		// world pose. Its scale is reset to 1, it is flipped on Y and drawn at sorting order 120,
		// and Render later sets its sprite and position.
		for (int i = 0; i < 24; i++)
		{
			GameObject go = new GameObject ( "PassengerIcon" );
			go.AddComponent< SpriteRenderer > ();

			SpriteRenderer srProps = go.GetComponent< SpriteRenderer > ();
			srProps.flipY = true;
			srProps.sortingOrder = 120;

			srProps.sprite = s_ahIcons[ 0 ];
			srProps.enabled = true;

			go.transform.SetParent( s_Background.transform, false );

			// Reset Scale
			Vector3 vecScale = go.transform.localScale;
			vecScale.x = vecScale.y = vecScale.z = 1.0f;
			go.transform.localScale = vecScale;

			s_aPassengerIcons[ i ] = go;
		}


		// For OnTimeBonus
		s_OnTime = GameObject.Find( "OnTime" );
		s_OnTimeTop = GameObject.Find( "OnTimeTop" );
		s_OnTimeMiddle = GameObject.Find( "OnTimeMiddle" );
		s_OnTimeBottom = GameObject.Find( "OnTimeBottom" );
		s_OnTimeBonus = GameObject.Find( "OnTimeBonus" );
		s_SimOnTimeBonus = GameObject.Find( "SimOnTimeBonus" );

		// Resources.Load returns null for a missing path, and the as Sprite cast leaves null as
		// well; RenderOnTime assigns these sprites directly.
		s_hOnTime = Resources.Load( "Sprites/HUD/menu_ontime_illustration1", typeof(Sprite) ) as Sprite;
		s_hOnTimeTop = Resources.Load( "Sprites/HUD/menu_border_t", typeof(Sprite) ) as Sprite;
		s_hOnTimeMiddle = Resources.Load( "Sprites/HUD/menu_border_m", typeof(Sprite) ) as Sprite;
		s_hOnTimeBottom = Resources.Load( "Sprites/HUD/menu_border_b", typeof(Sprite) ) as Sprite;
		s_hSimOnTime = Resources.Load( "Sprites/lab/sim_menu_ontime_illustration", typeof(Sprite) ) as Sprite;
	}

}
