public enum eHudState
{
    /// <summary>
    /// HS_WAIT_NEXT is 0 and is the default value.
    /// </summary>
    HS_WAIT_NEXT,
    HS_MOVE_IN,
    HS_RUNNING,
    HS_MOVE_OUT,
    HS_TIMES_UP,
    HS_TIMES_UP_2
};
