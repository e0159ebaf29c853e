using UnityEngine;

/// <summary>
/// One airport row of Airport.s_aAirports: its id and name, its passenger lists and the names of
/// its art, with the sprite handles that Airport.Initialize loads from those names.
/// </summary>
public class sAirport
{
    public int m_Id;
    public string m_pszName;
    public string m_pszMusic;

    /// <summary>
    /// Per difficulty, m_aaPassengers lists the passenger definition indices this airport allows and
    /// m_anPassengers gives how many of them are valid.
    /// </summary>
    public int[] m_anPassengers;
    public int[][] m_aaPassengers;

    public string m_AirPortName;
    public string m_Bg1Name;
    public string m_Bg1TopName;
    public string m_GangwayName;
    public string m_WallName;
    public string m_WallRightName;
    public string m_WallBottomName;

    /// <summary>
    /// These five names may be null; their handles then stay unset.
    /// </summary>
    public string m_DayBackdropName;
    public string m_BackdropBottomName;
    public string m_MenuAgentsName;
    public string m_NightBackdropName;
    public string m_NightBackdropBottomName;

    public Sprite m_hAirPort;
    public Sprite m_hBg1;
    public Sprite m_hBg1Top;
    public Sprite m_hGangway;
    public Sprite m_hWall;
    public Sprite m_hWallRight;
    public Sprite m_hWallBottom;
    public Sprite m_hDayBackdrop;
    public Sprite m_hBackdropBottom;
    public Sprite m_hMenuAgents;
    public Sprite m_hNightBackdrop;
    public Sprite m_hNightBackdropBottom;

    /// <summary>
    /// The flag is not kept, as nothing reads it back.
    /// </summary>
    public sAirport(int id, string name, string music, bool bFlag, int[] anPassengers, int[][] aaPassengers, string airPort, string bg1, string bg1Top, string gangway, string wall, string wallRight, string wallBottom, string dayBackdrop, string backdropBottom, string menuAgents, string nightBackdrop, string nightBackdropBottom)
    {
        m_Id = id;
        m_pszName = name;
        m_pszMusic = music;
        m_anPassengers = anPassengers;
        m_aaPassengers = aaPassengers;
        m_AirPortName = airPort;
        m_Bg1Name = bg1;
        m_Bg1TopName = bg1Top;
        m_GangwayName = gangway;
        m_WallName = wall;
        m_WallRightName = wallRight;
        m_WallBottomName = wallBottom;
        m_DayBackdropName = dayBackdrop;
        m_BackdropBottomName = backdropBottom;
        m_MenuAgentsName = menuAgents;
        m_NightBackdropName = nightBackdrop;
        m_NightBackdropBottomName = nightBackdropBottom;
    }
}
