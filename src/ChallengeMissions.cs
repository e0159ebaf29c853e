/*
 * Builds the challenge missions once, when the class is first used, from two small factories. M
 * turns a mission's few varying values into a full sChallengeMission and fills in the settings
 * every challenge shares. P makes each scripted passenger. The short constant names and shared
 * arrays above the table keep each mission on one line. GameMaster reads the finished table
 * through GetChallengeMission and walks each mission's script with GetNextChallengePassenger.
 */
using UnityEngine;

/// <summary>
/// The challenge mission table, indexed [airport][mission] in eAirports order, as StartDayMenu
/// reads it (s_aChallengeMissions[airport][day]). The operator, pro and expert challenges are at
/// their rank's airport (Honolulu, Las Vegas, Chicago), five each. Aspen, London, North Pole and
/// Moon Base have ten each. The trainee airport and the lab have none.
/// Every mission allows all items (like the elite days), uses the upgrades' own on-times (0) and
/// keeps the owner's machine (style pack -1). m_aAircrafts has one entry more than m_nAircrafts,
/// all ACT_RANDOM, so AirCraft can index it by the flight count. A scripted passenger comes when
/// m_QueueSlot passengers have been spawned before it; the script is in spawn order.
/// </summary>
public partial class ChallengeMission
{
	// Cumulative passenger difficulty thresholds (easy, medium, hard, impossible) out of 100.
	private static readonly int[] EASY = { 50, 85, 100, 100 };
	/// <summary>
	/// Each share is the difference between neighbouring thresholds. MED gives 30 easy, 35 medium,
	/// 25 hard and 10 impossible out of 100.
	/// </summary>
	private static readonly int[] MED = { 30, 65, 90, 100 };
	private static readonly int[] HARD = { 15, 40, 80, 100 };
	/// <summary>
	/// INSANE works out to 5 easy, 15 medium, 40 hard and 40 impossible, and HARD to 15, 25, 40 and
	/// 20.
	/// </summary>
	private static readonly int[] INSANE = { 5, 20, 60, 100 };
	// North Pole lists only easy and hard passengers, so those thresholds skip the other two.
	private static readonly int[] XMAS = { 60, 60, 100, 100 };
	/// <summary>
	/// Equal neighbours give a share of zero. XMAS is 60 easy and 40 hard, and XMAS_HARD is 30 easy
	/// and 70 hard.
	/// </summary>
	private static readonly int[] XMAS_HARD = { 30, 30, 100, 100 };

	/// <summary>
	/// The same array goes in as both item arrays of every mission. The difficulty and upgrade
	/// arrays are likewise shared by each mission that names them, since M passes the references on
	/// without making a copy.
	/// </summary>
	private static readonly int[] s_aAllItems = { 100, 100, 100, 100 };
	/// <summary>
	/// Three entries, one per upgrade slot, matching the three entries of every upgrade set below.
	/// </summary>
	private static readonly float[] s_aOwnOnTimes = { 0, 0, 0 };

	/// <summary>
	/// Every upgrade set has three entries in slot order. GameMaster's challenge lookups read slots
	/// 0 to 2 and treat a fourth slot as empty, and NO leaves a slot without an upgrade.
	/// </summary>
	private const ePowerUps NO = ePowerUps.IID_NONE;
	private static readonly ePowerUps[] X = { ePowerUps.IID_XRAY, NO, NO };
	private static readonly ePowerUps[] XT = { ePowerUps.IID_XRAY, ePowerUps.IID_TIMEWARP, NO };
	private static readonly ePowerUps[] XTS = { ePowerUps.IID_XRAY, ePowerUps.IID_TIMEWARP, ePowerUps.IID_SPEEDUP };
	private static readonly ePowerUps[] XLR = { ePowerUps.IID_XRAY, ePowerUps.IID_BAGLIGHTENER, ePowerUps.IID_RECHARGE };
	private static readonly ePowerUps[] JXT = { ePowerUps.IID_JAM, ePowerUps.IID_XRAY, ePowerUps.IID_TIMEWARP };
	private static readonly ePowerUps[] SMART = { ePowerUps.IID_SMART_XRAY, ePowerUps.IID_XRAY, NO };
	private static readonly ePowerUps[] ULTRA = { ePowerUps.IID_ULTRA_XRAY, ePowerUps.IID_TIMEWARP, ePowerUps.IID_RECHARGE };
	/// <summary>
	/// Used by the MEMORY missions, so none of their slots has an upgrade.
	/// </summary>
	private static readonly ePowerUps[] NONE = { NO, NO, NO };

	private const eCMStyle LINE = eCMStyle.CMT_LINE_MANAGEMENT;
	private const eCMStyle SCAN = eCMStyle.CMT_PURE_SCANNING;
	private const eCMStyle SPEED = eCMStyle.CMT_SPEED;
	private const eCMStyle MEMORY = eCMStyle.CMT_MEMORY;
	private const eCMStyle PUZZLE = eCMStyle.CMT_PUZZLE;
	private const eCMStyle STAKES = eCMStyle.CMT_HIGH_STAKES;
	private const eCMStyle EXTREME = eCMStyle.CMT_EXTREME;

	private const eCMPassengerBehaviour FIRST = eCMPassengerBehaviour.CMP_SPECIAL_FIRST_CLASS;
	private const eCMPassengerBehaviour HOLD = eCMPassengerBehaviour.CMP_SPECIAL_HOLD;
	private const eCMPassengerBehaviour CREW = eCMPassengerBehaviour.CMP_SPECIAL_FLIGHT_CREW;
	/// <summary>
	/// GameMaster routes a marshal by whether his bag was marked: unmarked, he takes the marshal
	/// seat; marked, he takes the security breach seat.
	/// </summary>
	private const eCMPassengerBehaviour MARSHAL = eCMPassengerBehaviour.CMP_SPECIAL_MARSHAL;
	private const eCMPassengerBehaviour PLAIN = eCMPassengerBehaviour.CMP_SPECIAL_NONE;

	/// <summary>
	/// S12 is only ever passed as the smallest aircraft, so every mission's planes range from 12
	/// seats up to its biggest.
	/// </summary>
	private const eAirCraftType S12 = eAirCraftType.ACT_12_SEATER;
	private const eAirCraftType S18 = eAirCraftType.ACT_18_SEATER;
	private const eAirCraftType S24 = eAirCraftType.ACT_24_SEATER;

	/// <summary>
	/// One mission: its kind, flights and biggest plane, passenger mix, belt speed, the three fixed
	/// upgrades, the upgrade limiter (0 for none), the security breaches allowed, the departure time
	/// goal, the description and the passenger script.
	/// </summary>
	private static sChallengeMission M(eCMStyle type, int nFlights, eAirCraftType biggest, int[] aDiff, float fSpeed, ePowerUps[] aUpgrades, int limiter, int breaches, int goal, string desc, params sChallengeMissionPassenger[] aScript)
	{
		// For M(LINE, 2, ...) this makes three entries, indices 0 to 2.
		eAirCraftType[] aPlanes = new eAirCraftType[nFlights + 1];
		// The loop is needed because a new enum array holds the value 0 in every entry, which need
		// not be ACT_RANDOM.
		for (int i = 0; i < aPlanes.Length; i++) aPlanes[i] = eAirCraftType.ACT_RANDOM;

		// The passenger time modifier is fixed at 1.0, so a flight's time is its seat count times
		// 15 seconds, unscaled. fSpeed becomes the scanner's speed multiplier at StartDay, and
		// turbo doubles it: 1.2 with turbo gives 2.4. The breaches count ends the day when
		// reached, so with 1 the first breach loses and with 4 the fourth does. A limiter of 8
		// lets buttons recharge eight times in all, after which GetUpgradeRechange returns 0.
		return new sChallengeMission(fSpeed, 1.0f, aDiff, nFlights, S12, biggest, aPlanes, s_aAllItems, s_aAllItems,
			aUpgrades, s_aOwnOnTimes, limiter, breaches, type, -1, desc, goal, aScript);
	}

	/// <summary>
	/// A scripted passenger of random look and difficulty, coming after nSpawned others.
	/// </summary>
	private static sChallengeMissionPassenger P(eCMPassengerBehaviour special, int nSpawned, eCMPassengerIllegalItems items = eCMPassengerIllegalItems.CMP_ILLEGAL_RANDOM)
	{
		// GetNextChallengePassenger checks only the script's next entry, so slots must ascend.
		// With P(FIRST, 4), P(FIRST, 10), the first comes once 4 passengers have spawned and the
		// second once 10 have. A lower slot placed after a higher one waits for it.
		return new sChallengeMissionPassenger(eCMPassengerDiff.CMP_DIFF_RANDOM, 0, nSpawned, special, items);
	}

	/// <summary>
	/// These go in as P's third argument to fix how many illegal items a scripted passenger
	/// carries; without one, P leaves the count random. CLEAN forces a bag with none, which the
	/// scripts mix with loaded passengers.
	/// </summary>
	private const eCMPassengerIllegalItems CLEAN = eCMPassengerIllegalItems.CMP_ILLEGAL_NONE;
	private const eCMPassengerIllegalItems ONE = eCMPassengerIllegalItems.CMP_ILLEGAL_1;
	private const eCMPassengerIllegalItems TWO = eCMPassengerIllegalItems.CMP_ILLEGAL_2;
	private const eCMPassengerIllegalItems THREE = eCMPassengerIllegalItems.CMP_ILLEGAL_3;

	/// <summary>
	/// The outer index is the eAirports value and the inner the mission, so rows must stay in
	/// eAirports order. The empty trainee and lab rows make any mission index there throw. No row
	/// may hold more than ten missions, the column count of GameMaster's m_aChallengeRatings.
	/// Static fields initialize in text order, so every array this table uses must stay declared
	/// above it, or M would receive null.
	/// </summary>
	public static sChallengeMission[][] s_aChallengeMissions = new sChallengeMission[][]
	{
		// AP_TRAINEE
		new sChallengeMission[0],

		// AP_HONOLULU: operator challenges
		new sChallengeMission[]
		{
			M(LINE, 2, S18, EASY, 1.0f, X, 0, 4, 4000, "Two first class passengers\nare on their way.\nFast-track them to the scanner!", P(FIRST, 4), P(FIRST, 10)),
			M(SCAN, 2, S18, EASY, 1.0f, X, 0, 3, 4500, "Every bag is loaded today.\nFind all the illegal items.", P(PLAIN, 2, ONE), P(PLAIN, 5, ONE), P(PLAIN, 8, TWO)),
			M(SPEED, 2, S18, EASY, 1.2f, XT, 0, 3, 5000, "The belt is running fast.\nKeep up with it!"),
			M(STAKES, 2, S18, EASY, 1.0f, X, 0, 1, 5000, "One security breach\nand the mission is over!"),
			M(PUZZLE, 3, S18, EASY, 1.0f, XT, 8, 3, 5500, "Upgrades are limited.\nUse them wisely!"),
		},

		// AP_LAS_VEGAS: pro challenges
		new sChallengeMission[]
		{
			M(LINE, 3, S24, MED, 1.0f, XT, 0, 3, 6000, "The flight crew must\nboard on time.", P(CREW, 3), P(CREW, 9), P(FIRST, 14)),
			M(SCAN, 3, S24, MED, 1.0f, X, 0, 3, 6500, "No upgrades but the Super X-Ray.\nScan carefully.", P(PLAIN, 4, TWO), P(PLAIN, 9, THREE)),
			M(SPEED, 3, S24, MED, 1.3f, XTS, 0, 3, 7000, "High rollers in a hurry.\nThe belt runs extra fast!"),
			M(MEMORY, 3, S24, MED, 1.0f, NONE, 0, 3, 6500, "No upgrades today.\nRemember what illegal items\nlook like!"),
			M(STAKES, 3, S24, MED, 1.1f, XT, 10, 1, 7500, "An air marshal is flying.\nDon't give away the cover,\nand don't let anything through!", P(MARSHAL, 6)),
		},

		// AP_CHICAGO: expert challenges
		new sChallengeMission[]
		{
			M(LINE, 4, S24, HARD, 1.0f, XTS, 0, 3, 8000, "Hold the next flight's\npassengers back while\nfast-tracking first class.", P(HOLD, 3), P(FIRST, 6), P(HOLD, 9), P(FIRST, 12)),
			M(SCAN, 4, S24, HARD, 1.0f, XLR, 0, 3, 8500, "Big bags, lots of items.\nLighten the load!"),
			M(SPEED, 4, S24, HARD, 1.35f, XTS, 12, 3, 9000, "Rush hour in the windy city.\nSpeed is everything!"),
			M(PUZZLE, 4, S24, HARD, 1.0f, JXT, 10, 3, 9000, "Irradiate the line to see\nwho is carrying trouble.", P(PLAIN, 5, THREE), P(PLAIN, 10, CLEAN)),
			M(EXTREME, 5, S24, INSANE, 1.25f, XTS, 15, 2, 10000, "The busiest day of the year.\nGood luck!"),
		},

		// AP_ASPEN
		new sChallengeMission[]
		{
			M(LINE, 3, S18, MED, 1.0f, XT, 0, 3, 7000, "Ski season! The lift pass\nholders are first class.", P(FIRST, 2), P(FIRST, 7), P(FIRST, 12)),
			M(SCAN, 3, S18, MED, 1.0f, X, 0, 3, 7000, "Ski bags hide a lot.\nLook twice!"),
			M(SPEED, 3, S18, MED, 1.25f, XTS, 0, 3, 7500, "The slopes are waiting.\nMove them through fast!"),
			M(MEMORY, 3, S18, MED, 1.0f, NONE, 0, 3, 7500, "No upgrades on the mountain."),
			M(PUZZLE, 3, S18, HARD, 1.0f, XLR, 8, 3, 8000, "Upgrades are limited.\nPlan ahead!"),
			M(STAKES, 4, S18, HARD, 1.0f, XT, 0, 1, 8500, "One breach and you're\nsent down the mountain!"),
			M(LINE, 4, S24, HARD, 1.1f, XTS, 0, 3, 9000, "Crew change on a snowy day.", P(CREW, 3), P(HOLD, 6), P(CREW, 9)),
			M(SCAN, 4, S24, HARD, 1.0f, SMART, 0, 3, 9000, "Try out the Smart X-Ray."),
			M(SPEED, 4, S24, HARD, 1.4f, XTS, 12, 2, 9500, "Blizzard warning!\nGet every flight out in time!"),
			M(EXTREME, 5, S24, INSANE, 1.3f, ULTRA, 15, 2, 11000, "The last day of the season.\nEveryone wants to go home."),
		},

		// AP_LONDON
		new sChallengeMission[]
		{
			M(LINE, 3, S24, MED, 1.0f, XT, 0, 3, 7500, "Mind the queue!\nFast-track first class.", P(FIRST, 3), P(FIRST, 8)),
			M(SCAN, 3, S24, MED, 1.0f, X, 0, 3, 7500, "A quiet morning.\nDon't miss a thing."),
			M(SPEED, 3, S24, MED, 1.25f, XTS, 0, 3, 8000, "Connecting flights everywhere.\nKeep the belt moving!"),
			M(MEMORY, 3, S24, HARD, 1.0f, NONE, 0, 3, 8000, "No upgrades.\nStiff upper lip!"),
			M(PUZZLE, 4, S24, HARD, 1.0f, JXT, 10, 3, 8500, "Who is hiding something?\nThe Irradiator knows.", P(PLAIN, 4, TWO), P(PLAIN, 9, TWO)),
			M(STAKES, 4, S24, HARD, 1.0f, XT, 0, 1, 9000, "Royal visit today.\nNo breaches allowed!", P(MARSHAL, 5)),
			M(LINE, 4, S24, HARD, 1.1f, XTS, 0, 3, 9500, "Hold the next flight and\nboard the crew first.", P(HOLD, 2), P(CREW, 5), P(HOLD, 8), P(CREW, 11)),
			M(SCAN, 4, S24, HARD, 1.0f, SMART, 0, 3, 9500, "The Smart X-Ray marks\nitems for you."),
			M(SPEED, 5, S24, INSANE, 1.4f, XTS, 12, 2, 10000, "Fog has lifted and every\nflight leaves at once!"),
			M(EXTREME, 5, S24, INSANE, 1.35f, ULTRA, 15, 2, 12000, "The busiest airport in Europe\nat its busiest."),
		},

		// AP_NORTH_POLE
		new sChallengeMission[]
		{
			M(LINE, 2, S18, XMAS, 1.0f, X, 0, 4, 5000, "The elves have first class\ntickets. Hurry them along!", P(FIRST, 2), P(FIRST, 6)),
			M(SCAN, 2, S18, XMAS, 1.0f, X, 0, 3, 5000, "Check every present!"),
			M(SPEED, 2, S18, XMAS, 1.2f, XT, 0, 3, 5500, "Christmas is coming.\nFaster!"),
			M(MEMORY, 3, S18, XMAS, 1.0f, NONE, 0, 3, 6000, "No upgrades at the Pole."),
			M(PUZZLE, 3, S18, XMAS, 1.0f, XT, 8, 3, 6500, "Naughty or nice?", P(PLAIN, 3, ONE), P(PLAIN, 6, CLEAN), P(PLAIN, 9, TWO)),
			M(STAKES, 3, S18, XMAS_HARD, 1.0f, XT, 0, 1, 7000, "Not one naughty present\nmay get through!"),
			M(LINE, 3, S24, XMAS_HARD, 1.1f, XTS, 0, 3, 7500, "The reindeer crew boards first.", P(CREW, 3), P(CREW, 7), P(HOLD, 10)),
			M(SCAN, 4, S24, XMAS_HARD, 1.0f, XLR, 0, 3, 8000, "Santa's sack is heavy.\nLighten it!"),
			M(SPEED, 4, S24, XMAS_HARD, 1.35f, XTS, 12, 2, 8500, "Christmas Eve rush!"),
			M(EXTREME, 5, S24, XMAS_HARD, 1.3f, ULTRA, 15, 2, 10000, "Deliver every present\nbefore midnight!"),
		},

		// AP_MOON
		new sChallengeMission[]
		{
			M(LINE, 3, S24, MED, 1.0f, XT, 0, 3, 8000, "Colonists first!", P(FIRST, 3), P(FIRST, 7), P(CREW, 11)),
			M(SCAN, 3, S24, MED, 1.0f, X, 0, 3, 8000, "Strange bags from strange\nplaces. Look closely."),
			M(SPEED, 3, S24, HARD, 1.3f, XTS, 0, 3, 8500, "Low gravity, high speed!"),
			M(MEMORY, 4, S24, HARD, 1.0f, NONE, 0, 3, 9000, "No upgrades in space."),
			M(PUZZLE, 4, S24, HARD, 1.0f, JXT, 10, 3, 9000, "Find the smugglers.", P(PLAIN, 4, THREE), P(PLAIN, 8, CLEAN), P(PLAIN, 12, THREE)),
			M(STAKES, 4, S24, HARD, 1.0f, XT, 0, 1, 9500, "One breach and the base\nis lost!", P(MARSHAL, 6)),
			M(LINE, 4, S24, INSANE, 1.1f, XTS, 0, 3, 10000, "Shuttle crews and\nnext-flight passengers.", P(CREW, 2), P(HOLD, 5), P(CREW, 8), P(HOLD, 11)),
			M(SCAN, 5, S24, INSANE, 1.0f, SMART, 0, 3, 10500, "Smart X-Ray, smart agent."),
			M(SPEED, 5, S24, INSANE, 1.45f, XTS, 12, 2, 11000, "Launch window closing!"),
			M(EXTREME, 5, S24, INSANE, 1.4f, ULTRA, 15, 2, 13000, "The toughest shift\nin the solar system."),
		},

		// AP_SIM
		new sChallengeMission[0],
	};
}
