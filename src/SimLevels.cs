/// <summary>
/// The R&D lab level table, indexed [level][day] as the lab pages read it through
/// GameMaster.GetSimGameDay: the INTRO (level 0, 3 days) and tiers 1-14 (5 days each), matching
/// SimMissionSelect's slots. Day 3 of each tier is its challenge, which the day 4 unlock skips.
/// Item arrays count, per item group (easy, medium, hard, very hard), how many of
/// Baggage.GetLegalItemId/GetIllegalItemId(group, i) are in play; the log book reads groups 0-2.
/// Passenger difficulty holds cumulative thresholds out of 100 (easy, medium, hard, impossible).
/// </summary>
public static class SimLevels
{
	/// <summary>
	/// Short aliases keep each row on one line. The sixth and seventh arguments of every row name
	/// two aircraft types: S and S in the intro's first two days and in tiers 1 to 3, S and B in
	/// tiers 4 to 10, and B and B in tiers 11 to 14 and on the intro's big plane day.
	/// </summary>
	private const eAirCraftType S = eAirCraftType.ACT_12_SIM;
	private const eAirCraftType B = eAirCraftType.ACT_24_SIM;

	/// <summary>
	/// A row whose challenge is NONE is an ordinary day. Each tier has exactly one other row, at
	/// day index 3, while the intro's only challenge row is at day index 2.
	/// </summary>
	private const eSimChallenge NONE = eSimChallenge.SCI_NONE;
	/// <summary>
	/// Used only by the intro's third row, which also has the intro's largest item counts and an
	/// easy threshold of 40. Its banner reads LEVEL 3, while every tier challenge's banner reads
	/// LEVEL 4.
	/// </summary>
	private const eSimChallenge ASSESS = eSimChallenge.SCI_ASSESSMENT;
	/// <summary>
	/// Accuracy rows sit in tiers 2, 6 and 12. They are the only rows whose argument after the
	/// challenge is 1; other rows hold 4 through tier 7 and 3 from tier 8 on.
	/// </summary>
	private const eSimChallenge ACC = eSimChallenge.SCI_ACCURACY;
	/// <summary>
	/// Low prevalence rows sit in tiers 1, 7 and 11. Only they have a non-zero thirteenth argument,
	/// rising 2, 3, 4. Their fourth argument is also one above their tier's other days, e.g. 4
	/// against 3 in tier 1 and 7 against 6 in tier 11.
	/// </summary>
	private const eSimChallenge LOW = eSimChallenge.SCI_LOW_PREVALENCE;
	/// <summary>
	/// Highlight rows, in tiers 9 and 13, pass 0 for both item id arguments, as does every row
	/// outside the added and removed days.
	/// </summary>
	private const eSimChallenge HIGH = eSimChallenge.SCI_NEW_INTEL_HIGHLIGHT;
	/// <summary>
	/// Added days are tier 3, with the corkscrew pair, and tier 8, with the needles pair; each
	/// passes the _OK constant first and its plain twin last.
	/// </summary>
	private const eSimChallenge ADD = eSimChallenge.SCI_NEW_INTEL_ADDED;
	/// <summary>
	/// Removed days are tier 5, with the hammer pair, and tier 10, with the pliers pair; each
	/// passes the plain constant first and its _OK twin last, the reverse of the added days.
	/// </summary>
	private const eSimChallenge REM = eSimChallenge.SCI_NEW_INTEL_REMOVED;
	/// <summary>
	/// Speed rows, in tiers 4 and 14, break the steady climb of the first float and fall of the
	/// second. Tier 4 jumps to 1.19 and 0.71 between 1.07/0.95 and 1.08/0.94, and tier 14 to 1.43
	/// and 0.60 between 1.29/0.81 and 1.30/0.80.
	/// </summary>
	private const eSimChallenge SPD = eSimChallenge.SCI_SPEED;

	// New-intel items: BaggageItem holds the same art in both lists. An added day has
	// m_ItemAdded as the illegal id (SimStartDay reads it with GetIllegalItemDef) and
	// m_ItemRemoved as the allowed twin; a removed day has m_ItemAdded as the allowed id
	// (read with GetOkItemDef) and m_ItemRemoved as the illegal twin.
	private const int CORKSCREW = 342, CORKSCREW_OK = 298;
	/// <summary>
	/// Used once, by tier 8's added day.
	/// </summary>
	private const int NEEDLES = 343, NEEDLES_OK = 311;
	/// <summary>
	/// Used once, by tier 5's removed day.
	/// </summary>
	private const int HAMMER = 284, HAMMER_OK = 405;
	/// <summary>
	/// Used once, by tier 10's removed day.
	/// </summary>
	private const int PLIERS = 272, PLIERS_OK = 404;

	/// <summary>
	/// Each row passes, in order: two floats, the difficulty thresholds, an int from 2 to 7, two
	/// aircraft types, two item count arrays, the challenge, an int, a title and a banner (both
	/// null on ordinary days), an int set only on low prevalence days, and two item ids. The
	/// thresholds {70, 95, 100, 100} give 70 easy, 25 medium, 5 hard and 0 impossible out of 100.
	/// In every row the fourth threshold is 100 and both very hard item counts are 0.
	/// </summary>
	private static readonly sGameDay[][] s_aaDays =
	{
		// INTRO: day 2 is the Big Plane assessment, which LabFront also starts every week.
		new sGameDay[]
		{
			new sGameDay(1.00f, 1.00f, new int[] { 80, 100, 100, 100 }, 2, S, S, new int[] { 6, 0, 0, 0 }, new int[] { 4, 0, 0, 0 }, NONE, 4, "INTRO - LEVEL 1", null, 0, 0, 0),
			new sGameDay(1.00f, 1.00f, new int[] { 70, 95, 100, 100 }, 3, S, S, new int[] { 8, 2, 0, 0 }, new int[] { 6, 1, 0, 0 }, NONE, 4, "INTRO - LEVEL 2", null, 0, 0, 0),
			new sGameDay(1.10f, 1.00f, new int[] { 40, 80, 100, 100 }, 2, B, B, new int[] { 12, 10, 6, 0 }, new int[] { 10, 6, 3, 0 }, ASSESS, 4, "BIG PLANE CHALLENGE", "<size=36>LEVEL 3</size>\n<size=22>BIG PLANE</size>", 0, 0, 0),
		},
		// TIER 1
		new sGameDay[]
		{
			new sGameDay(1.00f, 1.00f, new int[] { 70, 95, 100, 100 }, 3, S, S, new int[] { 9, 2, 0, 0 }, new int[] { 7, 1, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.00f, 1.00f, new int[] { 70, 95, 100, 100 }, 3, S, S, new int[] { 9, 2, 0, 0 }, new int[] { 7, 1, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.01f, 0.99f, new int[] { 69, 94, 100, 100 }, 3, S, S, new int[] { 9, 2, 0, 0 }, new int[] { 7, 1, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.01f, 0.99f, new int[] { 68, 94, 100, 100 }, 4, S, S, new int[] { 9, 3, 0, 0 }, new int[] { 7, 2, 0, 0 }, LOW, 4, "TIER 1 - LOW PREVALENCE", "<size=36>LEVEL 4</size>\n<size=22>LOW PREVALENCE</size>", 2, 0, 0),
			new sGameDay(1.02f, 0.99f, new int[] { 68, 93, 100, 100 }, 3, S, S, new int[] { 9, 3, 0, 0 }, new int[] { 7, 2, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
		},
		// TIER 2
		new sGameDay[]
		{
			new sGameDay(1.02f, 0.99f, new int[] { 67, 93, 100, 100 }, 3, S, S, new int[] { 10, 3, 0, 0 }, new int[] { 8, 2, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.03f, 0.98f, new int[] { 66, 92, 100, 100 }, 3, S, S, new int[] { 10, 4, 0, 0 }, new int[] { 8, 3, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.03f, 0.98f, new int[] { 65, 91, 99, 100 }, 3, S, S, new int[] { 10, 4, 0, 0 }, new int[] { 8, 3, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.03f, 0.98f, new int[] { 65, 91, 99, 100 }, 3, S, S, new int[] { 10, 5, 0, 0 }, new int[] { 8, 3, 0, 0 }, ACC, 1, "TIER 2 - ACCURACY", "<size=36>LEVEL 4</size>\n<size=22>ACCURACY</size>", 0, 0, 0),
			new sGameDay(1.04f, 0.97f, new int[] { 64, 90, 99, 100 }, 3, S, S, new int[] { 10, 5, 0, 0 }, new int[] { 8, 4, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
		},
		// TIER 3
		new sGameDay[]
		{
			new sGameDay(1.04f, 0.97f, new int[] { 63, 90, 99, 100 }, 3, S, S, new int[] { 11, 5, 0, 0 }, new int[] { 9, 4, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.05f, 0.97f, new int[] { 63, 89, 99, 100 }, 3, S, S, new int[] { 11, 6, 0, 0 }, new int[] { 9, 5, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.05f, 0.97f, new int[] { 62, 89, 99, 100 }, 3, S, S, new int[] { 11, 6, 0, 0 }, new int[] { 9, 5, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.06f, 0.96f, new int[] { 61, 88, 99, 100 }, 3, S, S, new int[] { 11, 6, 0, 0 }, new int[] { 9, 5, 0, 0 }, ADD, 4, "TIER 3 - NEW INTEL", "<size=36>LEVEL 4</size>\n<size=22>NEW INTEL</size>", 0, CORKSCREW_OK, CORKSCREW),
			new sGameDay(1.06f, 0.96f, new int[] { 60, 87, 98, 100 }, 3, S, S, new int[] { 11, 7, 0, 0 }, new int[] { 9, 6, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
		},
		// TIER 4
		new sGameDay[]
		{
			new sGameDay(1.07f, 0.96f, new int[] { 60, 87, 98, 100 }, 4, S, B, new int[] { 12, 7, 0, 0 }, new int[] { 10, 6, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.07f, 0.95f, new int[] { 59, 86, 98, 100 }, 4, S, B, new int[] { 12, 8, 0, 0 }, new int[] { 10, 6, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.07f, 0.95f, new int[] { 58, 86, 98, 100 }, 4, S, B, new int[] { 12, 8, 0, 0 }, new int[] { 10, 7, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.19f, 0.71f, new int[] { 57, 85, 98, 100 }, 4, S, B, new int[] { 12, 8, 0, 0 }, new int[] { 10, 7, 0, 0 }, SPD, 4, "TIER 4 - HIGH SPEED", "<size=36>LEVEL 4</size>\n<size=22>HIGH SPEED</size>", 0, 0, 0),
			new sGameDay(1.08f, 0.94f, new int[] { 57, 84, 98, 100 }, 4, S, B, new int[] { 12, 9, 0, 0 }, new int[] { 10, 7, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
		},
		// TIER 5
		new sGameDay[]
		{
			new sGameDay(1.09f, 0.94f, new int[] { 56, 84, 98, 100 }, 4, S, B, new int[] { 13, 9, 0, 0 }, new int[] { 11, 8, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.09f, 0.94f, new int[] { 55, 83, 97, 100 }, 4, S, B, new int[] { 13, 10, 0, 0 }, new int[] { 11, 8, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.10f, 0.94f, new int[] { 55, 83, 97, 100 }, 4, S, B, new int[] { 13, 10, 1, 0 }, new int[] { 11, 9, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.10f, 0.93f, new int[] { 54, 82, 97, 100 }, 4, S, B, new int[] { 13, 10, 2, 0 }, new int[] { 11, 9, 0, 0 }, REM, 4, "TIER 5 - NEW INTEL", "<size=36>LEVEL 4</size>\n<size=22>NEW INTEL</size>", 0, HAMMER, HAMMER_OK),
			new sGameDay(1.10f, 0.93f, new int[] { 53, 82, 97, 100 }, 4, S, B, new int[] { 13, 11, 2, 0 }, new int[] { 11, 9, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
		},
		// TIER 6
		new sGameDay[]
		{
			new sGameDay(1.11f, 0.93f, new int[] { 52, 81, 97, 100 }, 4, S, B, new int[] { 14, 11, 3, 0 }, new int[] { 12, 10, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.11f, 0.92f, new int[] { 52, 80, 97, 100 }, 4, S, B, new int[] { 14, 11, 4, 0 }, new int[] { 12, 10, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.12f, 0.92f, new int[] { 51, 80, 97, 100 }, 4, S, B, new int[] { 14, 12, 4, 0 }, new int[] { 12, 10, 0, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.12f, 0.92f, new int[] { 50, 79, 96, 100 }, 4, S, B, new int[] { 14, 12, 5, 0 }, new int[] { 12, 11, 1, 0 }, ACC, 1, "TIER 6 - ACCURACY", "<size=36>LEVEL 4</size>\n<size=22>ACCURACY</size>", 0, 0, 0),
			new sGameDay(1.13f, 0.92f, new int[] { 49, 79, 96, 100 }, 4, S, B, new int[] { 14, 13, 6, 0 }, new int[] { 12, 11, 1, 0 }, NONE, 4, null, null, 0, 0, 0),
		},
		// TIER 7
		new sGameDay[]
		{
			new sGameDay(1.13f, 0.91f, new int[] { 49, 78, 96, 100 }, 5, S, B, new int[] { 15, 13, 6, 0 }, new int[] { 13, 11, 2, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.13f, 0.91f, new int[] { 48, 78, 96, 100 }, 5, S, B, new int[] { 15, 13, 7, 0 }, new int[] { 13, 12, 2, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.14f, 0.91f, new int[] { 47, 77, 96, 100 }, 5, S, B, new int[] { 15, 14, 8, 0 }, new int[] { 13, 12, 3, 0 }, NONE, 4, null, null, 0, 0, 0),
			new sGameDay(1.14f, 0.90f, new int[] { 47, 76, 96, 100 }, 6, S, B, new int[] { 15, 14, 8, 0 }, new int[] { 13, 13, 3, 0 }, LOW, 4, "TIER 7 - LOW PREVALENCE", "<size=36>LEVEL 4</size>\n<size=22>LOW PREVALENCE</size>", 3, 0, 0),
			new sGameDay(1.15f, 0.90f, new int[] { 46, 76, 96, 100 }, 5, S, B, new int[] { 15, 15, 9, 0 }, new int[] { 13, 13, 4, 0 }, NONE, 4, null, null, 0, 0, 0),
		},
		// TIER 8
		new sGameDay[]
		{
			new sGameDay(1.15f, 0.90f, new int[] { 45, 75, 95, 100 }, 5, S, B, new int[] { 16, 15, 10, 0 }, new int[] { 14, 13, 4, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.16f, 0.90f, new int[] { 44, 75, 95, 100 }, 5, S, B, new int[] { 16, 15, 10, 0 }, new int[] { 14, 14, 5, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.16f, 0.89f, new int[] { 44, 74, 95, 100 }, 5, S, B, new int[] { 16, 16, 11, 0 }, new int[] { 14, 14, 5, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.17f, 0.89f, new int[] { 43, 73, 95, 100 }, 5, S, B, new int[] { 16, 16, 12, 0 }, new int[] { 14, 14, 6, 0 }, ADD, 3, "TIER 8 - NEW INTEL", "<size=36>LEVEL 4</size>\n<size=22>NEW INTEL</size>", 0, NEEDLES_OK, NEEDLES),
			new sGameDay(1.17f, 0.89f, new int[] { 42, 73, 95, 100 }, 5, S, B, new int[] { 16, 16, 12, 0 }, new int[] { 14, 15, 6, 0 }, NONE, 3, null, null, 0, 0, 0),
		},
		// TIER 9
		new sGameDay[]
		{
			new sGameDay(1.17f, 0.88f, new int[] { 42, 72, 95, 100 }, 5, S, B, new int[] { 17, 17, 13, 0 }, new int[] { 14, 15, 7, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.18f, 0.88f, new int[] { 41, 72, 95, 100 }, 5, S, B, new int[] { 17, 17, 14, 0 }, new int[] { 14, 15, 7, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.18f, 0.88f, new int[] { 40, 71, 94, 100 }, 5, S, B, new int[] { 17, 18, 14, 0 }, new int[] { 14, 16, 8, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.19f, 0.88f, new int[] { 39, 71, 94, 100 }, 5, S, B, new int[] { 17, 18, 15, 0 }, new int[] { 14, 16, 8, 0 }, HIGH, 3, "TIER 9 - NEW INTEL", "<size=36>LEVEL 4</size>\n<size=22>NEW INTEL</size>", 0, 0, 0),
			new sGameDay(1.19f, 0.87f, new int[] { 39, 70, 94, 100 }, 5, S, B, new int[] { 17, 18, 16, 0 }, new int[] { 14, 17, 9, 0 }, NONE, 3, null, null, 0, 0, 0),
		},
		// TIER 10
		new sGameDay[]
		{
			new sGameDay(1.20f, 0.87f, new int[] { 38, 69, 94, 100 }, 6, S, B, new int[] { 17, 19, 16, 0 }, new int[] { 14, 17, 9, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.20f, 0.87f, new int[] { 37, 69, 94, 100 }, 6, S, B, new int[] { 17, 19, 17, 0 }, new int[] { 14, 17, 10, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.20f, 0.86f, new int[] { 36, 68, 94, 100 }, 6, S, B, new int[] { 17, 20, 18, 0 }, new int[] { 14, 18, 10, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.21f, 0.86f, new int[] { 36, 68, 94, 100 }, 6, S, B, new int[] { 17, 20, 18, 0 }, new int[] { 14, 18, 10, 0 }, REM, 3, "TIER 10 - NEW INTEL", "<size=36>LEVEL 4</size>\n<size=22>NEW INTEL</size>", 0, PLIERS, PLIERS_OK),
			new sGameDay(1.21f, 0.86f, new int[] { 35, 67, 93, 100 }, 6, S, B, new int[] { 17, 20, 19, 0 }, new int[] { 14, 18, 11, 0 }, NONE, 3, null, null, 0, 0, 0),
		},
		// TIER 11
		new sGameDay[]
		{
			new sGameDay(1.22f, 0.86f, new int[] { 34, 67, 93, 100 }, 6, B, B, new int[] { 17, 21, 20, 0 }, new int[] { 14, 19, 11, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.22f, 0.85f, new int[] { 34, 66, 93, 100 }, 6, B, B, new int[] { 17, 21, 20, 0 }, new int[] { 14, 19, 12, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.23f, 0.85f, new int[] { 33, 65, 93, 100 }, 6, B, B, new int[] { 17, 21, 21, 0 }, new int[] { 14, 19, 12, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.23f, 0.85f, new int[] { 32, 65, 93, 100 }, 7, B, B, new int[] { 17, 22, 22, 0 }, new int[] { 14, 20, 13, 0 }, LOW, 3, "TIER 11 - LOW PREVALENCE", "<size=36>LEVEL 4</size>\n<size=22>LOW PREVALENCE</size>", 4, 0, 0),
			new sGameDay(1.23f, 0.84f, new int[] { 31, 64, 93, 100 }, 6, B, B, new int[] { 17, 22, 22, 0 }, new int[] { 14, 20, 13, 0 }, NONE, 3, null, null, 0, 0, 0),
		},
		// TIER 12
		new sGameDay[]
		{
			new sGameDay(1.24f, 0.84f, new int[] { 31, 64, 93, 100 }, 6, B, B, new int[] { 17, 23, 23, 0 }, new int[] { 14, 21, 14, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.24f, 0.84f, new int[] { 30, 63, 92, 100 }, 6, B, B, new int[] { 17, 23, 24, 0 }, new int[] { 14, 21, 14, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.25f, 0.83f, new int[] { 29, 62, 92, 100 }, 6, B, B, new int[] { 17, 23, 24, 0 }, new int[] { 14, 21, 15, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.25f, 0.83f, new int[] { 28, 62, 92, 100 }, 6, B, B, new int[] { 17, 24, 25, 0 }, new int[] { 14, 21, 15, 0 }, ACC, 1, "TIER 12 - ACCURACY", "<size=36>LEVEL 4</size>\n<size=22>ACCURACY</size>", 0, 0, 0),
			new sGameDay(1.26f, 0.83f, new int[] { 28, 61, 92, 100 }, 6, B, B, new int[] { 17, 24, 26, 0 }, new int[] { 14, 21, 16, 0 }, NONE, 3, null, null, 0, 0, 0),
		},
		// TIER 13
		new sGameDay[]
		{
			new sGameDay(1.26f, 0.83f, new int[] { 27, 61, 92, 100 }, 7, B, B, new int[] { 17, 25, 26, 0 }, new int[] { 14, 21, 16, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.27f, 0.82f, new int[] { 26, 60, 92, 100 }, 7, B, B, new int[] { 17, 25, 27, 0 }, new int[] { 14, 21, 17, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.27f, 0.82f, new int[] { 26, 60, 92, 100 }, 7, B, B, new int[] { 17, 25, 28, 0 }, new int[] { 14, 21, 17, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.27f, 0.82f, new int[] { 25, 59, 91, 100 }, 7, B, B, new int[] { 17, 25, 28, 0 }, new int[] { 14, 21, 18, 0 }, HIGH, 3, "TIER 13 - NEW INTEL", "<size=36>LEVEL 4</size>\n<size=22>NEW INTEL</size>", 0, 0, 0),
			new sGameDay(1.28f, 0.81f, new int[] { 24, 58, 91, 100 }, 7, B, B, new int[] { 17, 25, 29, 0 }, new int[] { 14, 21, 18, 0 }, NONE, 3, null, null, 0, 0, 0),
		},
		// TIER 14
		new sGameDay[]
		{
			new sGameDay(1.28f, 0.81f, new int[] { 23, 58, 91, 100 }, 7, B, B, new int[] { 17, 25, 30, 0 }, new int[] { 14, 21, 19, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.29f, 0.81f, new int[] { 23, 57, 91, 100 }, 7, B, B, new int[] { 17, 25, 30, 0 }, new int[] { 14, 21, 19, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.29f, 0.81f, new int[] { 22, 57, 91, 100 }, 7, B, B, new int[] { 17, 25, 30, 0 }, new int[] { 14, 21, 20, 0 }, NONE, 3, null, null, 0, 0, 0),
			new sGameDay(1.43f, 0.60f, new int[] { 21, 56, 91, 100 }, 7, B, B, new int[] { 17, 25, 30, 0 }, new int[] { 14, 21, 20, 0 }, SPD, 3, "TIER 14 - HIGH SPEED", "<size=36>LEVEL 4</size>\n<size=22>HIGH SPEED</size>", 0, 0, 0),
			new sGameDay(1.30f, 0.80f, new int[] { 20, 55, 90, 100 }, 7, B, B, new int[] { 17, 25, 30, 0 }, new int[] { 14, 21, 21, 0 }, NONE, 3, null, null, 0, 0, 0),
		},
	};

	/// <summary>
	/// Indexes the table directly, so the level must be 0 to 14 and the day below that level's
	/// count, or the array access throws IndexOutOfRangeException. GetDay(0, 3) throws, because the
	/// intro has days 0 to 2 only, while GetDay(1, 3) returns tier 1's low prevalence day.
	/// </summary>
	public static sGameDay GetDay(int iLevel, int iDay)	{ return s_aaDays[iLevel][iDay]; }
	/// <summary>
	/// Gives 3 for level 0 and 5 for levels 1 to 14; an out-of-range level throws, as in GetDay.
	/// </summary>
	public static int GetNumDays(int iLevel)			{ return s_aaDays[iLevel].Length; }
	/// <summary>
	/// Always 15: the intro plus 14 tiers.
	/// </summary>
	public static int GetNumLevels()					{ return s_aaDays.Length; }
}
