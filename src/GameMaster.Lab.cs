using UnityEngine;

/// <summary>
/// GameMaster's side of the R&D lab (simulator mode): the lab's progress, ratings, high scores and
/// the weekly assessment challenge. Ratings and high scores are kept per level and day at
/// [level * MAX_SIM_DAYS + day].
/// </summary>
public partial class GameMaster
{
	private const int					MAX_SIM_DAYS = 5;

	private bool						m_bSimulatorMode = false;
	private int							m_iSimLevel = 0;
	private int							m_iSimDay = 0;
	private int							m_iSimHighLightItemId = -1;
	private int							m_nFalsePositives = 0;
	private int							m_nIllegalItemsMissed = 0;
	private int							m_nAssessmentChallengesCompleted = 0;
	private int							m_iAssessmentChallengeHiScore = 0;
	private double						m_LastAssessmentChallengeDate = 0;
	private double						m_TierUnlockDate = 0;
	private bool						m_bSimDayWon = false;
	private int[]						m_aSimRatings = new int[SimLevels.GetNumLevels() * MAX_SIM_DAYS];
	private int[]						m_aSimHighScores = new int[SimLevels.GetNumLevels() * MAX_SIM_DAYS];

	public bool GetSimulatorMode()						{ return m_bSimulatorMode; }
	public void SetSimulatorMode(bool bSimulator)		{ m_bSimulatorMode = bSimulator; }
	public int GetSimLevel()							{ return m_iSimLevel; }
	public int GetSimDay()								{ return m_iSimDay; }
	public sGameDay GetSimGameDay(int iLevel, int iDay)	{ return SimLevels.GetDay(iLevel, iDay); }
	public sGameDay GetCurrentSimGameDay()				{ return GetSimGameDay(m_iCurrentLevel, m_iCurrentDay); }
	public int GetNumDaysInSimLevel(int iLevel)			{ return SimLevels.GetNumDays(iLevel); }
	public int GetSimRating(int iLevel, int iDay)		{ return m_aSimRatings[iLevel * MAX_SIM_DAYS + iDay]; }
	public int GetSimLevelHighScore(int iLevel, int iDay)	{ return m_aSimHighScores[iLevel * MAX_SIM_DAYS + iDay]; }
	public int GetSimHighLightItemId()					{ return m_iSimHighLightItemId; }
	public void SetSimHighLightItemId(int iItemId)		{ m_iSimHighLightItemId = iItemId; }
	public bool isAssessmentLevel()						{ return m_bSimulatorMode && GetCurrentSimGameDay().m_eSimChallenge == eSimChallenge.SCI_ASSESSMENT; }
	public bool isAccuracyChallenge()					{ return m_bSimulatorMode && GetCurrentSimGameDay().m_eSimChallenge == eSimChallenge.SCI_ACCURACY; }
	public int GetAssessmentChallengeHiScore()			{ return m_iAssessmentChallengeHiScore; }
	public int GetAssessmentChallengesCompleted()		{ return m_nAssessmentChallengesCompleted; }
	public double GetLastAssessmentChallengeDate()		{ return m_LastAssessmentChallengeDate; }
	public double GetTierUnlockAge()					{ return time() - m_TierUnlockDate; }
	public int GetLastLevelPlayed()						{ return m_iCurrentLevel; }
	public int GetLastDayPlayed()						{ return m_iCurrentDay; }
	public int GetNumFalsePositives()					{ return m_nFalsePositives; }
	public int GetIllegalItemsMissed()					{ return m_nIllegalItemsMissed; }

	/// <summary>
	/// The lab's part of a day's start, for the day's first tick: the log book opens, pausing the
	/// day, on the items that the day adds.
	/// </summary>
	private void StartSimDay()
	{
		SimLogBookMenu.s_Instance.ShowNewItems();
	}

	/// <summary>
	/// The lab's part of a day's end, once the day has stopped and SimDayCompleteMenu's condition is
	/// set. A won day is rated as the ratings tip tells: no mistake 3 stars, fewer than 3 mistakes 2,
	/// else 1; a mistake is a star lost to a missed item, an item let through or a false positive.
	/// The day keeps its best rating, gives the lab achievements, and moves the lab's progress past
	/// it when it was the furthest day; reaching a new tier starts its unlock age and
	/// SimMissionSelect's new-tier moment. Then SimDayCompleteMenu opens.
	/// </summary>
	private void EndSimDay(bool bWon)
	{
		m_bSimDayWon = bWon;
		if (bWon)
		{
			int nMistakes = 3 - m_iRating + m_nIllegalItemsMissed + m_nFalsePositives;
			m_iRating = nMistakes == 0 ? 3 : (nMistakes < 3 ? 2 : 1);
			int iIndex = m_iCurrentLevel * MAX_SIM_DAYS + m_iCurrentDay;
			m_aSimRatings[iIndex] = Mathf.Max(m_aSimRatings[iIndex], m_iRating);

			SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_FRESH_START);
			eSimChallenge eChallenge = GetCurrentSimGameDay().m_eSimChallenge;
			if (eChallenge == eSimChallenge.SCI_ASSESSMENT)
				SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_GRADUATION);
			if (eChallenge == eSimChallenge.SCI_SPEED && GetRating() == 3)
				SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_JUST_IN_TIME);
			if (eChallenge == eSimChallenge.SCI_LOW_PREVALENCE && GetRating() == 3)
				SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_HARTLEY_THERE);

			int iNextLevel = m_iCurrentDay + 1 < GetNumDaysInSimLevel(m_iCurrentLevel) ? m_iCurrentLevel : m_iCurrentLevel + 1;
			int iNextDay = iNextLevel == m_iCurrentLevel ? m_iCurrentDay + 1 : 0;
			if (iNextLevel < SimLevels.GetNumLevels() && iNextLevel * MAX_SIM_DAYS + iNextDay > m_iSimLevel * MAX_SIM_DAYS + m_iSimDay)
			{
				if (iNextLevel != m_iSimLevel)
				{
					m_TierUnlockDate = time();
					SimMissionSelect.s_Instance.NewTier();
				}
				m_iSimLevel = iNextLevel;
				m_iSimDay = iNextDay;
			}
		}
		m_MenuManager.SetOverlayPage(SimDayCompleteMenu.s_Instance);
	}

	/// <summary>
	/// A won day's score becomes the mission's high score when it beats it.
	/// </summary>
	public void UpdateHighScore()
	{
		int iIndex = m_iCurrentLevel * MAX_SIM_DAYS + m_iCurrentDay;
		if (m_bSimDayWon && m_iScore > m_aSimHighScores[iIndex])
			m_aSimHighScores[iIndex] = m_iScore;
	}

	/// <summary>
	/// A won assessment (Big Plane) challenge: the weekly wait starts again, and the best score is
	/// kept.
	/// </summary>
	public void AssessmentChallengeCompleted()
	{
		m_nAssessmentChallengesCompleted++;
		m_LastAssessmentChallengeDate = time();
		m_iAssessmentChallengeHiScore = Mathf.Max(m_iAssessmentChallengeHiScore, m_iScore);
		if (m_nAssessmentChallengesCompleted >= 5)
			SimAchievements.s_Instance.CompleteAchievement(eAchievement.AID_STEVIES_WONDER);
	}

	/// <summary>
	/// Marking a bag without prohibited items; in an accuracy challenge it loses the day.
	/// </summary>
	public void AddFalsePositive()
	{
		m_nFalsePositives++;
		if (isAccuracyChallenge())
			FalsePositiveGameOver();
	}

	/// <summary>
	/// An accuracy challenge lost by a mistake ends the day with the false positive condition.
	/// </summary>
	public void FalsePositiveGameOver()
	{
		LoseDay("FALSE_POSITIVE");
	}
}
