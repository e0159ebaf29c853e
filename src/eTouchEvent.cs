/// <summary>
/// Touch phases numbered zero to three: begin, move, end and cancel.
/// </summary>
public enum eTouchEvent
{
    TE_BEGIN,
    TE_MOVE,
    TE_END,
    TE_CANCEL
};
