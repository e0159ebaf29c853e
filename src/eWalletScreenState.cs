/// <summary>
/// Wallet screen states, where WSS_OFF is zero and so the default value.
/// </summary>
public enum eWalletScreenState
{
	WSS_OFF,
	WSS_MOVE_IN,
	WSS_MOVE_OUT,
	WSS_IDLE
}
