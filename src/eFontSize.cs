public enum eFontSize
{
    /// <summary>
    /// Each value is the y offset of a button label, as passed to MenuButtonItem.SetText, taken
    /// from the offsets the other lab pages pass for labels of that size.
    /// </summary>
    CD_FONT_LARGE = 28,
    CD_FONT_SMALL = 26,
    CD_FONT_MICRO = 12
};
