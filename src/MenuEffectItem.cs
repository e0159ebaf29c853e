/*
 * Gives menu items a decaying wobble angle and a hidden glow sprite, and defines two hit-test
 * shapes. StartEffect only sets a flag. The next OnTick restarts the clock and computes m_fAngle
 * each tick until the duration runs out, then stops with the angle at 0. Rect tests points against
 * an axis-aligned box. AngleRect stores a centre, half extents and a rotation, and it can produce
 * the four corners or test whether a point falls inside the rotated box.
 */
using UnityEngine;

public class MenuEffectItem : MenuItem
{

    protected float m_fTime;

    protected float m_fDuration;

    protected float m_fWaveLTime;

    protected float m_fAngle;

    protected float m_fMinAngle;

    protected float m_fMaxAngle;

    /// <summary>
    /// ES_START asks for a restart, ES_RUN advances the wobble and ES_STOP holds the angle at 0.
    /// </summary>
    protected eEffectStart m_state;

    protected GameObject m_Glow;

    public MenuEffectItem()
    {
        m_fTime = 0f;
        m_fAngle = 0f;
        m_fWaveLTime = 0.25f;
        m_fDuration = 1f;
        m_fMinAngle = -0.09817477f;
        m_fMaxAngle = 0.09817477f;
        m_state = eEffectStart.ES_STOP;
    }

    public float GetAngle()
    {
        return m_fAngle;
    }

    public void SetData(float fDuration, float fWaveLengthTime, float fMinAngle, float fMaxAngle)
    {
        m_fDuration = fDuration;
        m_fWaveLTime = fWaveLengthTime;
        m_fMinAngle = fMinAngle;
        m_fMaxAngle = fMaxAngle;
    }

    /// <summary>
    /// No-op hooks that MenuCooldownButtonItem overrides to reset or change its active timer.
    /// </summary>
    public virtual void ResetOnTime()
    {

    }

    public virtual void SetOnTime(float fOnTime)
    {

    }

    public virtual void StartEffect()
    {
        m_state = eEffectStart.ES_START;
    }

    public override bool OnInit(MenuItemBaseData UserData)
    {
        base.OnInit(UserData);
        // The glow template is cloned onto the plate and starts hidden. Subclasses show it when
        // needed.
        m_Glow = Object.Instantiate(GameMaster.s_Instance.m_PowerUpGlowTemplate);
        m_Glow.transform.SetParent(m_Plate.transform,false);
        m_Glow.SetActive(false);
        return true;
    }

    public override void OnTick(float fTimeStep)
    {
        // Turning ES_START into ES_RUN here means a StartEffect during a running wobble restarts
        // it from time 0.
        if (m_state == eEffectStart.ES_START)
        {
            m_fTime = 0f;
            m_state = eEffectStart.ES_RUN;
        }

        switch (m_state)
        {
            case eEffectStart.ES_STOP:
            default:
                break;
            case eEffectStart.ES_RUN:
                m_fTime += fTimeStep;

                if (m_fTime >= 0 && m_fTime <= m_fDuration)
                {
                    float phi = m_fTime / m_fWaveLTime;
                    // The angle swings with period m_fWaveLTime and fades linearly to 0 at
                    // m_fDuration. With the defaults, at t = 0.0625 s it is (-0.098 +
                    // 1·0.196)·0.9375 ≈ 0.092. The sine term is mapped to 0..1, so the swing stays
                    // between the minimum and the maximum.
                    m_fAngle = (m_fMinAngle + (Mathf.Sin(phi * 2f * Mathf.PI) * 0.5f + 0.5f) * (m_fMaxAngle - m_fMinAngle)) * (1.0f - (m_fTime / m_fDuration));
                }
                else
                {
                    // Once time passes m_fDuration, the angle snaps to 0 and the effect stops
                    // until the next StartEffect.
                    m_fAngle = 0f;
                    m_state = eEffectStart.ES_STOP;
                }
                break;
        }

        base.OnTick(fTimeStep);
    }

    public override void OnRender()
    {
        base.OnRender();
    }

}

/// <summary>
/// Integer box with its corner at (m_x, m_y).
/// </summary>
public class Rect
{
    public int m_x;
    public int m_y;
    public int m_width;
    public int m_height;

    public Rect()
    {
        m_x = m_y = m_width = m_height = 0;
    }


    public Rect(int x, int y, int w, int h)
    {
        this.m_x = x;
        this.m_y = y;
        this.m_width = w;
        this.m_height = h;
    }

    public bool isPointInside(int x, int y)
    {
        // Edges are inclusive. For example, Rect(10, 10, 20, 20) contains (30, 30) but not (31,
        // 30).
        return (x >= m_x && y >= m_y && x <= m_x + m_width && y <= m_y + m_height);
    }
}

/// <summary>
/// Rotated box given by its centre, its half extents and an angle in radians.
/// </summary>
public class AngleRect
{
    private Vector2 m_vecPos;
    private Vector2 m_vecExt;
    private float m_angle;

    public AngleRect()
    {

    }

    public AngleRect(Rect rRect, float radAngle)
    {
        SetRect(rRect, radAngle);
    }

    /// <summary>
    /// Allocates a new array of four corners, in order around the box, each rotated by m_angle
    /// about the centre.
    /// </summary>
    public void GetPoints(out Vector2[] aPoints)
    {
        var fSin = Mathf.Sin(m_angle);
        var fCos = Mathf.Cos(m_angle);
        var exCos = fCos * m_vecExt.x;
        var eyCos = fCos * m_vecExt.y;
        var exSin = fSin * m_vecExt.x;
        var eySin = fSin * m_vecExt.y;
        aPoints = new Vector2[4];
        aPoints[0].x = m_vecPos.x - exCos - eySin;
        aPoints[0].y = m_vecPos.y + exSin - eyCos;
        aPoints[1].x = m_vecPos.x + exCos - eySin;
        aPoints[1].y = m_vecPos.y - exSin - eyCos;
        // The opposite corners are built by mirroring the first two through the centre.
        aPoints[2] = 2f * m_vecPos - aPoints[0];
        aPoints[3] = 2f * m_vecPos - aPoints[1];
    }

    public bool isPointInside(int x, int y)
    {
        float angSin = Mathf.Sin(m_angle);
        float angCos = Mathf.Cos(m_angle);
        // Projects the offset from the centre onto the box's two rotated axes and compares each
        // projection with that axis's half extent.
        Vector2 Input = new Vector2((float)x-m_vecPos.x, (float)y-m_vecPos.y);
        Vector2 NormA = new Vector2(angCos, -angSin);
        // Half extents below 16 are raised to 16, so even a tiny box accepts touches in a 32 by 32
        // area.
        float ext = m_vecExt.x < 16f ? 16f : m_vecExt.x;
        if (Mathf.Abs(Vector3.Dot(NormA,Input)) > ext)
        {
            return false;
        }
        Vector2 NormB = new Vector2(-(angSin), -angCos);
        ext = m_vecExt.y < 16f ? 16f : m_vecExt.y;
        if (Mathf.Abs(Vector3.Dot(NormB, Input)) > ext)
        {
            return false;
        }

        return true;

    }

    public void SetRect(Rect rRect, float fAngle)
    {
        m_vecPos.x = rRect.m_x;
        // The rect's x and y are stored as the centre, not a corner.
        m_vecPos.y = rRect.m_y;

        // Shifting halves the size and drops any odd unit. For example, a width of 31 gives a half
        // extent of 15.
        m_vecExt.x = rRect.m_width >> 1;
        m_vecExt.y = rRect.m_height >> 1;

        m_angle = fAngle;
    }

    public void SetAngle(float angle)
    {
        m_angle = angle;
    }

    public Vector2 GetPos()
    {
        return m_vecPos;
    }

    public void SetPos(Vector2 rPos)
    {
        m_vecPos = rPos;
    }

    public Vector2 GetExt()
    {
        return m_vecExt;
    }

    public float GetAngle()
    {
        return m_angle;
    }
}
