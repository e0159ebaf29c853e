/*
 * sBlinkExtraInfo carries, through MenuItemBaseData.UserData, the on and depleted sprites, the
 * glow sprite and color, the on time and a blink budget. MenuBlinkItem is a non-interactive item.
 * StartBlink swaps in the on sprite and shows a pulsing glow, and once m_fOnTime seconds have
 * passed OnTick calls StopBlink. Each finished blink spends one from the budget. At zero the
 * depleted sprite is shown and StartBlink does nothing more.
 */
using UnityEngine;

public class sBlinkExtraInfo
{
  public sBlinkExtraInfo(Sprite hGfxOn, Sprite hGfxDepleted, Sprite hGlowGfx, Color GlowColor, float fOnTime, int nMaxBlink)
  {
    m_hGfxOn = hGfxOn;
    m_hGlowGfx = hGlowGfx;
    m_GlowColor = GlowColor;
    m_hGfxDepleted = hGfxDepleted;
    m_fOnTime = fOnTime;
    m_nMaxBlink = nMaxBlink;
  }

  public Sprite m_hGlowGfx;
  public Sprite m_hGfxOn;
  public Sprite m_hGfxDepleted;

  public Color m_GlowColor;
  public int m_nMaxBlink;

  public float m_fOnTime;
};


public class MenuBlinkItem : MenuEffectItem
{
  private float m_timerOn = 0;
  private sBlinkExtraInfo m_extraInfo;
  private bool m_bRunning;
  private float m_fGlowScale;
  private int m_nBlinks;

  public MenuBlinkItem()
  {
    m_bRunning = false;
  }

  public override bool isInteractive()
  {
    return false;
  }

  public void StartBlink()
  {
    // Does nothing if a blink is already running or the budget is spent. A negative m_nMaxBlink
    // never counts down, because StopBlink only decrements positive values, so it allows unlimited
    // blinks.
    if (m_bRunning == false && m_nBlinks != 0)
    {
      m_timerOn = m_extraInfo.m_fOnTime;
      m_bRunning = true;
      m_fGlowScale = 0.0f;
      m_Image.GetComponent<SpriteRenderer>().sprite = m_extraInfo.m_hGfxOn;
      m_Glow.SetActive(true);
    }
  }

  public void StopBlink()
  {
    // Ends the warning loop sound whenever a blink stops, whether by timeout or by a direct call.
    GameMaster.s_Instance.StopSoundFx(eSounds.GMS_WARNING_LOOP);

    m_bRunning = false;
    if (m_nBlinks > 0)
    {
      --m_nBlinks;
    }
    m_Image.GetComponent<SpriteRenderer>().sprite = m_nBlinks == 0 ? m_extraInfo.m_hGfxDepleted : m_hGfx;
    m_Glow.SetActive(false);
  }

  public bool isBlink()
  {
    return m_bRunning;
  }

  public override void Reset()
  {
    m_bRunning = false;
    m_nBlinks = m_extraInfo.m_nMaxBlink;
    // These null checks exist because OnInit calls Reset before base.OnInit.
    if (m_Glow != null)
    {
      m_Glow.SetActive(false);
    }
    if (m_Image != null)
    {
      m_Image.GetComponent<SpriteRenderer>().sprite = m_hGfx;
    }
  }
  public override void ResetOnTime()
  {
  }

  public override bool OnInit(MenuItemBaseData pUserData)
  {
    // The first init must pass an sBlinkExtraInfo, since Reset reads m_extraInfo right away. A
    // later init with null UserData keeps the previous info.
    if (pUserData.UserData != null)
    {
      m_extraInfo = (sBlinkExtraInfo)pUserData.UserData;
    }

    Reset();
    base.OnInit(pUserData);
    m_Glow.GetComponent<SpriteRenderer>().color = m_extraInfo.m_GlowColor;

    return true;
  }

  public override void OnTick(float fTimeStep)
  {
    if (m_bRunning == true)
    {
      m_timerOn -= fTimeStep;
      if (m_timerOn <= 0)
      {
        StopBlink();
      }
      //blink logic
      m_fGlowScale += fTimeStep * 10.0f;
      Vector3 scale = m_Glow.transform.localScale;
      // The glow scale swings between 1.75 and 2.75, with a period of about 0.63 seconds at 10
      // radians per second.
      scale.x = scale.y = 2.25f + 0.5f * Mathf.Sin(m_fGlowScale);
      m_Glow.transform.localScale = scale;
    }
    base.OnTick(fTimeStep);
  }
}
