/// <summary>
/// Wipe states numbered from zero, with WS_IDLE as the default.
/// </summary>
public enum eWipeState
{
    WS_IDLE,
	WS_WIPEIN,
	WS_WIPENEW,
	WS_WIPEBACK
};
