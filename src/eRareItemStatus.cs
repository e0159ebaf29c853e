public enum eRareItemStatus
{
    /// <summary>
    /// The value is saved as one signed byte per log entry, so the order must not change.
    /// </summary>
    RIS_INTRODUCED,
    RIS_FOUND,
    RIS_SOLD
};
