/// <summary>
/// Log entry record holding item id, type, new flag, status and display height.
/// </summary>
public struct sLogEntry
{
	public int					m_ItemId;
	public eLogEntryType		m_Type;
	public bool					m_bIsNew;
	public eRareItemStatus		m_Status;
	public int					m_ItemHeight;
}
