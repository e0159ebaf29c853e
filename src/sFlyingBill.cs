/*
 * Plain data holder for one animated bill: position, velocity, acceleration, angle, timing, scale
 * and alpha rates, an animation type and its GameObject.
 */
using UnityEngine;

public class sFlyingBill
{
    public Vector2 m_vecPos = new Vector2(0, 0);
    public Vector2 m_vecVelocity = new Vector2(0, 0);
    public Vector2 m_vecAcceleration = new Vector2(0, 0);
    public float m_Angle;
    public float m_Time;
    public float m_Dir;
    public float m_BaseScale;
    public float m_ScaleSpeed;
    public float m_BaseAlpha;
    public float m_AlphaSpeed;
    public int m_AnimType;
    public GameObject m_GameObject;
}
