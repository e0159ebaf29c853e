/*
 * Runs a small particle system for sprites and text as a singleton that persists across scenes.
 * Awake loads the sprites. Each Emit method creates GameObjects from prefabs, pairs each one with
 * a Particle record (lifetime, hold delay, velocity, acceleration, type code) and adds it to one
 * shared list. Every frame, Update advances each listed particle: it keeps the particle hidden
 * until its hold delay runs out, moves and rotates it, applies that type's scale, fade or eased
 * path, and destroys it once its lifetime is spent. Shield breaks chain particles so that each new
 * piece's hold delay matches the lifetime of the piece it replaces, and in simulator mode the
 * stars fall to a floor line worked out from GameMaster's view height.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Particles : MonoBehaviour
{
  	/// <summary>
  	/// Holds the first instance that ran Awake; any later instance destroys its own GameObject.
  	/// </summary>
  	public static Particles s_Instance = null;
  	/// <summary>
  	/// Smoke prefab, also instantiated for the four delayed smoke puffs of a shield break outside
  	/// simulator mode.
  	/// </summary>
  	public GameObject 	m_ScannerSmoke;
  	/// <summary>
  	/// One prefab is picked at random per emission, so the array needs at least one entry:
  	/// Random.Range(0, 0) yields 0.
  	/// </summary>
  	public GameObject[]	m_aBagDebris;
  	/// <summary>
  	/// Picked at random; the instance's sprite is then replaced from m_aahHitStars.
  	/// </summary>
  	public GameObject[]	m_aHitStars;
  	public GameObject 	m_BubblePop;
  	public GameObject 	m_HoldRewardIcon;
  	public GameObject 	m_HoldFailIcon;
  	public GameObject 	m_FirstClassRewardIcon;
  	public GameObject 	m_FirstClassFailIcon;
  	public GameObject 	m_FlightCrewFailIcon;
  	/// <summary>
  	/// Reused for the plain shield, the simulator backdrop and every falling simulator star, with
  	/// the sprite swapped where needed.
  	/// </summary>
  	public GameObject 	m_Shield;
  	public GameObject 	m_ShieldPieceLeft;
  	public GameObject 	m_ShieldPieceRight;
  	/// <summary>
  	/// Prefab with a UI Text component; score particles are parented to the HUD rather than the
  	/// background.
  	/// </summary>
  	public GameObject 	m_ScoreParticle;
  	/// <summary>
  	/// Indexed [style pack][variant], six packs of three; Awake fills it whatever the inspector
  	/// held.
  	/// </summary>
  	public Sprite[][] m_aahHitStars;

	/// <summary>
	/// Looked up by name once in Awake; emitters that parent to it, or fall back to it, need an
	/// object named Background to have been found.
	/// </summary>
	private GameObject	s_Background	= null;
	/// <summary>
	/// Parent for score labels, found by name in Awake.
	/// </summary>
	private GameObject	s_HUD			= null;
	private Sprite	 	m_hShieldLeft;
	private Sprite		m_hShieldRight;
	private Sprite	 	m_hSimShieldLeft;
	private Sprite		m_hSimShieldRight;
	private Sprite		m_hSimStarExplode;
	private Sprite		m_hSimShield;
	/// <summary>
	/// Its rect height sets both the start height and the floor line for simulator shield
	/// particles, so it must be loaded before any simulator shield break.
	/// </summary>
	private Sprite		m_hSimStarBreakBG;

	/// <summary>
	/// Every live particle, including hidden ones still in their hold delay; Update removes each
	/// spent one and destroys its GameObject.
	/// </summary>
	private List<Particle> m_lParticles = new List<Particle>();

	// Use this for initialization.
 	void Awake() 
  	{
		if(s_Instance == null)
		{
			s_Instance = this;
		}
		else if(s_Instance != this)
		{
			Destroy(gameObject);    
		}
    
		// Keeps this object, its list and the loaded sprites across scene loads.
		DontDestroyOnLoad(gameObject);

		m_lParticles.Clear();
		s_Background 	= GameObject.Find("Background");
		s_HUD 			= GameObject.Find("HUD");
		
		// Six style packs by three variants. EmitHitStars indexes the first dimension with
		// GameMaster's current style pack, so that value must stay within 0 to 5.
		m_aahHitStars = new Sprite[6][];
		for(int i = 0; i < 6; i++)
		{
			m_aahHitStars[i] = new Sprite[3];
		}

		// All styles of particles
		m_aahHitStars[0][0] = Resources.Load("Sprites/stylepack1/particle1b",typeof(Sprite)) as Sprite;
		m_aahHitStars[0][1] = Resources.Load("Sprites/stylepack1/particle2b",typeof(Sprite)) as Sprite;
		m_aahHitStars[0][2] = Resources.Load("Sprites/stylepack1/particle3b",typeof(Sprite)) as Sprite;

		m_aahHitStars[1][0] = Resources.Load("Sprites/stylepack2/particle1a",typeof(Sprite)) as Sprite;
		m_aahHitStars[1][1] = Resources.Load("Sprites/stylepack2/particle2a",typeof(Sprite)) as Sprite;
		m_aahHitStars[1][2] = Resources.Load("Sprites/stylepack2/particle3a",typeof(Sprite)) as Sprite;

		m_aahHitStars[2][0] = Resources.Load("Sprites/stylepack3/particle1c",typeof(Sprite)) as Sprite;
		m_aahHitStars[2][1] = Resources.Load("Sprites/stylepack3/particle2c",typeof(Sprite)) as Sprite;
		m_aahHitStars[2][2] = Resources.Load("Sprites/stylepack3/particle3c",typeof(Sprite)) as Sprite;

		m_aahHitStars[3][0] = Resources.Load("Sprites/stylepack4/particle1d",typeof(Sprite)) as Sprite;
		m_aahHitStars[3][1] = Resources.Load("Sprites/stylepack4/particle2d",typeof(Sprite)) as Sprite;
		m_aahHitStars[3][2] = Resources.Load("Sprites/stylepack4/particle3d",typeof(Sprite)) as Sprite;

		m_aahHitStars[4][0] = Resources.Load("Sprites/stylepack5/particle1e",typeof(Sprite)) as Sprite;
		m_aahHitStars[4][1] = Resources.Load("Sprites/stylepack5/particle2e",typeof(Sprite)) as Sprite;
		m_aahHitStars[4][2] = Resources.Load("Sprites/stylepack5/particle3e",typeof(Sprite)) as Sprite;

		m_aahHitStars[5][0] = Resources.Load("Sprites/stylepack6/particle1f",typeof(Sprite)) as Sprite;
		m_aahHitStars[5][1] = Resources.Load("Sprites/stylepack6/particle2f",typeof(Sprite)) as Sprite;
		m_aahHitStars[5][2] = Resources.Load("Sprites/stylepack6/particle3f",typeof(Sprite)) as Sprite;

		// Shield halves used for the break pieces outside simulator mode.
		m_hShieldLeft = Resources.Load("Sprites/menu_ratingstar_piece1",typeof(Sprite)) as Sprite;
		m_hShieldRight = Resources.Load("Sprites/menu_ratingstar_piece2",typeof(Sprite)) as Sprite;

		// Simulator-mode halves and the explosion sprite shown where the last star lands.
		m_hSimShieldLeft = Resources.Load("Sprites/lab/sim_ratingstar_effect_part1",typeof(Sprite)) as Sprite;
		m_hSimShieldRight = Resources.Load("Sprites/lab/sim_ratingstar_effect_part2",typeof(Sprite)) as Sprite;
		m_hSimStarExplode = Resources.Load("Sprites/lab/sim_ratingstar_effect_explode",typeof(Sprite)) as Sprite;

		// Sprite for each falling simulator star, and the backdrop whose height drives the floor
		// maths.
		m_hSimShield = Resources.Load("Sprites/lab/sim_ratingstar_effect",typeof(Sprite)) as Sprite;
		m_hSimStarBreakBG = Resources.Load("Sprites/lab/sim_ratingstar_backdrop",typeof(Sprite)) as Sprite;
	}
	
	/// <summary>
	/// Counts every tracked particle, including hidden ones that are still waiting out their hold
	/// time.
	/// </summary>
	public int NumActiveParticles()
	{
		return m_lParticles.Count;
	}

	/// <summary>
	/// Works in phases each frame: hold countdown, then motion and per-type effects while lifetime
	/// is positive, then removal on a later frame.
	/// </summary>
	void Update()
	{
		for(int i = 0; i < m_lParticles.Count; i++)
		{
			Particle p = m_lParticles[i];
			// A positive hold time keeps the particle frozen and hidden, because the emitter
			// disabled its renderer. When the countdown crosses zero, the renderer is switched on
			// and the same frame falls through to the regular update below.
			if(p.holdTime > 0.0f)
			{
				p.holdTime -= Time.deltaTime;
				if(p.holdTime <= 0.0f)
				{
					// Type 2 is a score label drawn by a UI Text instead of a SpriteRenderer.
					if(p.type == 2)
					{
						// Text
						p.gameObject.GetComponent<Text>().enabled = true ;
					}
					else
					{
						p.gameObject.GetComponent<SpriteRenderer>().enabled = true;
					}
				}
			}

			if(p.holdTime <= 0.0f)
			{
				// regular update
				if(p.lifeTime > 0.0f)
				{
					// Fraction of life remaining: 1 at spawn, falling to 0. For example, lifeTime
					// 0.6 out of 1.2 gives t = 0.5. Effects that use t as alpha therefore start
					// opaque and vanish at the end.
					float t = (p.lifeTime * p.invLifeTime);			// As particle ages.
					// Integrated from the current local position using last frame's velocity;
					// types 2 and 3 overwrite this with an eased path below.
					Vector3 pos = p.gameObject.transform.localPosition + p.velocity * Time.deltaTime;
					// Rotate takes degrees, so angularSpeed is in degrees per second; 687.5494 in
					// EmitBagDebris is 12 radians per second.
					p.gameObject.transform.Rotate(p.angularSpeed * Time.deltaTime);
					p.velocity += p.accelleration * Time.deltaTime;
					
					// Check shield pieces collided with floor
					if((p.type == 10)||(p.type == 11)||(p.type == 12)||(p.type == 13))
					{
						// Floor line F is half the view height plus 144 minus 238, less half the
						// backdrop height. With a 768-high view and a 100-high backdrop: 384 + 144
						// - 238 - 50 = 240. Positive y carries these particles toward it.
						if(pos.y >= ((GameMaster.s_Instance.GetViewHeight()>>1) + 144 - 238) - (m_hSimStarBreakBG.rect.height * 0.5f))
						{
							// Clamps the particle to the floor and stops its vertical motion so it
							// rests there.
							pos.y = ((GameMaster.s_Instance.GetViewHeight()>>1) + 144 - 238) - (m_hSimStarBreakBG.rect.height * 0.5f);
							p.velocity.y = 0.0f;
							// In the last 0.3 s of life, a resting backdrop or star is flung back
							// with velocity -4F and an opposing acceleration of +4F. With F = 240
							// it travels about 245 units back in 0.3 s. Type 13 is left out
							// because its whole 0.3 s life would qualify.
							if((p.lifeTime <= 0.3f)&&(p.type != 13))
							{
								p.velocity.y = -(((GameMaster.s_Instance.GetViewHeight()>>1) + 144 - 238) - (m_hSimStarBreakBG.rect.height * 0.5f)) * 4.0f;
								p.accelleration.y = -p.velocity.y;
							}
						}
					}
					
					// Types 0 and 10 to 13 have no case here and only get the motion above.
					switch(p.type)
					{
						case 0:							// bag
							// No extra processing
							break;

						// Scale pulses from 0.75 to 1.5 at mid-life and back to 0.75; alpha equals
						// t. Hit stars and the simulator explosion sprite also use this type.
						case 1:							// Smoke
							// Alpha should start at 1 and decrease to 0, over the smoke's lifetime
	                        float scl = 0.75f + Mathf.Sin(t * Mathf.PI) * 0.75f;
	                        
	                        p.gameObject.transform.localScale = new Vector3(scl, scl);
	                        
	                        p.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, (t <= 1.0f) ? t : 1.0f);
	                        
							break;

						case 2:							// score
							// Cosine is 0 at t = 1 and 1 at t = 0, so the label starts at p.pos
							// and ends velocity away from it, slowing as it arrives. The
							// integrated pos is discarded.
							pos = p.pos + p.velocity * Mathf.Cos(t * Mathf.PI * 0.5f);
                        	break;	

						case 3:							// Bubble Pop
							 // Same eased path, so each ring bubble ends 40 units out, tinted
							 // green and fading.
							 pos = p.pos + p.velocity * Mathf.Cos(t * Mathf.PI * 0.5f);
							p.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.0f, 1.0f, 0.0f, (t <= 1.0f) ? t : 1.0f);
							break;

						case 4:							// Passed Icon
							// Scale grows from 1 at spawn to 2 at expiry.
							scl = 2.0f - 1.0f * t;
	                        p.gameObject.transform.localScale = new Vector3(scl, scl);
							break;

						case 5:							// Fail Icon
							// (1 - t) runs from 0 to 1, so the sine passes 0, 1, 0, -1. Scale
							// starts at 1, peaks at 2 a third of the way in, returns to 1 at two
							// thirds, and shrinks to 0 at the end.
							scl = 1.0f + 1.0f * Mathf.Sin((1.0f-t) * 1.5f * Mathf.PI);
	                        p.gameObject.transform.localScale = new Vector3(scl, scl);
							break;

						case 6:							// Shield Ice
							// Scale stays at 1 until the final quarter of life, then grows as 1.25
							// - t, reaching 1.25 just before the shield is removed.
							scl = 1.0f;
							if(t <= 0.25f)
							{
								scl = 0.25f - t + 1.0f;
							}
	                        p.gameObject.transform.localScale = new Vector3(scl, scl);
							break;

						case 7:							// Shield Piece Left/Right
							// Fades alpha with t; used by the shield pieces and the delayed smoke.
							p.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, (t <= 1.0f) ? t : 1.0f);
							break;
					}

					// Written back after the switch so the eased path of types 2 and 3 takes
					// effect.
					p.gameObject.transform.localPosition = pos;
					// Removal happens on a later frame, once this has reached zero or below, so
					// every particle is drawn at least once.
					p.lifeTime -= Time.deltaTime;
				}
				else
				{
					// Done.
					if((p.type == 6) || (p.type == 13))
					{
						// Shield break sound
						GameMaster.s_Instance.PlaySoundFx(eSounds.GMS_CRASHES_CLASS);
					}
					// Destroys the object and removes the entry, then steps i back so the element
					// that slides into slot i is not skipped.
					Destroy(p.gameObject);
					m_lParticles.RemoveAt(i);
					i--;
					continue;
				}
			}
		}
	}

	/// <summary>
	/// Throws one debris sprite up and out. A starting upward speed of 400 against a pull of 800
	/// peaks after 0.5 s and returns to start height after 1.0 s of its 1.2 s life. Sideways drift
	/// is random, up to 120 either way.
	/// </summary>
	public void EmitBagDebris(Vector3 vPos)
	{
		Particle p = new Particle();

		// Very cut-and-paste work
		p.lifeTime = 1.2f;
        p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.

		// Direction of emission from target
        p.velocity = new Vector3(UnityEngine.Random.Range(-120.0f,120.0f), -400.0f);
		p.accelleration = new Vector3(0.0f, 800.0f);
        p.angularSpeed = new Vector3(0.0f, 0.0f, 687.5494f);       // * Mathf.Rad2Deg
        p.type = 0;
		p.holdTime = 0.0f;					// Instantly visible

		// The integer Random.Range excludes its upper bound, so any array index it returns is
		// valid. The spawn offset is up to a tenth of a second of travel.
		p.gameObject = UnityEngine.GameObject.Instantiate(m_aBagDebris[UnityEngine.Random.Range(0,m_aBagDebris.Length)], vPos + p.velocity * UnityEngine.Random.Range(0.0f,0.1f), Quaternion.identity) as GameObject;
		p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 560;
        // Assigning parent keeps the world transform, so scale and local position are set again
        // afterwards in the parent's space. The local position draws a fresh random offset.
        p.gameObject.transform.parent = s_Background.transform;

        Vector3 newScale = p.gameObject.transform.localScale;
        newScale.x = newScale.y = newScale.z = 1.0f;
        p.gameObject.transform.localScale = newScale;
        p.gameObject.transform.localPosition = vPos + p.velocity * UnityEngine.Random.Range(0.0f,0.1f);

		m_lParticles.Add(p);
	}

	/// <summary>
	/// Bursts ten smoke puffs with random drift; pParent lets the caller attach them to some other
	/// transform instead of the background.
	/// </summary>
	public void EmitScannerSmoke(Vector3 vPos, Transform pParent = null)
	{
		for(int i = 0; i < 10; i++)
		{
			Particle p = new Particle();

			// Very cut-and-paste work
			p.lifeTime = 1.2f;
	       	p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.
			p.accelleration = new Vector3(0.0f, 0.0f);

			// Direction of emission from target
	       	p.velocity = new Vector3(Random.Range(-100.0f,100.0f), Random.Range(-60.0f,40.0f));
	        p.angularSpeed = new Vector3(0.0f, 0.0f);
			p.type = 1;
			p.holdTime = 0.0f;					// Instantly visible

			// The offset spans -0.25 to 0.25 s of travel, so puffs can start behind the centre as
			// well as ahead; the later localPosition draws another offset.
			p.gameObject = UnityEngine.GameObject.Instantiate(m_ScannerSmoke, vPos + p.velocity * Random.Range(-0.25f,0.25f), Quaternion.identity) as GameObject;
			p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1002;
			p.gameObject.transform.parent = (pParent != null) ? pParent : s_Background.transform;

	        Vector3 newScale = p.gameObject.transform.localScale;
	        newScale.x = newScale.y = newScale.z = 1.0f;
	        p.gameObject.transform.localScale = newScale;
	        p.gameObject.transform.localPosition = vPos + p.velocity * Random.Range(-0.25f,0.25f);

			m_lParticles.Add(p);
		}
	}

	/// <summary>
	/// Ten stars fly mostly toward negative y while being pulled back toward positive y. They reuse
	/// type 1, so they pulse and fade like smoke.
	/// </summary>
	public void EmitHitStars(Vector3 vPos, Transform pParent = null)
	{
		for(int i = 0; i < 10; i++)
		{
			Particle p = new Particle();
	
			// Very cut-and-paste work
			p.lifeTime = 1.5f;
	       	p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.
	
			// Direction of emission from target
	       	p.velocity = new Vector3(Random.Range(-250.0f,250.0f), Random.Range(-250.0f,40.0f));
	        p.accelleration = new Vector3(0.0f, 150.0f);
	        p.angularSpeed = new Vector3(0.0f, 0.0f, 572.9578f);       // * Mathf.Rad2Deg
			p.type = 1;
			p.holdTime = 0.0f;					// Instantly visible
	
			p.gameObject = UnityEngine.GameObject.Instantiate(m_aHitStars[UnityEngine.Random.Range(0,m_aHitStars.Length)], vPos + p.velocity * Random.Range(0.15f,0.25f), Quaternion.identity) as GameObject;

			// Chooses one of the current style pack's three variants; GetCurrentStylePack must
			// return 0 to 5.
			p.gameObject.GetComponent<SpriteRenderer>().sprite = m_aahHitStars[GameMaster.s_Instance.GetCurrentStylePack()][UnityEngine.Random.Range(0,3)];			// Bit of a hack but would need to add an array of just stars to solve this

			p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 5750;
			p.gameObject.transform.parent = (pParent != null) ? pParent : s_Background.transform;
	        // With lifeTime 1.5, sin(1.5π) = -1, so this gives 0.75 - 0.75 = 0. The star starts at
	        // zero scale until Update applies the t-based scale.
	        float scl = 0.75f + Mathf.Sin(p.lifeTime * Mathf.PI) * 0.75f;
	        p.gameObject.transform.localScale = new Vector3(scl, scl);
	        p.gameObject.transform.localPosition = vPos + p.velocity * Random.Range(0.15f,0.25f);
	
			m_lParticles.Add(p);
		}
	}

	/// <summary>
	/// Builds a three-part burst: a delayed ring of bubbles, a brief growing icon and a delayed
	/// score label. The icon's 0.125 s life equals the hold time of the bubbles and the label, so
	/// they appear just as the icon is removed.
	/// </summary>
	public void EmitPassengerReward(Vector3 vPos, int type, string score)
	{
		Particle p;
		for(int i = 0; i < 12; i++)
		{
			p = new Particle();
			p.lifeTime = 0.5f;
	        p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.
	
	       	p.pos = vPos;
	       	// Twelve directions 30 degrees apart, each 40 long: i = 0 gives (0, 40) and i = 3
	       	// gives (40, 0). Type 3 uses velocity as the total offset.
	       	p.velocity = new Vector3(40.0f * Mathf.Sin(Mathf.PI*2.0f*i/12.0f), 40.0f * Mathf.Cos(Mathf.PI*2.0f*i/12.0f));
	        p.accelleration = new Vector3(0.0f,0.0f);
	        p.angularSpeed = new Vector3(0,0,0);       // * Mathf.Rad2Deg
			p.type = 3;
			p.holdTime = 0.5f*0.25f;
	
			p.gameObject = UnityEngine.GameObject.Instantiate(m_BubblePop, vPos, Quaternion.identity) as GameObject;
			p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 750;
			p.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
			// Hidden until its 0.125 s hold time runs out.
			p.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			p.gameObject.transform.parent = s_Background.transform;
	        p.gameObject.transform.localPosition = vPos;
	
	        Vector3 newScale = p.gameObject.transform.localScale;
	        newScale.x = newScale.y = newScale.z = 1.0f;
	        p.gameObject.transform.localScale = newScale;
	
			m_lParticles.Add(p);
		}

		p = new Particle();
		p.lifeTime = 0.5f*0.25f;
        p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.

       	p.pos = vPos;
       	p.velocity = new Vector3(0.0f, 0.0f);
        p.accelleration = new Vector3(0.0f,0.0f);
        p.angularSpeed = new Vector3(0,0,0);       // * Mathf.Rad2Deg
		p.type = 4;
		p.holdTime = 0.0f;					// Instantly visible

		// type 0 picks the hold icon; any other value picks the first-class icon.
		p.gameObject = UnityEngine.GameObject.Instantiate(type == 0 ? m_HoldRewardIcon : m_FirstClassRewardIcon, vPos, Quaternion.identity) as GameObject;
		p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 750;
		p.gameObject.transform.parent = s_Background.transform;
        p.gameObject.transform.localPosition = vPos;

        Vector3 newScale2 = p.gameObject.transform.localScale;
        newScale2.x = newScale2.y = newScale2.z = 1.0f;
        p.gameObject.transform.localScale = newScale2;

		m_lParticles.Add(p);

		// Dirty little catch - if the text is going to clip against the left of the screen, then move it back into the right hand
		if(vPos.x < 65.0f)
		{
			vPos.x = 65.0f;
		}
		p = new Particle();
		p.lifeTime = 3.5f;
        p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.
		// Uses the clamped x; the icon above was already placed at the unclamped position.
		p.pos = vPos;
		// Over the 3.5 s life, the label eases 40 units toward negative y.
		p.velocity = new Vector3(0.0f, -40.0f);
		p.accelleration = new Vector3(0.0f, 0.0f);
		p.angularSpeed = new Vector3(0.0f, 0.0f);
		p.type = 2;
		p.holdTime = 0.5f * 0.25f;
		p.gameObject = UnityEngine.GameObject.Instantiate(m_ScoreParticle, vPos, Quaternion.identity) as GameObject;
		p.gameObject.GetComponent<Text>().text = score;
		p.gameObject.GetComponent<Text>().enabled = false;
      	// SetParent keeps the world position by default, so localPosition is set to vPos in HUD
      	// space right after.
      	p.gameObject.transform.SetParent(s_HUD.transform);
        p.gameObject.transform.localPosition = vPos;
		// UGH!! this text invert-down hack is absolutely ridiculous!
        Vector3 newScale3 = p.gameObject.transform.localScale;
        newScale3.x = newScale3.z = 1.0f;
        newScale3.y = -1.0f;
        p.gameObject.transform.localScale = newScale3;
		m_lParticles.Add(p);
	}

	/// <summary>
	/// Shows one fail icon for 0.25 s: SPB_HOLD picks the hold icon, SPB_FIRST_CLASS the
	/// first-class icon, and any other behaviour the flight-crew icon. Scale is not reset here;
	/// Update sets it from the type 5 curve.
	/// </summary>
	public void EmitPassengerFail(Vector3 vPos, eSpecialPassengerBehaviour eType)
	{
		Particle p = new Particle();
		p.lifeTime = 0.5f * 0.5f;
        p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.

       	p.pos = vPos;
       	p.velocity = new Vector3(0.0f, 0.0f);
        p.accelleration = new Vector3(0.0f,0.0f);
        p.angularSpeed = new Vector3(0,0,0);       // * Mathf.Rad2Deg
		p.type = 5;
		p.holdTime = 0.0f;					// Instantly visible

		p.gameObject = UnityEngine.GameObject.Instantiate(eType == eSpecialPassengerBehaviour.SPB_HOLD? m_HoldFailIcon : eType == eSpecialPassengerBehaviour.SPB_FIRST_CLASS ? m_FirstClassFailIcon : m_FlightCrewFailIcon, vPos, Quaternion.identity) as GameObject;
		p.gameObject.transform.parent = s_Background.transform;
		p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 750;
        p.gameObject.transform.localPosition = vPos;

		m_lParticles.Add(p);
	}

	/// <summary>
	/// Breaks a shield in one of two ways chosen by GetSimulatorMode. It then adds two pieces that
	/// spring apart and, in simulator mode, an explosion sprite. Each piece's hold time matches the
	/// lifetime of what it replaces.
	/// </summary>
	public void EmitShieldBreak(Vector3 vPos)
	{
		if(GameMaster.s_Instance.GetSimulatorMode())
		{
			Particle p = new Particle();
			p.lifeTime = 2.5f;

			p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.
			// Drop speed is four times a floor value built with 232. With a 768-high view and a
			// 100-high backdrop that is 4 × 246 = 984, which covers the 290 units from -50 to
			// Update's floor line of 240 in about 0.3 s.
			p.velocity = new Vector3(0.0f, (((GameMaster.s_Instance.GetViewHeight() >> 1) + 144 - 232) - (m_hSimStarBreakBG.rect.height * 0.5f)) * 4.0f);
		   	// Horizontally centred, starting half the backdrop height on the negative side of y =
		   	// 0.
		   	p.pos = new Vector3(GameMaster.s_Instance.GetViewWidth() >> 1, 0.0f - (m_hSimStarBreakBG.rect.height * 0.5f));
			p.accelleration = new Vector3(0.0f, 0.0f, 0.0f);
			p.angularSpeed = new Vector3(0.0f, 0.0f, 0.0f);
			p.type = 10;
			p.holdTime = 0.0f;					// Instantly visible

			p.gameObject = UnityEngine.GameObject.Instantiate(m_Shield, p.pos, Quaternion.identity) as GameObject;
			p.gameObject.transform.parent = s_Background.transform;
			p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1048;
		    p.gameObject.transform.localPosition = p.pos;
		    Vector3 newScale = p.gameObject.transform.localScale;
		    newScale.x = newScale.y = newScale.z = 1.0f;
			p.gameObject.transform.localScale = newScale;
			p.gameObject.GetComponent<SpriteRenderer>().sprite = m_hSimStarBreakBG;

			m_lParticles.Add(p);

		    // One star per rating point, 82 units apart, starting 82 left of centre; rating 2
		    // places them at centre - 82 and at centre. Types count up from 11, and Update's floor
		    // handling covers types 10 to 13.
		    for(int i = 0; i < GameMaster.s_Instance.GetRating(); i++)
			{
				p = new Particle();
				p.lifeTime = 2.5f;

				p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.
				p.velocity = new Vector3(0.0f, (((GameMaster.s_Instance.GetViewHeight() >> 1) + 144 - 232) - (m_hSimStarBreakBG.rect.height * 0.5f)) * 4.0f);
			   	p.pos = new Vector3((GameMaster.s_Instance.GetViewWidth() >> 1) - 82 + (82 * i), 0.0f - (m_hSimStarBreakBG.rect.height * 0.5f));
				p.accelleration = new Vector3(0.0f, 0.0f, 0.0f);
				p.angularSpeed = new Vector3(0.0f, 0.0f, 0.0f);
				p.type = 11 + i;
				p.holdTime = 0.0f;					// Instantly visible

				p.gameObject = UnityEngine.GameObject.Instantiate(m_Shield, p.pos, Quaternion.identity) as GameObject;
				p.gameObject.transform.parent = s_Background.transform;
				p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1050;
			    p.gameObject.transform.localPosition = p.pos;
			    newScale = p.gameObject.transform.localScale;
			    newScale.x = newScale.y = newScale.z = 1.0f;
				p.gameObject.transform.localScale = newScale;
				p.gameObject.GetComponent<SpriteRenderer>().sprite = m_hSimShield;

				m_lParticles.Add(p);
			}

			// Add the extra star by itself, to explode when it hits the floor.
			vPos.y = ((GameMaster.s_Instance.GetViewHeight() >> 1) + 144 - 232) - (m_hSimStarBreakBG.rect.height * 0.5f);
			// The next slot after the rated stars.
			vPos.x = ((GameMaster.s_Instance.GetViewWidth() >> 1) - 82 + (82 * GameMaster.s_Instance.GetRating()));

			p = new Particle();
			// A 0.3 s life roughly matches the fall time, so the star is removed as it reaches the
			// floor, and its removal plays the break sound.
			p.lifeTime = 0.3f;
			p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.
			p.velocity = new Vector3(0.0f, (((GameMaster.s_Instance.GetViewHeight() >> 1) + 144 - 232) - (m_hSimStarBreakBG.rect.height * 0.5f)) * 4.0f);
		   	p.pos = new Vector3((GameMaster.s_Instance.GetViewWidth() >> 1) - 82 + (82 * GameMaster.s_Instance.GetRating()), 0.0f - (m_hSimStarBreakBG.rect.height * 0.5f));
			p.accelleration = new Vector3(0.0f, 0.0f, 0.0f);
			p.angularSpeed = new Vector3(0.0f, 0.0f, 0.0f);
			p.type = 13;
			p.holdTime = 0.0f;					// Instantly visible

			p.gameObject = UnityEngine.GameObject.Instantiate(m_Shield, p.pos, Quaternion.identity) as GameObject;
			p.gameObject.transform.parent = s_Background.transform;
			p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1050;
		    p.gameObject.transform.localPosition = p.pos;
		    newScale = p.gameObject.transform.localScale;
		    newScale.x = newScale.y = newScale.z = 1.0f;
			p.gameObject.transform.localScale = newScale;
			p.gameObject.GetComponent<SpriteRenderer>().sprite = m_hSimShield;

			m_lParticles.Add(p);
		}
		else
		{
			// Plain shield: type 6 lasts 0.5 s, swells in its last quarter and plays the break
			// sound when removed.
			Particle p = new Particle();
			p.lifeTime = 0.5f;
	        p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.

	       	p.pos = vPos;
	       	p.velocity = new Vector3(0.0f, 0.0f);
	        p.accelleration = new Vector3(0.0f,0.0f);
	        p.angularSpeed = new Vector3(0,0,0);       // * Mathf.Rad2Deg
			p.type = 6;
			p.holdTime = 0.0f;					// Instantly visible

			p.gameObject = UnityEngine.GameObject.Instantiate(m_Shield, vPos, Quaternion.identity) as GameObject;

			p.gameObject.transform.parent = s_Background.transform;
			p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1050;
	        p.gameObject.transform.localPosition = vPos;

	       	Vector3 newScale = p.gameObject.transform.localScale;
	       	newScale.x = newScale.y = newScale.z = 1.0f;
	        p.gameObject.transform.localScale = newScale;

			m_lParticles.Add(p);

			// Smoke
			for(int i = 0; i < 4; i++)
			{
				p = new Particle();
	
				// Very cut-and-paste work
				p.lifeTime = 1.2f;
		       	p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.
				p.accelleration = new Vector3(0.0f, 0.0f);
	
				// Direction of emission from target
		       	p.velocity = new Vector3(Random.Range(-200.0f,200.0f), Random.Range(80.0f,-120.0f));
		        p.angularSpeed = new Vector3(0.0f, 0.0f);
				p.type = 7;
				// Hidden for 0.5 s, the shield's lifetime, then fades out as type 7 over 1.2 s.
				p.holdTime = 0.5f;
	
				p.gameObject = UnityEngine.GameObject.Instantiate(m_ScannerSmoke, vPos, Quaternion.identity) as GameObject;
				p.gameObject.transform.parent = s_Background.transform;
				p.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1050;
		        p.gameObject.transform.localPosition = vPos;
				p.gameObject.GetComponent<SpriteRenderer>().enabled = false;

		        newScale = p.gameObject.transform.localScale;
		        newScale.x = newScale.y = newScale.z = 1.0f;
		        p.gameObject.transform.localScale = newScale;

				m_lParticles.Add(p);
			}
		}

		// Pieces
		Particle p2 = new Particle();
		p2.lifeTime = 1.5f;
        p2.invLifeTime = 1.0f / p2.lifeTime;		// For optimization - disallows runtime divides later.
		// A pull of 2000 toward positive y against an initial 400 the other way: the piece turns
		// after 0.2 s and is back at its start height after 0.4 s.
		p2.accelleration = new Vector3(0.0f, 2000.0f);

		// Direction of emission from target
       	p2.velocity = new Vector3(-200,-400);
        // Rotate uses degrees, so this is 1 degree per second; the right piece spins the opposite
        // way.
        p2.angularSpeed = new Vector3(0.0f, 0.0f, 1.0f);
		p2.type = 7;
		// 0.3 s matches the last simulator star's life and 0.5 s the plain shield's, so the pieces
		// appear as that object is removed.
		p2.holdTime = GameMaster.s_Instance.GetSimulatorMode() ? 0.3f : 0.5f;

		p2.gameObject = UnityEngine.GameObject.Instantiate(m_ShieldPieceLeft, vPos, Quaternion.identity) as GameObject;
		p2.gameObject.transform.parent = s_Background.transform;
		p2.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1052;
        p2.gameObject.transform.localPosition = vPos;
		p2.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		// Picks the simulator or menu half to match the mode.
		p2.gameObject.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.GetSimulatorMode() ? m_hSimShieldLeft : m_hShieldLeft;

        Vector3 newScale2 = p2.gameObject.transform.localScale;
        newScale2.x = newScale2.y = newScale2.z = 1.0f;
        p2.gameObject.transform.localScale = newScale2;

		m_lParticles.Add(p2);

		p2 = new Particle();
		p2.lifeTime = 1.5f;
        p2.invLifeTime = 1.0f / p2.lifeTime;		// For optimization - disallows runtime divides later.
		p2.accelleration = new Vector3(0.0f, 2000.0f);

		// Direction of emission from target
       	p2.velocity = new Vector3(200,-400);
        p2.angularSpeed = new Vector3(0.0f, 0.0f, -1.0f);
		p2.type = 7;
        p2.holdTime = GameMaster.s_Instance.GetSimulatorMode() ? 0.3f : 0.5f;

		p2.gameObject = UnityEngine.GameObject.Instantiate(m_ShieldPieceRight, vPos, Quaternion.identity) as GameObject;
		p2.gameObject.transform.parent = s_Background.transform;
		p2.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1052;
        p2.gameObject.transform.localPosition = vPos;
		p2.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		p2.gameObject.GetComponent<SpriteRenderer>().sprite = GameMaster.s_Instance.GetSimulatorMode() ? m_hSimShieldRight : m_hShieldRight;

        Vector3 newScale3 = p2.gameObject.transform.localScale;
        newScale3.x = newScale3.y = newScale3.z = 1.0f;
        p2.gameObject.transform.localScale = newScale3;

		m_lParticles.Add(p2);

		// Explosion at the landing point: hidden for 0.3 s, then scaling and fading as type 1 for
		// 0.75 s with zero velocity. The right piece prefab is instantiated and its sprite
		// replaced.
		if(GameMaster.s_Instance.GetSimulatorMode())
		{
			p2 = new Particle();
			p2.lifeTime = 0.75f;
	        p2.invLifeTime = 1.0f / p2.lifeTime;		// For optimization - disallows runtime divides later.
	       	p2.velocity = new Vector3(0.0f, 0.0f, 0.0f);
	       	p2.pos = vPos;
	        p2.accelleration = new Vector3(0.0f, 0.0f, 0.0f);
	        p2.angularSpeed = new Vector3(0.0f, 0.0f, 0.0f);
			p2.type = 1;
			p2.holdTime = 0.3f;

			p2.gameObject = UnityEngine.GameObject.Instantiate(m_ShieldPieceRight, vPos, Quaternion.identity) as GameObject;
			p2.gameObject.transform.parent = s_Background.transform;
			// Drawn between the backdrop (1048) and the stars and pieces (1050, 1052).
			p2.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1049;
	        p2.gameObject.transform.localPosition = vPos;
			p2.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			p2.gameObject.GetComponent<SpriteRenderer>().sprite = m_hSimStarExplode;

			m_lParticles.Add(p2);
		}
	}

	/// <summary>
	/// A lone score label with the same timing as the one in EmitPassengerReward: hidden for 0.125
	/// s, then easing 40 units toward negative y over 3.5 s, with no left-edge clamp.
	/// </summary>
	public void EmitScore(Vector3 vPos, string sScore)
	{
		Particle p = new Particle();
		p.lifeTime = 3.5f;
        p.invLifeTime = 1.0f / p.lifeTime;		// For optimization - disallows runtime divides later.
		p.pos = vPos;
		p.velocity = new Vector3(0.0f, -40.0f);
		p.accelleration = new Vector3(0.0f, 0.0f);
		p.angularSpeed = new Vector3(0.0f, 0.0f);
		p.type = 2;
		p.holdTime = 0.5f * 0.25f;
		p.gameObject = UnityEngine.GameObject.Instantiate(m_ScoreParticle, vPos, Quaternion.identity) as GameObject;
		p.gameObject.GetComponent<Text>().text = sScore;
		p.gameObject.GetComponent<Text>().enabled = false;
      	p.gameObject.transform.SetParent(s_HUD.transform);
        p.gameObject.transform.localPosition = vPos;

		// UGH!! this text invert-down hack is absolutely ridiculous!
        Vector3 newScale = p.gameObject.transform.localScale;
        newScale.x = newScale.z = 1.0f;
        newScale.y = -1.0f;
        p.gameObject.transform.localScale = newScale;
		m_lParticles.Add(p);
	}
}
