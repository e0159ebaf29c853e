public enum eIconStates
{
    /// <summary>
    /// IS_HIDE is 0 and is the default value.
    /// </summary>
    IS_HIDE,
    IS_WIPEIN,
    IS_SHOW,
    IS_WIPEOUT
};
