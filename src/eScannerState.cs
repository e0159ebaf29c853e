public enum eScannerState
{
    /// <summary>
    /// The order follows eConveyState.
    /// </summary>
    SS_ROLL_RIGHT,
    SS_ROLL_LEFT,
    SS_STOP
};
