/// <summary>
/// Two state display modes: steady display is zero and blinking is one.
/// </summary>
public enum eStateInfoDisplay
{
	SID_DISPLAY,
	SID_BLINK
};
