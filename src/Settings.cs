/*
 * Keeps the app's user preferences and status flags in one object, loads them from a chunked save
 * file, and writes them back. CreateInstance puts a fresh object with defaults into s_Instance.
 * Load then parses the first save file it can open, and each chunk comes to OnChunck, which fills
 * the matching field. Save rewrites every field to a single file. Some mutators call Save at once,
 * while the rest change memory only until the next Save.
 */
using SimpleJSON;

public class Settings : IFFReader
{
	private int m_version;

	private bool m_bMusic;

	private bool m_bSound;

	private bool m_bPromptForReview;

	private int m_ReviewButtonPushedCounter;

	private int m_NotificationItemId;

	private int m_MissionSelectPage;

	private int m_SimMissionSelectPage;

	private string m_IdToken;

	private bool m_bLostData;

	private bool m_bDataOnQueue;

	private bool m_bSampleBagData;

	private bool m_bCleanInstall;

	private bool m_bSuppressAds;

	private bool m_bLabQuestionnaireRewarded;

	private string m_ExperimentId;

	private JSONNode m_ExperimentData;

	public static Settings s_Instance;

	/// <summary>
	/// One flag per tutorial ID, in the same order Save writes them and OnChunck reads them back.
	/// </summary>
	private bool[] m_abTutorialShown = new bool[(int)eTutorialId.NUM_TUTORIALS];

	public Settings()
	{
		m_version = 0;
		m_ReviewButtonPushedCounter = 0;
		m_bMusic = true;
		m_bSound = true;
		m_NotificationItemId = -1;
		m_bPromptForReview = true;
		m_bLostData = false;
		m_bDataOnQueue = false;
		m_bSampleBagData = false;
		m_MissionSelectPage = -1;
		for (int i = 0; i < (int)eTutorialId.NUM_TUTORIALS; i++)
		{
			m_abTutorialShown[i] = false;
		}
		m_IdToken = string.Empty;
		m_ExperimentId = string.Empty;
		// Starts true and stays true unless Load opens a save file.
		m_bCleanInstall = true;
		m_bSuppressAds = false;
		m_SimMissionSelectPage = -1;
		m_bLabQuestionnaireRewarded = false;
		m_ExperimentData = null;
	}

	public static void CreateInstance()
	{
		s_Instance = new Settings();
	}

	/// <summary>
	/// Tries three locations in order and parses only the first one that opens. Always returns
	/// true, even when no file is found.
	/// </summary>
	public bool Load()
	{
		if (OpenFile("Settings.Sav"))
		{
			m_bCleanInstall = false;
			ParseFile();
		}
		else if (OpenFile("Documents/Settings.Sav"))
		{
			m_bCleanInstall = false;
			ParseFile();
		}
		else if (OpenFile("/data/data/" + "com.dordevex.android.airportscanner" + "/files/Documents/Settings.Sav"))
		{
			m_bCleanInstall = false;
			ParseFile();
		}
		else
		{
			// With no save file, these three tutorial entries start as already shown. This needs
			// NUM_TUTORIALS above 43, or the line throws.
			m_abTutorialShown[40] = true;
			m_abTutorialShown[41] = true;
			m_abTutorialShown[43] = true;
		}
		return true;
	}

	/// <summary>
	/// Always writes to "Settings.Sav", the first path Load tries. The version is written as the
	/// constant 1, not from m_version.
	/// </summary>
	public void Save()
	{
		IFFWriter iFFWriter = new IFFWriter();
		iFFWriter.Open("Settings.Sav");
		// This ID is written with value 0, and its case in OnChunck reads nothing.
		iFFWriter.WriteCU32(1515405654u, 0u);
		iFFWriter.WriteCU32(1447383635u, 1u);
		iFFWriter.WriteCU32(1297437513u, (uint)(m_bMusic ? 1 : 0));
		iFFWriter.WriteCU32(1397119008u, (uint)(m_bSound ? 1 : 0));
		iFFWriter.WriteCU32(1346785878u, (uint)(m_bPromptForReview ? 1 : 0));
		iFFWriter.WriteCU32(1380077635u, (uint)m_ReviewButtonPushedCounter);
		// Negative values are cast to uint here, so -1 is stored as 4294967295. OnChunck's (int)
		// cast turns it back into -1.
		iFFWriter.WriteCU32(1313425732u, (uint)m_NotificationItemId);
		iFFWriter.WriteCU32(1297305632u, (uint)m_MissionSelectPage);
		iFFWriter.WriteCU32(1397576528u, (uint)m_SimMissionSelectPage);
		iFFWriter.WriteCU32(1095519300u, (uint)(m_bLostData ? 1 : 0));
		iFFWriter.WriteCU32(1095517265u, (uint)(m_bDataOnQueue ? 1 : 0));
		iFFWriter.WriteCU32(1095521090u, (uint)(m_bSampleBagData ? 1 : 0));
		iFFWriter.WriteCU32(1397768516u, (uint)(m_bSuppressAds ? 1 : 0));
		iFFWriter.WriteCU32(1280397911u, (uint)(m_bLabQuestionnaireRewarded ? 1 : 0));
		iFFWriter.WriteString(1095518532u, m_IdToken);
		iFFWriter.WriteString(1163413828u, m_ExperimentId);
		// With no experiment data this chunk is left out, and a later load keeps the field null.
		if ((object)m_ExperimentData != null)
		{
			iFFWriter.WriteString(1163412564u, m_ExperimentData.ToString());
		}
		iFFWriter.EndChunk();
		iFFWriter.BeginChunk(1414878240u);
		// The tutorial chunk holds a count followed by one byte per flag, which lets OnChunck cope
		// with files written for a different number of tutorials.
		iFFWriter.WriteU32((uint)eTutorialId.NUM_TUTORIALS);
		for (int i = 0; i < (int)eTutorialId.NUM_TUTORIALS; i++)
		{
			iFFWriter.WriteU8((byte)(m_abTutorialShown[i] ? 1 : 0));
		}
		iFFWriter.EndChunk();
		iFFWriter.Close();
	}

	/// <summary>
	/// Every boolean is true only when the stored value is exactly 1. Unknown chunk IDs are
	/// ignored, and the method always returns true.
	/// </summary>
	public override bool OnChunck(uint chunkID, uint size, MEMFile rFile)
	{
		switch (chunkID)
		{
		case 1447383635u:
			m_version = (int)rFile.ReadU32();
			break;
		case 1297437513u:
			m_bMusic = rFile.ReadU32() == 1;
			break;
		case 1397119008u:
			m_bSound = rFile.ReadU32() == 1;
			break;
		case 1346785878u:
			m_bPromptForReview = rFile.ReadU32() == 1;
			break;
		case 1380077635u:
			m_ReviewButtonPushedCounter = (int)rFile.ReadU32();
			break;
		case 1313425732u:
			m_NotificationItemId = (int)rFile.ReadU32();
			break;
		case 1297305632u:
			m_MissionSelectPage = (int)rFile.ReadU32();
			break;
		case 1397576528u:
			m_SimMissionSelectPage = (int)rFile.ReadU32();
			break;
		case 1095518532u:
			rFile.ReadString(out m_IdToken, 128u);
			break;
		case 1095519300u:
			// Each of the two lost-data cases ORs in the other flag, so the result does not depend
			// on chunk order. Any queued-data flag in the file also forces lost-data to true.
			m_bLostData = rFile.ReadU32() == 1 || m_bDataOnQueue;
			break;
		case 1095517265u:
			m_bDataOnQueue = rFile.ReadU32() == 1;
			m_bLostData = m_bLostData || m_bDataOnQueue;
			break;
		case 1095521090u:
			m_bSampleBagData = rFile.ReadU32() == 1;
			break;
		case 1515405654u:
			break;
		case 1397768516u:
			m_bSuppressAds = rFile.ReadU32() == 1;
			break;
		case 1280397911u:
			m_bLabQuestionnaireRewarded = rFile.ReadU32() == 1;
			break;
		case 1414878240u:
		{
			int num = (int)rFile.ReadU32();
			// The count is clamped to the array length. A file listing 50 entries against 45
			// tutorials reads only 45 bytes, and a shorter file leaves the remaining flags
			// unchanged.
			num = ((num > (int)eTutorialId.NUM_TUTORIALS) ? (int)eTutorialId.NUM_TUTORIALS : num);
			for (int i = 0; i < num; i++)
			{
				// Bytes are written unsigned and read signed here. This makes no difference for
				// the values 0 and 1.
				m_abTutorialShown[i] = (rFile.ReadS8() == 1);
			}
			break;
		}
		case 1163413828u:
			rFile.ReadString(out m_ExperimentId, 32u);
			break;
		case 1163412564u:
		{
			string aJSON = null;
			// If the read returns zero or less, the field stays null; otherwise the text is parsed
			// with SimpleJSON.
			m_ExperimentData = ((rFile.ReadString(out aJSON, 16384u) <= 0) ? null : JSON.Parse(aJSON));
			break;
		}
		}
		return true;
	}

	public override bool OnFileEnd()
	{
		return true;
	}

	/// <summary>
	/// Reports to the reader base class that this file does not follow the standard IFF layout.
	/// </summary>
	public override bool isStandardIFF()
	{
		return false;
	}

	public int GetVersion()
	{
		return m_version;
	}

	public bool GetMusicOn()
	{
		return m_bMusic;
	}

	public void SetMusicOn(bool bMusic)
	{
		m_bMusic = bMusic;
	}

	public bool GetSoundOn()
	{
		return m_bSound;
	}

	public void SetSoundOn(bool bSound)
	{
		m_bSound = bSound;
	}

	/// <summary>
	/// No bounds check is done, so an index outside 0..NUM_TUTORIALS-1 throws
	/// IndexOutOfRangeException. The change is only persisted when Save is next called.
	/// </summary>
	public void SetTutorialShown(int iTut)
	{
		m_abTutorialShown[iTut] = true;
	}

	public bool GetIsTutorialShown(int iTut)
	{
		return m_abTutorialShown[iTut];
	}

	public int GetReviewButtonPushedCounter()
	{
		return m_ReviewButtonPushedCounter;
	}

	/// <summary>
	/// Writes the file at once so the incremented count survives a restart.
	/// </summary>
	public void SetReviewButtonPushed()
	{
		m_ReviewButtonPushedCounter++;
		Save();
	}

	public bool isLabQuestionnaireRewarded()
	{
		return m_bLabQuestionnaireRewarded;
	}

	public void LabQuestionnaireRewarded()
	{
		m_bLabQuestionnaireRewarded = true;
	}

	public int GetNotificationItemId()
	{
		return m_NotificationItemId;
	}

	public void SetNotificationItemId(int id)
	{
		m_NotificationItemId = id;
	}

	public bool GetPromptForReview()
	{
		return m_bPromptForReview;
	}

	public void SetPromptForReview(bool bDo)
	{
		m_bPromptForReview = bDo;
		Save();
	}

	public void SetIdToken(string pszIdToken)
	{
		m_IdToken = pszIdToken;
	}

	public string GetIdToken()
	{
		return m_IdToken;
	}

	public bool GetIsCleanInstall()
	{
		return m_bCleanInstall;
	}

	public bool GetSuppressAds()
	{
		return m_bSuppressAds;
	}

	public void SetSuppressAds(bool bSupressAds)
	{
		m_bSuppressAds = bSupressAds;
	}

	/// <summary>
	/// Returns the flag as 1 or 0 rather than as a bool.
	/// </summary>
	public int GetLostData()
	{
		return (!m_bLostData) ? 0 : 1;
	}

	/// <summary>
	/// Clears both flags and saves. Without clearing the queued flag too, the next load would set
	/// lost-data to true again.
	/// </summary>
	public void ClearLostData()
	{
		m_bLostData = false;
		m_bDataOnQueue = false;
		Save();
	}

	public void LostData()
	{
		m_bLostData = true;
		Save();
	}

	/// <summary>
	/// Sets only the queued flag. Lost-data becomes true through it on the next load, not right
	/// away.
	/// </summary>
	public void DataOnQueue()
	{
		m_bDataOnQueue = true;
		Save();
	}

	public bool GetSampleBagData()
	{
		return m_bSampleBagData;
	}

	public void SetSampleBagData(bool bSampleBagData)
	{
		m_bSampleBagData = bSampleBagData;
	}

	public int GetMissionSelectPage()
	{
		return m_MissionSelectPage;
	}

	public void SetMissionSelectPage(int page)
	{
		m_MissionSelectPage = page;
	}

	public int GetSimMissionSelectPage()
	{
		return m_SimMissionSelectPage;
	}

	public void SetSimMissionSelectPage(int page)
	{
		m_SimMissionSelectPage = page;
	}

	public string getExperimentId()
	{
		return m_ExperimentId;
	}

	public void setExperimentId(string value)
	{
		m_ExperimentId = value;
	}

	public JSONNode getExperimentData()
	{
		return m_ExperimentData;
	}

	public void setExperimentData(JSONNode value)
	{
		m_ExperimentData = value;
	}
}
