using UnityEngine;

/// <summary>
/// The career level table, indexed by level (trainee, operator, pro, expert, elite) and day from 0,
/// with each level's airport as MissionSelectMenu lists it. The trainee airport lists only easy
/// passengers, so its days keep every passenger easy. Elite is endless: its single day serves every
/// elite day, and Passenger ramps the elite difficulty and items by itself.
/// Passenger difficulty holds cumulative thresholds out of 100 (easy, medium, hard, impossible);
/// item arrays count, per item group (easy, medium, hard, very hard), how many of the group's items
/// bags may hold. Group 0 is never empty, so every bag has items to pick.
/// </summary>
public static class CareerLevels
{
	private const eAirCraftType S = eAirCraftType.ACT_12_SEATER;
	private const eAirCraftType M = eAirCraftType.ACT_18_SEATER;
	private const eAirCraftType B = eAirCraftType.ACT_24_SEATER;

	public static string[] s_aLevelNames = { "TRAINEE", "OPERATOR", "PRO", "EXPERT", "ELITE" };

	public static sGameLevel[] s_aLevels =
	{
		// TRAINEE: day 2's first flight is a 12 seater (AirCraft), and its 17th and 21st passengers
		// are the hold and first class lessons (Passenger), so it needs two flights.
		new sGameLevel(2, eAirports.AP_TRAINEE, new sGameDay[]
		{
			new sGameDay(1.00f, 1.00f, new int[] { 100, 100, 100, 100 }, 1, S, S, new int[] { 10, 0, 0, 0 }, new int[] { 6, 0, 0, 0 }),
			new sGameDay(1.00f, 1.00f, new int[] { 100, 100, 100, 100 }, 2, S, M, new int[] { 15, 0, 0, 0 }, new int[] { 10, 0, 0, 0 }),
		}),
		// OPERATOR: brings in medium passengers.
		new sGameLevel(5, eAirports.AP_HONOLULU, new sGameDay[]
		{
			new sGameDay(1.00f, 1.00f, new int[] { 95, 100, 100, 100 }, 2, S, M, new int[] { 20, 5, 0, 0 }, new int[] { 14, 4, 0, 0 }),
			new sGameDay(1.02f, 0.99f, new int[] { 90, 100, 100, 100 }, 2, S, M, new int[] { 23, 7, 0, 0 }, new int[] { 17, 6, 0, 0 }),
			new sGameDay(1.04f, 0.98f, new int[] { 85, 100, 100, 100 }, 3, S, M, new int[] { 26, 10, 0, 0 }, new int[] { 20, 8, 0, 0 }),
			new sGameDay(1.06f, 0.97f, new int[] { 80, 100, 100, 100 }, 3, S, M, new int[] { 29, 12, 0, 0 }, new int[] { 23, 10, 0, 0 }),
			new sGameDay(1.08f, 0.96f, new int[] { 75, 100, 100, 100 }, 3, S, M, new int[] { 32, 15, 0, 0 }, new int[] { 26, 12, 0, 0 }),
		}),
		// PRO: brings in hard passengers.
		new sGameLevel(5, eAirports.AP_LAS_VEGAS, new sGameDay[]
		{
			new sGameDay(1.08f, 0.96f, new int[] { 65, 95, 100, 100 }, 3, S, B, new int[] { 35, 18, 5, 0 }, new int[] { 29, 15, 4, 0 }),
			new sGameDay(1.10f, 0.95f, new int[] { 60, 92, 100, 100 }, 3, S, B, new int[] { 38, 22, 8, 0 }, new int[] { 32, 18, 7, 0 }),
			new sGameDay(1.12f, 0.94f, new int[] { 55, 88, 100, 100 }, 3, S, B, new int[] { 41, 26, 12, 0 }, new int[] { 35, 22, 10, 0 }),
			new sGameDay(1.14f, 0.93f, new int[] { 50, 85, 100, 100 }, 4, S, B, new int[] { 44, 30, 16, 0 }, new int[] { 38, 26, 13, 0 }),
			new sGameDay(1.16f, 0.92f, new int[] { 45, 82, 100, 100 }, 4, S, B, new int[] { 47, 34, 20, 0 }, new int[] { 41, 30, 16, 0 }),
		}),
		// EXPERT: brings in impossible passengers and the very hard items.
		new sGameLevel(5, eAirports.AP_CHICAGO, new sGameDay[]
		{
			new sGameDay(1.16f, 0.92f, new int[] { 40, 75, 97, 100 }, 4, M, B, new int[] { 50, 38, 25, 2 }, new int[] { 44, 34, 20, 6 }),
			new sGameDay(1.18f, 0.91f, new int[] { 35, 70, 95, 100 }, 4, M, B, new int[] { 55, 44, 32, 3 }, new int[] { 48, 40, 28, 10 }),
			new sGameDay(1.20f, 0.90f, new int[] { 30, 65, 93, 100 }, 4, M, B, new int[] { 60, 50, 40, 4 }, new int[] { 52, 46, 36, 14 }),
			new sGameDay(1.22f, 0.89f, new int[] { 25, 60, 90, 100 }, 5, M, B, new int[] { 65, 58, 50, 6 }, new int[] { 56, 52, 44, 18 }),
			new sGameDay(1.24f, 0.88f, new int[] { 20, 55, 88, 100 }, 5, M, B, new int[] { 70, 66, 60, 8 }, new int[] { 60, 58, 52, 22 }),
		}),
		// ELITE
		new sGameLevel(1, eAirports.AP_HONOLULU, new sGameDay[]
		{
			new sGameDay(1.25f, 0.88f, new int[] { 20, 50, 85, 100 }, 5, M, B, new int[] { 100, 100, 100, 100 }, new int[] { 100, 100, 100, 100 }),
		}),
	};

	/// <summary>
	/// A level's day; days past the level's last (the endless elite days) get its last day.
	/// </summary>
	public static sGameDay GetDay(int iLevel, int iDay)
	{
		return s_aLevels[iLevel].m_aDays[Mathf.Min(iDay, s_aLevels[iLevel].m_nDays - 1)];
	}
}
