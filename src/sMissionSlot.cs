/*
 * Holds one mission slot: the constructor copies its type, career and challenge start button ids
 * with their analytics ids, title, level, airport and career day count, while the button and
 * GameObject fields are left for the caller to fill.
 */
using UnityEngine;

public class sMissionSlot
{
  public int m_Type;
  public int m_CareerDayStartButtonId;
  public int m_CareerDayStartAnalyticsButtonId;
  public int m_ChallengeDayStartButtonId;
  public int m_ChallengeDayStartAnalyticsButtonId;
  public string m_pszTitle;
  public int m_Level;
  public int m_Airport;
  public int m_nCareerDays;
  /// <summary>
  /// A fixed 2 by 5 grid whose entries stay null until assigned.
  /// </summary>
  public MenuButtonItem[,] m_aaPlayButtons = new MenuButtonItem[2, 5];
  public MenuButtonItem m_pXRayShopButton;
  public GameObject m_SlotHeader;
  public GameObject m_SlotBody;
  public GameObject m_SlotFooter;
  public GameObject m_SlotTitle;
  public GameObject m_SlotInfo;

  public sMissionSlot(int type, int bi, int abi, int cbi, int cabi, string title, int level, int airport, int days)
  {
    m_Type = type;
    m_CareerDayStartButtonId = bi;
    m_CareerDayStartAnalyticsButtonId = abi;
    m_ChallengeDayStartButtonId = cbi;
    m_ChallengeDayStartAnalyticsButtonId = cabi;
    m_pszTitle = title;
    m_Level = level;
    m_Airport = airport;
    m_nCareerDays = days;
  }
}
