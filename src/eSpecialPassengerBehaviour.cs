/// <summary>
/// Passenger behaviours run from zero to four, with SPB_RANDOM set apart as minus one.
/// </summary>
public enum eSpecialPassengerBehaviour
{
    SPB_NONE = 0,
    SPB_FIRST_CLASS,
    SPB_HOLD,
    SPB_MUST_FASTTRACK,
    SPB_MARSHAL,
    SPB_RANDOM = -1
};
