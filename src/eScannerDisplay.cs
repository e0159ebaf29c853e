public enum eScannerDisplay
{
    /// <summary>
    /// SD_GUNS is 0 and is the default value.
    /// </summary>
    SD_GUNS,
    SD_ILLEGALITEM,
    SD_ILLEGALITEMQUE,
    SD_SECURITYBREACH,
    SD_SECURITYALERT,
    SD_FALSEALARM
};
