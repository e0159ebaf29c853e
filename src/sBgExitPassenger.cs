/*
 * Holds one passenger's motion data: position, velocity, spin angle and speed, animation frame,
 * time to live and its scene object.
 */
using UnityEngine;

struct sBgExitPassenger
{
	public sPassengerDefinition	m_pPassengerDef;		
	public Vector2				m_vecPos;
	public Vector2				m_vecVelocity;
	public ePassengerAnims		m_iFrame;
	public float				m_Angle;
	public float				m_AngleSpeed;
	public float				m_TimeToLive;
	public GameObject			m_GameObject;
};
