public enum eAudioKeys
{
    /// <summary>
    /// Each value is the analytics button id of a lab button, taken from the eGlobalButtonIds entry
    /// for the same button.
    /// </summary>
    POPUP_BUTTON = (int)eGlobalButtonIds.PAUSE_RESUME,
    MENU_GO = (int)eGlobalButtonIds.PAUSE_MAINMENU,
    MENU_RESTART = (int)eGlobalButtonIds.PAUSE_RESTART,
    SIMULATION_BUTTON = (int)eGlobalButtonIds.RESULTS_PLAY,
    SIMULATION_BUTTON_VERY_HARD = (int)eGlobalButtonIds.RESULTS_MISSION_SELECT,
    SIMULATION_BUTTON_EASY = (int)eGlobalButtonIds.RESULTS_REPLAY,
    MENU_LOGBOOK = (int)eGlobalButtonIds.FRONT_LOG_BOOK,
    MENU_QUIT = (int)eGlobalButtonIds.FRONT_LOG_OUT,
    ACHIEVEMENTS_BUTTON = (int)eGlobalButtonIds.FRONT_ACHIEVEMENTS
};
