public enum eIllegalItemPopUpState
{
    /// <summary>
    /// IIPS_IDLE is 0 and is the default value.
    /// </summary>
    IIPS_IDLE,
    IIPS_IN,
    IIPS_FULL,
    IIPS_OUT
};
