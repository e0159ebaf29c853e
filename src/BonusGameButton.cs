/*
 * A bonus-game button that swaps to a random frame every tenth of a second while idle. A touch
 * inside its rectangle locks in the current frame and passes that frame's index to GameMaster.
 * While GameMaster is dispensing justice, a glow tinted by the locked frame grows in and pulses,
 * then fades out once it ends and cycling resumes. Start must run before Tick or OnTouch, since it
 * finds the Glow and Pressed children and builds the hit box.
 */
using UnityEngine;

public class BonusGameButton : MonoBehaviour
{
	public Sprite[] m_ahFrames = null;
	public Vector2 m_vecPos = Vector2.zero;
	private Vector2 m_vecMin = Vector2.zero;
	private Vector2 m_vecMax = Vector2.zero;
	private GameObject	m_Glow = null;
	private GameObject	m_Pressed = null;

	private int		m_iFrame = 0;		// Current animation
	private int		m_iRenderFrame = 0;	// Frame the player has clicked on
	private float	m_AnimTimer = 0f;	// How long till the frame is swapped?
	private bool	m_bIsDispensingJustice = false;
	private float	m_GlowScaleAngle = 0;
	private float	m_GlowAmpAngle = 0f;

	private static Color[] s_aGlowColors = { new Color( 0f, 1f, 0f, 1f ), new Color( 1f, 1f, 0f, 1f ), new Color( 1f, 0f, 0f, 1f ) };

	// Use this for initialization
	void Start()
	{
		// The set position is an offset from screen centre; a view width of 800 adds 400.
		m_vecPos.x += GameMaster.s_Instance.GetViewWidth() >> 1;
		m_vecPos.y += GameMaster.s_Instance.GetViewHeight() >> 1;
		gameObject.transform.localPosition = m_vecPos;

		// Set animation and size
		m_iFrame = 0;
		m_AnimTimer = 0f;
		m_bIsDispensingJustice = false;

		m_GlowScaleAngle = 0f;
		m_GlowAmpAngle = 0f;

		// The hit box is the first frame's size centred on the position: a 100-wide frame at x=400
		// spans 350 to 450.
		m_vecMin = m_vecPos;
		m_vecMax = m_vecPos;
		m_vecMin.x -= m_ahFrames[0].rect.width * 0.5f;
		m_vecMax.x += m_ahFrames[0].rect.width * 0.5f;
		m_vecMin.y -= m_ahFrames[0].rect.height * 0.5f;
		m_vecMax.y += m_ahFrames[0].rect.height * 0.5f;

		m_Glow = gameObject.transform.Find( "Glow" ).gameObject;
		m_Pressed = gameObject.transform.Find( "Pressed" ).gameObject;
	}

	public void Reset()
	{
		m_Glow.GetComponent<SpriteRenderer>().enabled = false;
		m_Pressed.GetComponent<SpriteRenderer>().enabled = false;

		m_bIsDispensingJustice = false;
	}

	public void Tick( float fTimeStep )
	{
		if ( GameMaster.s_Instance.isDispencingJustice() == false )
		{
			// The first idle tick after a press picks a fresh frame and restarts the timer.
			if ( m_bIsDispensingJustice == true )
			{
				m_iFrame = Random.Range( 0, m_ahFrames.Length );
				m_bIsDispensingJustice = false;
				m_AnimTimer = 0f;
			}

			m_AnimTimer += fTimeStep;
			if ( m_AnimTimer > 0.1f )
			{
				// Subtracting instead of zeroing keeps leftover time, so swaps average ten per
				// second.
				m_AnimTimer -= 0.1f;
				m_iFrame = Random.Range( 0, m_ahFrames.Length );
			}

			// The amplitude angle stays within 0 to PI/2, so its sine gives 0 to 1 glow strength;
			// at 16 per second a full rise or fade takes about 0.1 s.
			m_GlowAmpAngle -= fTimeStep * 16f;
			if ( m_GlowAmpAngle < 0f )
			{
				m_GlowAmpAngle = 0f;
			}
		}
		else if ( m_bIsDispensingJustice == true )
		{
			m_GlowAmpAngle += fTimeStep * 16f;
			if ( m_GlowAmpAngle > Mathf.PI * 0.5f )
			{
				m_GlowAmpAngle = Mathf.PI * 0.5f;
			}
		}

		// 24 radians per second gives about 3.8 pulses a second.
		m_GlowScaleAngle += fTimeStep * 6.0f * 4.0f;
		if ( m_GlowScaleAngle > ( 2.0f * Mathf.PI ) )
		{
			m_GlowScaleAngle -= 2.0f * Mathf.PI;
		}


		// Let's update the sprites
		if ( m_GlowAmpAngle != 0f )
		{
			m_Pressed.GetComponent<SpriteRenderer>().sprite = m_ahFrames[m_iRenderFrame];
			m_Pressed.GetComponent<SpriteRenderer>().enabled = true;

			// At full strength the glow scale swings between 1.98 and 2.42.
			float fGlowScale = 2.2f * Mathf.Sin( m_GlowAmpAngle );
			m_Glow.GetComponent<SpriteRenderer>().color = s_aGlowColors[m_iRenderFrame];
			Vector3 vecScale = m_Glow.transform.localScale;
			vecScale.x = vecScale.y = fGlowScale + ( fGlowScale * 0.1f ) * Mathf.Sin( m_GlowScaleAngle );
			m_Glow.transform.localScale = vecScale;
			m_Glow.GetComponent<SpriteRenderer>().enabled = true;
		}
		else
		{
			m_Glow.GetComponent<SpriteRenderer>().enabled = false;
			m_Pressed.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	public void OnTouch( float fTimeStep, System.Collections.Generic.List<TouchEvent> rTouch )
	{
		if ( GameMaster.s_Instance.isDispencingJustice() == false )
		{
			for ( int i = 0; i < rTouch.Count; i++ )
			{
				TouchEvent TE = rTouch[i];

				if ( TE.m_event == eTouchEvent.TE_BEGIN )
				{
					if ( TE.m_pos.x >= m_vecMin.x && TE.m_pos.x <= m_vecMax.x && 
						TE.m_pos.y >= m_vecMin.y && TE.m_pos.y <= m_vecMax.y )
					{
						// Only the touched button sets its own flag, so only it ramps its glow up.
						m_bIsDispensingJustice = true;
						m_iRenderFrame = m_iFrame;
						GameMaster.s_Instance.DispenceJustice( m_iRenderFrame, m_ahFrames.Length - 1 );
					}
				}
			}
		}
	}
}
