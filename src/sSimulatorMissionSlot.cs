/*
 * Stores one simulator mission slot: type, star count, unlock age, title, level, airport and
 * career-day count, all set only by the constructor.
 */
using UnityEngine;

public class sSimulatorMissionSlot {
    public int        m_Type                 = 0;
    public int        m_Stars                = 0;
    public double     m_fUnlockAge           = 0;
    public string     m_pszTitle             = null;
    public int        m_Level                = 0;
    public eAirports  m_Airport;
    public int        m_nCareerDays          = 0;

    /// <summary>
    /// The constructor leaves these scene object references null.
    /// </summary>
    public GameObject m_SlotHeader           = null;
    public GameObject m_SlotBody             = null;
    public GameObject m_SlotFooter           = null;
    public GameObject m_SlotTitle            = null;
    public GameObject m_SlotInfo             = null;
    public GameObject m_SlotLock             = null;
    /// <summary>
    /// The array holds ten play-button slots, all null when constructed.
    /// </summary>
    public MenuButtonItem[] m_aaPlayButtons  = new MenuButtonItem[10];

    public sSimulatorMissionSlot(int type, int nStars, double fUnlockAge, string title, int level, eAirports airport, int days) {
        m_Type        = type;
        m_Stars       = nStars;
        m_fUnlockAge  = fUnlockAge;
        m_pszTitle    = title;
        m_Level       = level;
        m_Airport     = airport;
        m_nCareerDays = days;
    }
}
