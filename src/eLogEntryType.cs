public enum eLogEntryType
{
    /// <summary>
    /// The value is saved as one signed byte per log entry, so the order must not change.
    /// </summary>
    LET_LEGAL,
    LET_ILLEGAL,
    LET_RARE
};
