/*
 * Keeps the player's item log: seen flags for 406 legal, 344 illegal and 40 rare items, an ordered
 * list of entries, and running pixel heights per category that the log book layout reads through
 * the getters. AddEntry records first sightings and fires notifications, tips and count
 * achievements. RareItemFound and RareItemSold move rare entries from introduced to found to sold,
 * and GetNotFoundRareItem picks a rare item to spawn. Save writes flags and entries into one
 * chunk; Load reads them back and rebuilds heights and counters from the item definitions, because
 * those are not stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LogBook
{
    int							m_Height;
    int                         m_LegalHeight;
    int                         m_IllegalHeight;
    int							m_RareHeight;

    /// <summary>
    /// Height used for a rare entry while it is still only introduced, in place of its sprite
    /// height.
    /// </summary>
    int							m_RareUnSeenHeight;

    int							m_nLegal;
    int							m_nIllegal;
    int							m_nRare;

	bool[]						m_abSeenLegalItems = new bool[406];
	bool[]						m_abSeenIllegalItems = new bool[344];
	bool[]						m_abSeenRareItems = new bool[40];

	/// <summary>
	/// Maps a rare item ID to its position in m_lLog. It is only meaningful for IDs whose rare flag
	/// is set; other slots hold 0.
	/// </summary>
	int[]						m_aRareItemLogIndex = new int[40];
	List<sLogEntry>				m_lLog = new List<sLogEntry>();

    /// <summary>
    /// Call only for a rare item already in the log. The section height grows by the sprite height
    /// minus the placeholder height only on the step from introduced, so repeated calls or sold
    /// items add nothing. Found items are then counted across all 40; sold items no longer count,
    /// and the achievement fires at 20 or more.
    /// </summary>
    public void RareItemFound(int ItemId)
    {
        if (m_lLog[m_aRareItemLogIndex[ItemId]].m_Status == eRareItemStatus.RIS_INTRODUCED)
        {
            m_RareHeight += m_lLog[m_aRareItemLogIndex[ItemId]].m_ItemHeight - m_RareUnSeenHeight;
        }

        // Read, change and write back, because a List indexer hands out a copy when the element is
        // a struct.
        sLogEntry logEntry = m_lLog[m_aRareItemLogIndex[ItemId]];
        logEntry.m_Status = eRareItemStatus.RIS_FOUND;
        m_lLog[m_aRareItemLogIndex[ItemId]] = logEntry;

        int FoundRareItems = 0;
        for (int m=0; m<40; m++)
        {
            if (m_abSeenRareItems[m] && m_lLog[m_aRareItemLogIndex[m]].m_Status == eRareItemStatus.RIS_FOUND)
                FoundRareItems++;
        }
        if (FoundRareItems >= 20)
        {
            GameMaster.s_Instance.CompleteAchievement(eAchievements.AI_TREASURE_HUNTER);
        }
    }

    public void RareItemSold(int ItemId)
    {
        sLogEntry logEntry = m_lLog[m_aRareItemLogIndex[ItemId]];
        logEntry.m_Status = eRareItemStatus.RIS_SOLD;
        m_lLog[m_aRareItemLogIndex[ItemId]] = logEntry;

        int SoldRareItems = 0;
        for (int m = 0; m < 40; m++)
        {
            if (m_abSeenRareItems[m] && m_lLog[m_aRareItemLogIndex[m]].m_Status == eRareItemStatus.RIS_SOLD)
                SoldRareItems++;
        }

        // Completes only when every one of the 40 rare items is in sold status.
        if (SoldRareItems == 40)
        {
            GameMaster.s_Instance.CompleteAchievement(eAchievements.AI_SALESMAN);
        }
    }

	// Add entry if it is not already in the log
    // returns TRUE if a new entry was added
    public bool	AddEntry(int ItemId, eLogEntryType Type, Sprite hBox)
	{
		bool bNewEntry = false;
		// An already-seen ID is ignored, and any other entry type falls through with nothing
		// recorded.
		if (	( ( Type == eLogEntryType.LET_RARE ) && ( !m_abSeenRareItems[ ItemId ] ) ) ||
				( ( Type == eLogEntryType.LET_LEGAL ) && ( !m_abSeenLegalItems[ ItemId ] ) ) ||
				( ( Type == eLogEntryType.LET_ILLEGAL ) && ( !m_abSeenIllegalItems[ ItemId ] ) ) )
		{
            // Only illegal and rare items raise the new-items notice and return true; a new legal
            // entry is logged silently and returns false.
            if (Type != eLogEntryType.LET_LEGAL)
            {
                IngameMenu.s_Instance.NewItems(true, Type == eLogEntryType.LET_RARE);
                bNewEntry = true;
            }

			sLogEntry entry = new sLogEntry();
			entry.m_ItemId = ItemId;
			entry.m_Type = Type;
			entry.m_bIsNew = true;
            entry.m_Status = eRareItemStatus.RIS_INTRODUCED;

            // Each entry adds its sprite height plus 112 (16 border, 32 title, 64 divider); a
            // 200-high sprite adds 312.
            m_Height += (int)hBox.rect.height + /*Plate border*/ 16 + /*Plate title*/ 32 + /*Divider*/ 64;
            switch (Type)
            {
				case eLogEntryType.LET_ILLEGAL:
					m_abSeenIllegalItems[ ItemId ] = true;
                    m_IllegalHeight += (int)hBox.rect.height + /*Plate border*/ 16 + /*Plate title*/ 32 + /*Divider*/ 64;
                    m_nIllegal++;
                    // The log book tip is offered when the fourth illegal item is logged, and only
                    // outside simulator mode.
                    if (m_nIllegal == 4 && !GameMaster.s_Instance.GetSimulatorMode())
                    {
                        Tutorial.s_Instance.InitTutorial(
                            (int)eTutorialId.TID_LOG_BOOK, "TIP", "<size=40><color=#4d4da1ff>LOG BOOK</color></size>\n\nA new Item has been added\nto your Logbook!\n \nWhenever a new item is added,\ntap your logbook to open it up\nand see what to watch for!", 18, false, true, false);
                    }
                    // Achievement checks use >=, so they run again on every later entry past 95.
                    if (m_nIllegal >= 95)
                    {
                        GameMaster.s_Instance.CompleteAchievement(eAchievements.AI_ULTIMATE_IMPOUND);
                    }
                    break;
				case eLogEntryType.LET_LEGAL:
					m_abSeenLegalItems[ ItemId ] = true;
                    m_LegalHeight += (int)hBox.rect.height + /*Plate border*/ 16 + /*Plate title*/ 32 + /*Divider*/ 64;
                    m_nLegal++;
                    if (m_nLegal >= 95)
                    {
                        GameMaster.s_Instance.CompleteAchievement(eAchievements.AI_LEGAL_LIMIT);
                    }
                    break;
				case eLogEntryType.LET_RARE:
					m_abSeenRareItems[ ItemId ] = true;
					// Records the index the entry will take, since the entry is added at the end
					// of the list below.
					m_aRareItemLogIndex[ ItemId ] = m_lLog.Count;
                    // Rare entries start at the placeholder height; RareItemFound later adds the
                    // difference up to the real sprite height.
                    m_RareHeight += m_RareUnSeenHeight + /*Plate border*/ 16 + /*Plate title*/ 32 + /*Divider*/ 64;
                    Tutorial.s_Instance.InitTutorial(
                        (int)eTutorialId.TID_NEW_RARE_ITEM, "TIP", "<size=40><color=#4d4da1ff>RARE ITEM</color></size>\n\nA rare item\nhas been detected!\n\nGo to your logbook\nto check it out.\n\nTry to find them all!", 19, false, true, false);
                    m_nRare++;
					break;
			}
            // Stores the bare sprite height, without the 112 of plate extras, for RareItemFound to
            // use.
            entry.m_ItemHeight = (int)hBox.rect.height;
            m_lLog.Add(entry);
        }
		return (bNewEntry);
	}

	/// <summary>
	/// Clears the new flag on every entry, writing each copy back into the list.
	/// </summary>
	public void ClearNewItemMarks( )
	{
		for ( int m=0; m<m_lLog.Count; m++ )
		{
			sLogEntry entry = m_lLog[m];
			entry.m_bIsNew = false;
			m_lLog[m] = entry;
		}
	}

    public int GetLegalHeight() { return m_LegalHeight; }
    public int GetIllegalHeight() { return m_IllegalHeight; }
    public int GetRareHeight() { return m_RareHeight; }
    public int GetNumEntries() { return m_lLog.Count; }
	public sLogEntry GetEntry( int iIndex ) { return m_lLog[ iIndex ]; }
    public int GetNumLegalItems() { return m_nLegal; }
    public int GetNumIllegalItems() { return m_nIllegal; }

    /// <summary>
    /// Builds a list of rare items that are neither found nor sold. Introduced items always
    /// qualify, and each never-seen item qualifies with a one-in-four chance on this call. One
    /// candidate is picked uniformly; if there are none, null is returned.
    /// </summary>
    public sBaggageItemDefinition GetNotFoundRareItem()
    {
        sBaggageItemDefinition pBaggageItemDef = null;

        int[] ValidNotFoundItems = new int[40];
        int nValidNotFoundItems = 0;

        for (int eRareItem = 0; eRareItem < 40; eRareItem++)
        {
            if (m_abSeenRareItems[eRareItem] && m_lLog[m_aRareItemLogIndex[eRareItem]].m_Status == eRareItemStatus.RIS_FOUND)
            {
                continue;
            }

            if ((m_abSeenRareItems[eRareItem] && m_lLog[m_aRareItemLogIndex[eRareItem]].m_Status == eRareItemStatus.RIS_INTRODUCED) ||
                (!m_abSeenRareItems[eRareItem] && UnityEngine.Random.Range(0.0f, 1.0f) < 0.25f))
            {
                ValidNotFoundItems[nValidNotFoundItems++] = eRareItem;
            }
        }

        if (nValidNotFoundItems > 0)
        {
            // Random.Range with int arguments excludes the upper bound, so the index stays below
            // the count.
            int RareItemId = ValidNotFoundItems[UnityEngine.Random.Range(0, nValidNotFoundItems)];
            if (RareItemId >= 0 && RareItemId < 40)
            {
                pBaggageItemDef = BaggageItem.GetRareItemDef(RareItemId);
            }
            else
            {
                Debug.LogFormat("RareItemId out of range {0}", RareItemId);
            }
        }

        return pBaggageItemDef;
    }

    /// <summary>
    /// Layout: the total entry count, then the illegal, legal and rare flags, each as a count
    /// followed by one byte per flag, then the entry count again and, for each entry, its ID, type
    /// byte and status byte. Load reads the same order.
    /// </summary>
    public void Save(uint chunkId, IFFWriter saver)
	{
        saver.BeginChunk(chunkId);
        saver.WriteU32((uint)m_lLog.Count);
		saver.WriteU32(344);
		for ( int m=0; m<344; m++ )
		{
			saver.WriteU8((byte)(m_abSeenIllegalItems[m] ? 1:0));
		}
		saver.WriteU32(406);
		for ( int m=0; m<406; m++ )
		{
			saver.WriteU8((byte)(m_abSeenLegalItems[m]?1:0));
		}
		saver.WriteU32(40);
		for ( int m=0; m<40; m++ )
		{
			saver.WriteU8((byte)(m_abSeenRareItems[m]?1:0));
		}
		saver.WriteU32((uint)m_lLog.Count);
		for ( int m=0; m<m_lLog.Count; m++ )
		{
			// The ID is narrowed to 16 bits before being written as 32 bits, so IDs above 65535
			// lose their high bits.
			saver.WriteU32( ( ushort )m_lLog[m].m_ItemId );
			saver.WriteU8( ( byte )m_lLog[m].m_Type );
            saver.WriteU8( ( byte )m_lLog[m].m_Status );
		}
        saver.EndChunk();
    }

	public string GetLogBookSaveData( )
	{
		return string.Empty;
	}

	public void	LoadLog( )
	{
	}

	/// <summary>
	/// Appends to the current list and adds to the counters and heights, so it expects an empty
	/// log. Rare indices are set from the loop position, which matches the list position only in
	/// that case.
	/// </summary>
	public void Load( MEMFile rFile, bool bLegacy )
	{
		int nLogEntries;

		nLogEntries = ( int )rFile.ReadU32();
		int CountSeenIllegal = ( int )rFile.ReadU32();
		// Each flag block is count-prefixed: flags beyond the array size are read and dropped, and
		// a shorter block leaves the remaining flags unchanged. A flag counts as seen only when
		// its byte is exactly 1.
		for (int i=0; i<CountSeenIllegal; i++ )
		{
            bool bIsSeen = ( rFile.ReadS8() == 1 );
			if (i < 344)
			{
				m_abSeenIllegalItems[ i ] = bIsSeen;
			}
		}
		int CountSeenLegal = ( int )rFile.ReadU32();
		for (int i=0; i<CountSeenLegal; i++ )
		{
			bool bIsSeen = ( rFile.ReadS8() == 1 );
			if (i < 406)
			{
				m_abSeenLegalItems[ i ] = bIsSeen;
			}
		}
		int CountSeenRare = ( int )rFile.ReadU32();
		for (int i=0; i<CountSeenRare; i++ )
		{
			bool bIsSeen = ( rFile.ReadS8() == 1 );
			if (i < 40)
			{
				m_abSeenRareItems[ i ] = bIsSeen;
			}
		}
		int CountLogEntries = ( int )rFile.ReadU32();
		// Stops at the smaller of the two stored entry counts.
		for ( int m=0; m<CountLogEntries && m<nLogEntries; m++ )
		{
			sLogEntry entry = new sLogEntry();
			// Legacy saves store 16-bit IDs; current saves store 32-bit ones.
			if (bLegacy)
			{
				entry.m_ItemId = ( int )rFile.ReadU16();
			}
			else
			{
				entry.m_ItemId = ( int )rFile.ReadU32();
			}
			entry.m_Type = ( eLogEntryType ) rFile.ReadS8( );
            entry.m_Status = ( eRareItemStatus ) rFile.ReadS8();
			entry.m_bIsNew = false;

            sBaggageItemDefinition BaggageItemDef = null;
            int LogEntryHeight = 0;
			switch(entry.m_Type)
			{
				case eLogEntryType.LET_LEGAL:
                    BaggageItemDef = BaggageItem.GetOkItemDef(entry.m_ItemId);
                    LogEntryHeight = (int)BaggageItemDef.m_ahBoxes[ 0 ].rect.height + /*Plate border*/ 16 + /*Plate title*/ 32 + /*Divider*/ 64;
                    m_LegalHeight += LogEntryHeight;
                    m_nLegal++;
					break;
				case eLogEntryType.LET_ILLEGAL:
                    BaggageItemDef = BaggageItem.GetIllegalItemDef(entry.m_ItemId);
                    LogEntryHeight = (int)BaggageItemDef.m_ahBoxes[0].rect.height + /*Plate border*/ 16 + /*Plate title*/ 32 + /*Divider*/ 64;
                    m_IllegalHeight += LogEntryHeight;
                    m_nIllegal++;
					break;
				case eLogEntryType.LET_RARE:
                    BaggageItemDef = BaggageItem.GetRareItemDef(entry.m_ItemId);
					// Rare entries that are still introduced use the placeholder height and the
					// others use their sprite height, each plus 112.
					LogEntryHeight = ( entry.m_Status != eRareItemStatus.RIS_INTRODUCED ? (int)BaggageItemDef.m_ahBoxes[ 0 ].rect.height : m_RareUnSeenHeight ) + /*Plate border*/ 16 + /*Plate title*/ 32 + /*Divider*/ 64;
                    m_RareHeight += LogEntryHeight;
					m_aRareItemLogIndex[ entry.m_ItemId ] = m;
                    m_nRare++;
					break;
			}

            // Keeps the bare sprite height, as AddEntry does.
            entry.m_ItemHeight = (int)BaggageItemDef.m_ahBoxes[0].rect.height;
            m_lLog.Add(entry);
            m_Height += LogEntryHeight;
		}
	}
}
