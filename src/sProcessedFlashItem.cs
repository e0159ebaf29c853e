/// <summary>
/// Processed flash item record: type, id, legality flag, and move-in, wait, drag, release and
/// move-out times.
/// </summary>
public struct sProcessedFlashItem
{
	public int				m_Type;
	public bool				m_bIllegal;
	public int				m_ItemId;
	public float			m_fMoveInTime;
	public float			m_fWaitTime;
	public float			m_fStartDragTime;
	public float			m_fReleaseTime;
    public float            m_fMoveOutTime;
}
