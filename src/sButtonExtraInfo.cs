/*
 * Holds one button option, m_bSelectableByMove, which defaults to true.
 */
using UnityEngine;
using UnityEngine.UI;

public class sButtonExtraInfo
{
  public sButtonExtraInfo()
  {
    m_bSelectableByMove = true;
  }
  public bool m_bSelectableByMove;

};
