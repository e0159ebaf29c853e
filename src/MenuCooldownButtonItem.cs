/*
 * Configures and runs a power-up button that cycles through three integer states: ready (0),
 * active (1) and cooldown (2). A touch end while ready sends message 1 to the page and starts the
 * active timer. OnTick drains that timer and then sends message 0 and starts the cooldown, which
 * recharges faster under the game's boosters. A fill image shows the remaining active time or the
 * recharge progress. Two boost sprites scale in and spin while a booster is on during cooldown.
 * sCooldownExtraInfo supplies the sprites and durations and must be passed as UserData to OnInit.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sprites, glow colour and the active and cooldown durations, in seconds, for one cooldown button.
/// </summary>
public class sCooldownExtraInfo
{
    public Sprite m_hGlowGfx;
    public Sprite m_hGfxOn;
    public Sprite m_hGfxCoolDown;
    public Sprite m_hDepleted;
    public Sprite m_hBoost;
    public float m_fOnTime;
    public float m_fCooldownTime;
    public Color m_GlowColor;
    public sCooldownExtraInfo(Sprite hGfxOn, Sprite hGfxCooldown, Sprite hDepleted, Sprite hGlowGfx, Color GlowColor, Sprite hBoost, float fOnTime, float fCoolDownTime)
    {
        m_hGfxOn = hGfxOn;
        m_hGfxCoolDown = hGfxCooldown;
        m_hGlowGfx = hGlowGfx;
        m_fOnTime = fOnTime;
        m_fCooldownTime = fCoolDownTime;
        m_GlowColor = GlowColor;
        m_hDepleted = hDepleted;
        m_hBoost = hBoost;
    }
}

public class MenuCooldownButtonItem : MenuEffectItem
{

    /// <summary>
    /// 0 is ready, 1 is active and 2 is cooldown. SetState can also store 3, which OnTick ignores.
    /// </summary>
    private int m_buttonState;

    private sCooldownExtraInfo m_extraInfo;

    private float m_timerOn;

    private float m_timerCooldown;

    private float m_fGlowScale;

    private float m_BoosterAngle;

    private float m_BoosterScale;

    private float m_Booster2Scale;

    /// <summary>
    /// Recharge multiplier taken from the game's upgrade value when the cooldown starts, and used
    /// only while no booster is on.
    /// </summary>
    private float m_RechargeRate;

    private bool m_bDisabled;

    private GameObject m_Boost1, m_Boost2, m_Percent;

    public MenuCooldownButtonItem()
    {
        m_buttonState = 0;
        m_bDisabled = false;
    }

    /// <summary>
    /// Assumes OnInit has run, because it uses m_extraInfo, m_Percent and both boost objects
    /// without null checks.
    /// </summary>
    public override void Reset()
    {
        m_timerOn = 0f;
        m_timerCooldown = 0f;
        m_bSelectalbleByMove = true;
        m_buttonState = 0;
        m_fGlowScale = 0f;
        m_BoosterScale = 0f;
        m_Booster2Scale = 0f;
        m_bDisabled = false;

        if(m_Glow != null)
            m_Glow.SetActive(false);
        m_Image.GetComponent<SpriteRenderer>().sprite = m_extraInfo.m_hDepleted;
        m_Percent.GetComponent<Image>().sprite = m_hGfx;
        m_Percent.GetComponent<Image>().fillAmount = 1;
        m_Boost1.SetActive(false);
        m_Boost2.SetActive(false);
    }

    public override void OnTouchBegin(int x, int y)
    {
        if (!m_bDisabled)
        {
            base.OnTouchBegin(x, y);
        }
    }

    public override void OnTouchMove(int x, int y)
    {
        if (!m_bDisabled)
        {
            base.OnTouchMove(x, y);
        }
    }

    public override void OnTouchEnd(int x, int y)
    {
        // A touch activates only from the ready state and only at positive coordinates. Presses
        // while active or cooling down are ignored.
        if (!m_bDisabled && x > 0 && y > 0 && m_buttonState == 0)
        {
            GetPage().OnMessage(GetID(), 1L);
            m_timerOn = m_extraInfo.m_fOnTime;
            m_buttonState = 1;
            m_Glow.SetActive(true);
            m_Image.GetComponent<SpriteRenderer>().sprite = m_extraInfo.m_hDepleted;
            m_Percent.GetComponent<Image>().sprite = m_extraInfo.m_hGfxOn;
            base.OnTouchEnd(x, y);
        }
    }

    public int GetState()
    {
        return m_buttonState;
    }

    public void SetState(int state)
    {
        // Masking keeps the state in 0 to 3. For example, 5 becomes 1.
        m_buttonState = state & 3;
    }

    public override bool OnInit(MenuItemBaseData pUserData)
    {
        // Without UserData the existing m_extraInfo is kept. On a first OnInit it is null and the
        // next line throws.
        if (pUserData.UserData != null)
        {
            m_extraInfo = (sCooldownExtraInfo)pUserData.UserData;
        }

        m_timerOn = m_extraInfo.m_fOnTime;
        m_timerCooldown = m_extraInfo.m_fCooldownTime;
        m_bSelectalbleByMove = true;
        m_buttonState = 0;
        m_fGlowScale = 0f;
        m_BoosterScale = 0f;
        m_Booster2Scale = 0f;

        // base.OnInit must run first, since it creates m_Plate and m_Glow, which are used below.
        base.OnInit(pUserData);
        m_Percent = Object.Instantiate(GameMaster.s_Instance.m_PowerUpPercent);
        m_Percent.transform.SetParent(m_Plate.transform, false);
        m_Percent.GetComponent<Image>().sprite = m_hGfx;
        m_Percent.GetComponent<Image>().fillAmount = 1;

        m_Glow.GetComponent<SpriteRenderer>().color = m_extraInfo.m_GlowColor;
        m_Boost1 = Object.Instantiate(GameMaster.s_Instance.m_PowerUpBoostTemplate);
        m_Boost2 = Object.Instantiate(GameMaster.s_Instance.m_PowerUpBoostTemplate);
        m_Boost1.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
        m_Boost1.transform.SetParent(m_Plate.transform, false);
        m_Boost2.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
        // The second boost sprite is flipped and later rotated the opposite way, mirroring the
        // first.
        m_Boost2.GetComponent<SpriteRenderer>().flipX = true;
        m_Boost2.transform.SetParent(m_Plate.transform, false);

        m_bDisabled = false;

        return true;
    }

    public override void OnTick(float fTimeStep)
    {
        if (m_buttonState == 2 && (GameMaster.s_Instance.isBooster()))
        {
            m_Boost1.SetActive(true);
            m_Boost2.SetActive(true);
            // Each booster's phase grows at 8 per second while it is on during cooldown and falls
            // back at the same rate otherwise. It is clamped between 0 and 2.1816616.
            m_BoosterScale += fTimeStep * 8f;

            if (m_BoosterScale > 2.1816616f)
            {
                m_BoosterScale = 2.1816616f;
            }
        }
        else
        {
            m_BoosterScale -= fTimeStep * 8f;

            if (m_BoosterScale < 0)
            {
                m_BoosterScale = 0;
            }
        }
        if (m_buttonState == 2 && (GameMaster.s_Instance.isBooster2()))
        {
            m_Boost1.SetActive(true);
            m_Boost2.SetActive(true);
            m_Booster2Scale += fTimeStep * 8f;

            if (m_Booster2Scale > 2.1816616f)
            {
                m_Booster2Scale = 2.1816616f;
            }
        }
        else
        {
            m_Booster2Scale -= fTimeStep * 8f;

            if (m_Booster2Scale < 0)
            {
                m_Booster2Scale = 0;
            }
        }

        // The boost sprites hide only once both phases have fallen back to 0, so they shrink out
        // after a booster ends.
        if (m_Booster2Scale == 0 && m_BoosterScale == 0)
        {
            m_BoosterAngle = 0f;
            m_Boost1.SetActive(false);
            m_Boost2.SetActive(false);
        }
        else
        {
            // Each phase adds 1.7 × sin(phase) to the scale. At the clamp, sin(2.1816616) ≈ 0.819,
            // so one booster gives about 1.39 and both give about 2.79.
            var scale = 1.7f * Mathf.Sin(m_BoosterScale) + 1.7f * Mathf.Sin(m_Booster2Scale);
            
            // Spins at 2 radians per second, converted to degrees for the Euler angle.
            m_BoosterAngle += fTimeStep * 2f;
            var rot = m_Boost1.transform.localScale;
            rot.x = rot.y = scale;
            m_Boost1.transform.localScale = rot;
            m_Boost2.transform.localScale = rot;
            rot.x = rot.y = 0.0f;
            rot.z = m_BoosterAngle * Mathf.Rad2Deg;
            m_Boost1.transform.localEulerAngles = rot;
            rot.z = -rot.z;
            m_Boost2.transform.localEulerAngles = rot;
        }

        switch (m_buttonState)
        {
            case 1:
                m_fGlowScale += fTimeStep * 10f;
                // The active period drains at 0.9 speed with style pack 1, so a 10 s active time
                // lasts about 11.1 s.
                m_timerOn -= fTimeStep * (GameMaster.s_Instance.GetCurrentStylePack() == 1 ? 0.9f : 1.0f);

                if (m_timerOn <= 0)
                {
                    GetPage().OnMessage(GetID(), 0L);
                    m_timerCooldown = m_extraInfo.m_fCooldownTime;
                    m_buttonState = 2;
                    m_RechargeRate = GameMaster.s_Instance.GetUpgradeRechange();
                    m_fGlowScale = 0;
                    m_Glow.SetActive(false);
                    
                    m_Image.GetComponent<SpriteRenderer>().sprite = m_extraInfo.m_hGfxCoolDown;
                    m_Percent.GetComponent<Image>().sprite = m_hGfx;
                }
                else
                {
                    var newPOS = m_Glow.transform.localScale;
                    // The glow pulses between scale 1.75 and 2.75 while active.
                    newPOS.x = newPOS.y = 2.25f + 0.5f * Mathf.Sin(m_fGlowScale);
                    m_Glow.transform.localScale = newPOS;
                    
                    // Shows the fraction of active time left. For example, 3 s left of 10 s gives
                    // a fill of 0.3.
                    m_Percent.GetComponent<Image>().fillAmount  = m_timerOn / m_extraInfo.m_fOnTime;
                }
                break;
            case 0:
                break;
            case 2:
                // Any booster replaces the upgrade rate with 1, and each booster on doubles it, so
                // both together give 4.
                float rechargeRate = GameMaster.s_Instance.isBooster() || GameMaster.s_Instance.isBooster2() ? 1.0f : m_RechargeRate;

                if (GameMaster.s_Instance.isBooster())
                {
                    rechargeRate *= 2.0f;
                }
                if (GameMaster.s_Instance.isBooster2())
                {
                    rechargeRate *= 2.0f;
                }

                // Style pack 2 speeds recharge by 10%; for example, with both boosters a 20 s
                // cooldown ends in 20/(4·1.1) ≈ 4.5 s.
                m_timerCooldown -= fTimeStep * rechargeRate * (GameMaster.s_Instance.GetCurrentStylePack() == 2 ? 1.10f : 1.0f);

                if (m_timerCooldown <= 0)
                {
                    m_timerOn = m_extraInfo.m_fOnTime;
                    m_buttonState = 0;
                    m_Percent.GetComponent<Image>().fillAmount = 1;
                }
                else
                {
                    // Shows the recharge progress. For example, 5 s left of a 20 s cooldown gives
                    // a fill of 0.75.
                    m_Percent.GetComponent<Image>().fillAmount = 1 - m_timerCooldown / m_extraInfo.m_fCooldownTime;
                }
                break;
            default:
                break;
        }

        base.OnTick(fTimeStep);

    }

    public float GetActiveTime()
    {
        return m_extraInfo.m_fOnTime;
    }

    public override void SetDisabled(bool bDisabled)
    {
        m_bDisabled = bDisabled;
    }

    public override void SetOnTime(float fOnTime)
    {
        // Passing 0 restores the configured active time.
        m_timerOn = fOnTime != 0 ? fOnTime : m_extraInfo.m_fOnTime;
    }

    public override void ResetOnTime()
    {
        m_timerOn = m_extraInfo.m_fOnTime;
    }

}
