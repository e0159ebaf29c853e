public enum ePowerUps
{
    /// <summary>
    /// Each value is also the id of its scanner button in IngameMenu and the ItemId of its shop
    /// slot. IID_XRAY through IID_HOLDING_PEN are the 13 upgrades.
    /// </summary>
    IID_XRAY,
    IID_SPEEDUP,
    IID_TIMEWARP,
    IID_RECHARGE,
    IID_RECHARGE_ROBOT,
    IID_BAGLIGHTENER,
    IID_MONITOR_WARNING,
    IID_JAM,
    IID_SMART_XRAY,
    IID_ULTRA_XRAY,
    IID_ULTIMATE_XRAY,
    IID_SCANNER_MONITOR,
    IID_HOLDING_PEN,

    /// <summary>
    /// An empty upgrade slot. It comes after the upgrades, so it is not 0.
    /// </summary>
    IID_NONE
};
