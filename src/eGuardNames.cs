public enum eGuardNames
{
    /// <summary>
    /// Each value indexes GameMaster's three guards, in the order of eGuardMode: the queue, the
    /// scanner and the end of the belt.
    /// </summary>
    GUARD_START,
    GUARD_CHECK,
    GUARD_END
};
