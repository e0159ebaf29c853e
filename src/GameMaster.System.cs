using UnityEngine;

/// <summary>
/// GameMaster's side of the device and outside services: sound and music, saved progress,
/// the analytics session, ads and the screenshot that ShareMenu posts.
/// </summary>
public partial class GameMaster
{
	private byte[]						m_aScreenShot = null;
	private AudioSource[]				m_aSfx = new AudioSource[(int)eSounds.GMS_NUM_SOUNDS];
	private AudioSource					m_Music = null;
	private string						m_szMusicName = "Menu_music";
	private bool						m_bMusicPaused = false;

	/// <summary>
	/// Each sound has its own source, made on first use, and its clip is named by the eSounds value.
	/// Sounds from GMS_LOOP_SOUNDS on loop until stopped, and asking for a loop that already runs
	/// lets it run on.
	/// </summary>
	private AudioSource GetSfx(eSounds eSound)
	{
		if (m_aSfx[(int)eSound] == null)
		{
			m_aSfx[(int)eSound] = gameObject.AddComponent<AudioSource>();
			m_aSfx[(int)eSound].clip = Resources.Load(eSound.ToString(), typeof(AudioClip)) as AudioClip;
			m_aSfx[(int)eSound].loop = eSound >= eSounds.GMS_LOOP_SOUNDS;
		}
		return m_aSfx[(int)eSound];
	}

	public void PlaySoundFx(eSounds eSound)
	{
		if (!Settings.s_Instance.GetSoundOn())
			return;
		AudioSource source = GetSfx(eSound);
		if (!source.loop)
			source.PlayOneShot(source.clip);
		else if (!source.isPlaying)
			source.Play();
	}

	public void StopSoundFx(eSounds eSound)				{ GetSfx(eSound).Stop(); }
	public void SetSfxPitch(eSounds eSound, float fPitch)	{ GetSfx(eSound).pitch = fPitch; }
	public void SetSfxVolume(eSounds eSound, float fVolume)	{ GetSfx(eSound).volume = fVolume; }

	public void StopAllLoopingSfx()
	{
		for (int i = (int)eSounds.GMS_LOOP_SOUNDS; i < (int)eSounds.GMS_NUM_SOUNDS; i++)
		{
			if (m_aSfx[i] != null)
				m_aSfx[i].Stop();
		}
	}

	/// <summary>
	/// The name is kept even while music is off, so StartMusic can play it when it is switched on.
	/// A track that already plays is not restarted.
	/// </summary>
	public void PlayMusic(string pszName)
	{
		if (m_Music != null && m_szMusicName == pszName && m_Music.isPlaying)
			return;
		m_szMusicName = pszName;
		StopMusic();
		StartMusic();
	}

	public void StartMusic()
	{
		if (!Settings.s_Instance.GetMusicOn())
			return;
		if (m_Music == null)
		{
			GameObject music = new GameObject("Music");
			music.transform.SetParent(transform, false);
			m_Music = music.AddComponent<AudioSource>();
			m_Music.loop = true;
		}
		if (m_bMusicPaused)
		{
			m_bMusicPaused = false;
			m_Music.UnPause();
		}
		else if (!m_Music.isPlaying)
		{
			m_Music.clip = Resources.Load(m_szMusicName, typeof(AudioClip)) as AudioClip;
			m_Music.Play();
		}
	}

	public void StopMusic()
	{
		m_bMusicPaused = false;
		if (m_Music != null)
			m_Music.Stop();
	}

	public void PauseMusic()
	{
		if (m_Music != null && m_Music.isPlaying)
		{
			m_bMusicPaused = true;
			m_Music.Pause();
		}
	}

	/// <summary>
	/// Writes the whole progress to Game.Sav beside Settings.Sav, as Settings does: a flat list of
	/// big-endian chunks. Every call writes everything. From the callers, bNotify is true where the
	/// autosave notice may show (ResultsScreen times its share pop-up around it) and bDayDone is
	/// false for a lab day that was not won; neither a notice nor a score service exists here.
	/// </summary>
	public void Save(bool bNotify = true, bool bDayDone = true)
	{
		IFFWriter iFFWriter = new IFFWriter();
		if (!iFFWriter.Open("Game.Sav"))
			return;
		iFFWriter.WriteCU32(1196638550u, 0u);												// GSAV
		iFFWriter.WriteCU32(1447383635u, 1u);												// VERS
		iFFWriter.WriteCU32(1112884043u, (uint)m_Wallet.GetBucks());						// BUCK
		iFFWriter.WriteCU32(1129076300u, (uint)m_iCareerLevel);								// CLVL
		iFFWriter.WriteCU32(1128546649u, (uint)m_iCareerDay);								// CDAY
		iFFWriter.WriteCU32(1212764995u, (uint)m_iHighScore);								// HISC
		WriteInts(iFFWriter, 1129464148u, m_aChallengeRatings);								// CRAT
		WriteFlags(iFFWriter, 1128350536u, m_abAchievements);								// CACH
		WriteFlags(iFFWriter, 1347900752u, m_abHavePowerup);								// PWUP
		iFFWriter.BeginChunk(1397509972u);													// SLOT
		iFFWriter.WriteU32((uint)m_aPowerupSlots.Length);
		for (int i = 0; i < m_aPowerupSlots.Length; i++)
			iFFWriter.WriteU32((uint)m_aPowerupSlots[i]);
		iFFWriter.EndChunk();
		WriteFlags(iFFWriter, 1398036812u, m_abHaveStylePack);								// STYL
		WriteFlags(iFFWriter, 1095782996u, m_abHaveAirport);								// APRT
		iFFWriter.WriteCU32(1129534553u, (uint)m_iCurrentStylePack);						// CSTY
		iFFWriter.WriteCU32(1397511756u, (uint)m_iSimLevel);								// SLVL
		iFFWriter.WriteCU32(1396982105u, (uint)m_iSimDay);									// SDAY
		WriteInts(iFFWriter, 1397899604u, m_aSimRatings);									// SRAT
		WriteInts(iFFWriter, 1397248835u, m_aSimHighScores);								// SHSC
		iFFWriter.WriteCU32(1095975758u, (uint)m_nAssessmentChallengesCompleted);			// ASCN
		iFFWriter.WriteCU32(1095977043u, (uint)m_iAssessmentChallengeHiScore);				// ASHS
		iFFWriter.WriteCR64(1095976020u, m_LastAssessmentChallengeDate);					// ASDT
		iFFWriter.WriteCR64(1414874196u, m_TierUnlockDate);									// TUDT
		iFFWriter.WriteCU32(1397248580u, (uint)((ShareMenu.GetInstance().GetDailyReportShared() ? 1 : 0) | (ShareMenu.GetInstance().GetBagOfTheDayShared() ? 2 : 0)));	// SHRD
		iFFWriter.WriteString(1396785992u, SimAchievements.GetInstance().GetSaveData());	// SACH
		m_LogBook.Save(1280264002u, iFFWriter);												// LOGB
		iFFWriter.Close();
	}

	private static void WriteFlags(IFFWriter iFFWriter, uint chunkID, bool[] abFlags)
	{
		iFFWriter.BeginChunk(chunkID);
		iFFWriter.WriteU32((uint)abFlags.Length);
		for (int i = 0; i < abFlags.Length; i++)
			iFFWriter.WriteU8((byte)(abFlags[i] ? 1 : 0));
		iFFWriter.EndChunk();
	}

	/// <summary>
	/// Takes an int array of any rank, row by row.
	/// </summary>
	private static void WriteInts(IFFWriter iFFWriter, uint chunkID, System.Array aValues)
	{
		int[] aInts = new int[aValues.Length];
		System.Buffer.BlockCopy(aValues, 0, aInts, 0, aInts.Length * 4);
		iFFWriter.BeginChunk(chunkID);
		iFFWriter.WriteU32((uint)aInts.Length);
		for (int i = 0; i < aInts.Length; i++)
			iFFWriter.WriteU32((uint)aInts[i]);
		iFFWriter.EndChunk();
	}

	private static void ReadInts(MEMFile rFile, System.Array aValues)
	{
		int[] aInts = new int[rFile.ReadU32()];
		for (int i = 0; i < aInts.Length; i++)
			aInts[i] = (int)rFile.ReadU32();
		System.Buffer.BlockCopy(aInts, 0, aValues, 0, Mathf.Min(aInts.Length, aValues.Length) * 4);
	}

	/// <summary>
	/// A stored count longer than the array is read but not kept; a shorter one leaves the rest.
	/// </summary>
	private static void ReadFlags(MEMFile rFile, bool[] abFlags)
	{
		int num = (int)rFile.ReadU32();
		for (int i = 0; i < num; i++)
		{
			bool bFlag = rFile.ReadU8() == 1;
			if (i < abFlags.Length)
				abFlags[i] = bFlag;
		}
	}

	/// <summary>
	/// Reads Game.Sav if there is one; a missing file or chunk leaves the starting values.
	/// </summary>
	private void LoadProgress()
	{
		ProgressFile file = new ProgressFile();
		if (file.OpenFile("Game.Sav"))
			file.ParseFile();
	}

	private class ProgressFile : IFFReader
	{
		public override bool OnChunck(uint chunkID, uint size, MEMFile rFile)	{ return s_Instance.OnProgressChunk(chunkID, rFile); }
		public override bool isStandardIFF()								{ return false; }
	}

	private bool OnProgressChunk(uint chunkID, MEMFile rFile)
	{
		switch (chunkID)
		{
		case 1112884043u:
			m_Wallet.SetBucks((int)rFile.ReadU32());
			break;
		case 1129076300u:
			m_iCareerLevel = (int)rFile.ReadU32();
			break;
		case 1128546649u:
			m_iCareerDay = (int)rFile.ReadU32();
			break;
		case 1212764995u:
			m_iHighScore = (int)rFile.ReadU32();
			break;
		case 1129464148u:
			ReadInts(rFile, m_aChallengeRatings);
			break;
		case 1128350536u:
			ReadFlags(rFile, m_abAchievements);
			break;
		case 1347900752u:
			ReadFlags(rFile, m_abHavePowerup);
			break;
		case 1397509972u:
		{
			int num = (int)rFile.ReadU32();
			for (int i = 0; i < num; i++)
			{
				ePowerUps eId = (ePowerUps)rFile.ReadU32();
				if (i < m_aPowerupSlots.Length)
					m_aPowerupSlots[i] = eId;
			}
			break;
		}
		case 1398036812u:
			ReadFlags(rFile, m_abHaveStylePack);
			break;
		case 1095782996u:
			ReadFlags(rFile, m_abHaveAirport);
			break;
		case 1129534553u:
			m_iCurrentStylePack = (int)rFile.ReadU32();
			break;
		case 1397511756u:
			m_iSimLevel = (int)rFile.ReadU32();
			break;
		case 1396982105u:
			m_iSimDay = (int)rFile.ReadU32();
			break;
		case 1397899604u:
			ReadInts(rFile, m_aSimRatings);
			break;
		case 1397248835u:
			ReadInts(rFile, m_aSimHighScores);
			break;
		case 1095975758u:
			m_nAssessmentChallengesCompleted = (int)rFile.ReadU32();
			break;
		case 1095977043u:
			m_iAssessmentChallengeHiScore = (int)rFile.ReadU32();
			break;
		case 1095976020u:
			m_LastAssessmentChallengeDate = rFile.ReadR64();
			break;
		case 1414874196u:
			m_TierUnlockDate = rFile.ReadR64();
			break;
		case 1397248580u:
		{
			uint uShared = rFile.ReadU32();
			ShareMenu.GetInstance().SetDailyReportShared((uShared & 1) != 0);
			ShareMenu.GetInstance().SetBagOfTheDayShared((uShared & 2) != 0);
			break;
		}
		case 1396785992u:
		{
			string szAchievements;
			rFile.ReadString(out szAchievements, 256u);
			SimAchievements.GetInstance().Load(szAchievements);
			break;
		}
		case 1280264002u:
			m_LogBook.Load(rFile, false);
			break;
		}
		return true;
	}

	public void RetryRequestAd(string zoneId)			{ AdColony.Ads.RequestInterstitialAd(zoneId); }

	/// <summary>
	/// Entering the lab counts as a new analytics session.
	/// </summary>
	public void SessionStarted()						{ Analytics.getInstance().startGameSession(); }

	/// <summary>
	/// Reads the screen into a PNG at once, so ScreenShotTaken is true straight after.
	/// </summary>
	public void TakeScreenShot()
	{
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		texture.ReadPixels(new UnityEngine.Rect(0, 0, Screen.width, Screen.height), 0, 0);
		texture.Apply();
		m_aScreenShot = texture.EncodeToPNG();
	}

	public bool ScreenShotTaken()						{ return m_aScreenShot != null; }
	public byte[] GetScreenShot()						{ return m_aScreenShot; }
}
