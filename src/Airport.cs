/*
 * Holds a static table with one row per airport and, in Initialize, loads the sprites each row
 * names. Each row's fixed fields are an index, a display name, a theme string, a flag, a
 * four-entry count array, a jagged array of ids, and twelve resource paths. Initialize reads the
 * path fields of every row and stores the loaded Sprite in the row's matching handle field. Any
 * code that reads the handles needs Initialize to have run first, since the table's constructors
 * do not load anything.
 */
using UnityEngine;

public class Airport
{
    /// <summary>
    /// Each row's first argument equals its position in the array (0 to 8), and rows 0 and 1 share
    /// the same name, theme and paths. In each row, the four counts equal the lengths of the inner
    /// arrays at the same positions. For example, row 2 has counts {5,5,5,4} and inner arrays of
    /// lengths 5, 5, 5 and 4. Row 0 has only one inner array, and its other three counts are 0, so
    /// code walking the inner arrays must be bounded by the counts. Row 8 passes null for its last
    /// five paths.
    /// </summary>
    public static sAirport[] s_aAirports = new sAirport[]
    {
        new sAirport(0, "Honolulu", "hawaii_theme2",   false, new int[]{ 4, 0, 0, 0 }, new int[][]{new int[]{ 0, 1, 2, 3 }}  , "honolulu/airport1", "honolulu/background_backdrop1_1", "honolulu/background_backdrop1_1a", "honolulu/background_backdrop1_2", "honolulu/background_backdrop1_4", "honolulu/background_Backdrop1_wall",  "honolulu/background_backdrop1_3", "honolulu/menu_daybackdrop1", "honolulu/menu_daybackdrop1a", "honolulu/menu_intro_illustration1", "honolulu/menu_nightbackdrop1", "honolulu/menu_nightbackdrop1a"),
        new sAirport(1, "Honolulu", "hawaii_theme2",   true,  new int[]{ 6, 4, 5, 4 }, new int[][]{new int[]{ 0, 1, 2, 3, 5, 4 }, new int[]{ 0, 1, 2, 3 }, new int[]{ 0, 1, 2, 3, 4 }, new int[]{ 0, 1, 2, 3 }}  , "honolulu/airport1", "honolulu/background_backdrop1_1", "honolulu/background_backdrop1_1a", "honolulu/background_backdrop1_2", "honolulu/background_backdrop1_4", "honolulu/background_Backdrop1_wall",  "honolulu/background_backdrop1_3", "honolulu/menu_daybackdrop1", "honolulu/menu_daybackdrop1a", "honolulu/menu_intro_illustration1", "honolulu/menu_nightbackdrop1", "honolulu/menu_nightbackdrop1a"),
        new sAirport(2, "Las Vegas",   "Vegas_theme",      true,  new int[]{ 5, 5, 5, 4 }, new int[][]{new int[]{ 0, 1, 2, 3, 6 }, new int[]{ 0, 1, 2, 3, 4 }, new int[]{ 0, 1, 2, 3, 4 }, new int[]{ 0, 1, 2, 3 }}  , "lasvegas/airport2", "lasvegas/background_backdrop2_1", "lasvegas/background_backdrop2_1a", "lasvegas/background_backdrop2_2", "lasvegas/background_backdrop2_4", "lasvegas/background_Backdrop2_wall",  "lasvegas/background_backdrop2_3", "lasvegas/menu_daybackdrop2", "lasvegas/menu_daybackdrop2a", "lasvegas/menu_intro_illustration2", "lasvegas/menu_nightbackdrop2", "lasvegas/menu_nightbackdrop2a"),
        new sAirport(3, "Chicago",     "Chigago_theme",    true,  new int[]{ 5, 4, 6, 4 }, new int[][]{new int[]{ 0, 1, 2, 3, 7 }, new int[]{ 0, 1, 2, 3 }, new int[]{ 0, 1, 2, 3, 4, 5 }, new int[]{ 0, 1, 2, 3 }}            , "chicago/airport3",  "chicago/background_backdrop3_1",  "chicago/background_backdrop3_1a",  "chicago/background_backdrop3_2",  "chicago/background_backdrop3_4",  "chicago/background_Backdrop3_wall",   "chicago/background_backdrop3_3",  "chicago/menu_daybackdrop3", "chicago/menu_daybackdrop3a", "chicago/menu_intro_illustration3", "chicago/menu_nightbackdrop3", "chicago/menu_nightbackdrop3a"),
        new sAirport(4, "Aspen",       "aspen2",           true,  new int[]{ 6, 4, 5, 4 }, new int[][]{new int[]{ 0, 1, 2, 3, 10, 11 }, new int[]{ 0, 1, 2, 3 }, new int[]{ 0, 1, 2, 3, 4 }, new int[]{ 0, 1, 2, 3 }}           , "aspen/airport4",    "aspen/background_backdrop4_1",    "aspen/background_backdrop4_1a",    "aspen/background_backdrop4_2",    "aspen/background_backdrop4_4",    "aspen/background_Backdrop4_wall",     "aspen/background_backdrop4_3",    "aspen/menu_daybackdrop4", "aspen/menu_daybackdrop4a", "aspen/menu_intro_illustration4", "aspen/menu_nightbackdrop4", "aspen/menu_nightbackdrop4a"),
        new sAirport(5, "London",      "london music2",    true,  new int[]{ 4, 5, 6, 4 }, new int[][]{new int[]{ 0, 1, 2, 3 }, new int[]{ 0, 1, 2, 3, 5 }, new int[]{ 0, 1, 2, 3, 4, 6 }, new int[]{ 0, 1, 2, 3 }}  , "london/airport5",   "london/background_backdrop5_1",   "london/background_backdrop5_1a",   "london/background_backdrop5_2",   "london/background_backdrop5_4",   "london/background_Backdrop5_wall",    "london/background_backdrop5_3",   "london/menu_daybackdrop5", "london/menu_daybackdrop5a", "london/menu_intro_illustration5", "london/menu_nightbackdrop5", "london/menu_nightbackdrop5a"),
        new sAirport(6, "North Pole",  "ChristmasScanner", false, new int[]{ 1, 0, 1, 0 }, new int[][]{new int[]{ 12 }, new int[0], new int[]{ 7 }, new int[0]}                                          , "northpole/airport6","northpole/background_backdrop6_1","northpole/background_backdrop6_1a","northpole/background_backdrop6_2","northpole/background_backdrop6_4","northpole/background_Backdrop6_wall", "northpole/background_backdrop6_3","northpole/menu_daybackdrop6", "northpole/menu_daybackdrop6a", "northpole/menu_intro_illustration6", "northpole/menu_nightbackdrop6", "northpole/menu_nightbackdrop6a"),
        new sAirport(7, "Moon Base",   "moon",             true,  new int[]{ 4, 4, 7, 4 }, new int[][]{new int[]{ 0, 1, 2, 3 }, new int[]{ 0, 1, 2, 3 }, new int[]{ 0, 1, 2, 3, 4, 8, 9 }, new int[]{ 0, 1, 2, 3 }}, "moonbase/airport7",  "moonbase/background_backdrop7_1", "moonbase/background_backdrop7_1a", "moonbase/background_backdrop7_2", "moonbase/background_backdrop7_4", "moonbase/background_Backdrop7_wall",  "moonbase/background_backdrop7_3", "moonbase/menu_daybackdrop7", "moonbase/menu_daybackdrop7a", "moonbase/menu_intro_illustration7", "moonbase/menu_nightbackdrop7", "moonbase/menu_nightbackdrop7a"),
        new sAirport(8, "R&D Lab",     "Scanner Simple",   false, new int[]{ 4, 4, 4, 0 }, new int[][]{new int[]{13, 14, 15, 16}, new int[]{6, 7, 8, 9}, new int[]{10, 11, 12, 13}, new int[0]}, "lab/airport2", "lab/background_backdrop2_1", "lab/background_backdrop2_1a", "lab/background_backdrop2_2", "lab/background_backdrop2_4", "lab/background_Backdrop2_wall", "lab/background_backdrop2_3", null, null, null, null, null)
    };

    // Use this for initialization
    public static void Initialize()
    {
        // Loops over every row in table order, with no early exit. Resources.Load returns null
        // when no asset of type Sprite exists at the path, so a wrong path leaves the handle null
        // rather than throwing.
        for( int a = 0; a < s_aAirports.Length; a++ )
        {
            // Every path is resolved under the Sprites resource folder. For example,
            // "honolulu/airport1" is loaded from "Sprites/honolulu/airport1". Writing through the
            // array index updates the stored element itself, whether sAirport is a class or a
            // struct.
            s_aAirports[a].m_hAirPort = Resources.Load("Sprites/" + s_aAirports[a].m_AirPortName, typeof(Sprite)) as Sprite;
            s_aAirports[a].m_hBg1 = Resources.Load("Sprites/" + s_aAirports[a].m_Bg1Name, typeof(Sprite)) as Sprite;
            s_aAirports[a].m_hBg1Top = Resources.Load("Sprites/" + s_aAirports[a].m_Bg1TopName, typeof(Sprite)) as Sprite;
            s_aAirports[a].m_hGangway = Resources.Load("Sprites/" + s_aAirports[a].m_GangwayName, typeof(Sprite)) as Sprite;
            s_aAirports[a].m_hWall = Resources.Load("Sprites/" + s_aAirports[a].m_WallName, typeof(Sprite)) as Sprite;
            s_aAirports[a].m_hWallRight = Resources.Load("Sprites/" + s_aAirports[a].m_WallRightName, typeof(Sprite)) as Sprite;
            s_aAirports[a].m_hWallBottom = Resources.Load("Sprites/" + s_aAirports[a].m_WallBottomName, typeof(Sprite)) as Sprite;
            // Only these five loads are guarded by a null check. The seven loads above run
            // unconditionally, so each row must supply a non-null name for them. A row whose name
            // for a guarded load is null keeps that handle at its default.
            if( s_aAirports[a].m_DayBackdropName != null )
            {
                s_aAirports[a].m_hDayBackdrop = Resources.Load("Sprites/" + s_aAirports[a].m_DayBackdropName, typeof(Sprite)) as Sprite;
            }
            if( s_aAirports[a].m_BackdropBottomName != null )
            {
                s_aAirports[a].m_hBackdropBottom = Resources.Load("Sprites/" + s_aAirports[a].m_BackdropBottomName, typeof(Sprite)) as Sprite;
            }
            if( s_aAirports[a].m_MenuAgentsName != null )
            {
                s_aAirports[a].m_hMenuAgents = Resources.Load("Sprites/" + s_aAirports[a].m_MenuAgentsName, typeof(Sprite)) as Sprite;
            }
            if( s_aAirports[a].m_NightBackdropName != null )
            {
                s_aAirports[a].m_hNightBackdrop = Resources.Load("Sprites/" + s_aAirports[a].m_NightBackdropName, typeof(Sprite)) as Sprite;
            }
            if( s_aAirports[a].m_NightBackdropBottomName != null )
            {
                s_aAirports[a].m_hNightBackdropBottom = Resources.Load("Sprites/" + s_aAirports[a].m_NightBackdropBottomName, typeof(Sprite)) as Sprite;
            }
        }
    }
}
