/// <summary>
/// Challenge kinds numbered from zero, with SCI_NONE first and thus the default.
/// </summary>
public enum eSimChallenge
{
    SCI_NONE,
    SCI_ASSESSMENT,
    SCI_ACCURACY,
    SCI_LOW_PREVALENCE,
    SCI_NEW_INTEL_HIGHLIGHT,
    SCI_NEW_INTEL_ADDED,
    SCI_NEW_INTEL_REMOVED,
    SCI_SPEED
};
