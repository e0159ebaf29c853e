/*
 * Particles.cs
 * This class defines a single particle
 */
using UnityEngine;

/// <summary>
/// Plain data holder for one particle; it has no behaviour of its own.
/// </summary>
public class Particle {
    //------------------------------------------------
    // Vars
    //------------------------------------------------
    public GameObject   gameObject;         // Game object display
    public float		lifeTime;      		// Current lifetime
    /// <summary>
    /// This is kept beside lifeTime as its own field and is not derived from it here.
    /// </summary>
    public float        invLifeTime;        // Inverse life time
	public float		holdTime;			// Hold start time
	
	public Vector3		pos;
	public Vector3		accelleration;	
	public Vector3		velocity;	
    public Vector3      angularSpeed;
	public int			type;
}
