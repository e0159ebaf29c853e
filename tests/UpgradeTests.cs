/*
 * Drives the built game through PlayerHost taps, drags and waits, and checks the outcome both on
 * the rendered screen and in GameMaster's state. Host.Screen() returns one line per visible
 * element, and every helper here reads it the same way: x and y come first, then the rest of the
 * line. Find and Tap locate and press elements, Play and PlayDay run a day as a player would, and
 * each test chains these from TestGame.Start or a save. Every step acts on the current screen, so
 * a test must close tips before tapping something they cover.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The mission select, a challenge mission, an equipped upgrade in play, pause and the results'
/// buttons, played through PlayerHost from the main menu as a player does.
/// </summary>
public class UpgradeTests
{
	const string CONTINUE = "sprite Sprites/menu/menu_continue_button";
	const string XRAY_BUTTON = "sprite Sprites/menu/scanner_upgrade2";

	static GameMaster GM => GameMaster.s_Instance;

	/// <summary>
	/// Returns the last matching element whose position lies inside the 640 by 1136 screen; later
	/// matches overwrite earlier ones, and off-screen copies are ignored. It returns null when
	/// nothing matches.
	/// </summary>
	static (int x, int y)? Find(string what)
	{
		(int x, int y)? found = null;
		foreach (string line in Host.Screen())
		{
			// A limit of 4 parts keeps spaces inside the quoted text together in w[3], so it can
			// be compared whole.
			string[] w = line.Split(' ', 4);
			int x = int.Parse(w[0]), y = int.Parse(w[1]);
			if (w[3] == what && x >= 0 && x <= 640 && y >= 0 && y <= 1136)
				found = (x, y);
		}
		return found;
	}

	static bool Shows(string text) => Find("text \"" + text + "\"") != null;

	/// <summary>
	/// Fails the test if the element is missing, then waits one second so the next screen has time
	/// to appear.
	/// </summary>
	static void Tap(string what)
	{
		var pos = Find(what);
		Assert.True(pos != null, "not on screen: " + what);
		PlayerHost.Tap(pos.Value.x, pos.Value.y);
		PlayerHost.Wait(1);
	}

	static void TapText(string text) => Tap("text \"" + text + "\"");

	/// <summary>Closes the tips, the review question and the share page that come over a page.</summary>
	static void CloseTips()
	{
		PlayerHost.Wait(1);
		// At most five presses, so a continue button that keeps coming back cannot loop forever.
		for (int i = 0; i < 5 && Find(CONTINUE) != null; i++)
			Tap(CONTINUE);
		if (Shows("Not Now"))
			TapText("Not Now");
	}

	static bool OnResults() => Host.Screen().Any(l => l.Contains("text \"<size=40>SCORE:"));

	/// <summary>The day's own clock, which stands still while a tip pauses the day.</summary>
	static float DayTime => (float)typeof(GameMaster).GetField("m_fGameTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GM);

	/// <summary>
	/// Plays as a careful player, for some seconds of the day or until the results: each illegal
	/// item seen in the scanner window is tapped once, a bag with none is flung on, and tips are closed.
	/// </summary>
	static void Play(float seconds)
	{
		HashSet<string> tapped = new HashSet<string>();
		float fEnd = DayTime + seconds;
		// Frame cap at twice the requested seconds; if tips keep the day clock still, the loop
		// still ends.
		int iLastFrame = Time.frameCount + PlayerHost.FramesFor(seconds * 2);
		// Stops at whichever comes first: the day-time budget, the frame cap, or the results
		// screen.
		while (DayTime < fEnd && Time.frameCount < iLastFrame && !OnResults())
		{
			List<string> screen = Host.Screen();
			var tip = Find(CONTINUE);
			// Only illegal or rare items inside the scanner window count; items still outside it
			// are not tapped yet.
			List<string> items = screen.Where(l => l.Contains("sprite Sprites/alpha/item_illegal") || l.Contains("sprite Sprites/alpha/item_rare")).Where(l => InWindow(l)).ToList();
			// Items are keyed by the line without its x and y, so an item that moves keeps its key
			// and is tapped only once.
			string item = items.FirstOrDefault(l => !tapped.Contains(l.Split(' ', 3)[2]));
			// Tips come first because they cover the scanner. Next comes an untapped item. A bag
			// is flung only when the window holds no such item at all. If every item in the window
			// has already been tapped, the loop just waits.
			if (tip != null)
				PlayerHost.Tap(tip.Value.x, tip.Value.y);
			else if (item != null)
			{
				tapped.Add(item.Split(' ', 3)[2]);
				string[] w = item.Split(' ');
				PlayerHost.Tap(int.Parse(w[0]), int.Parse(w[1]));
				PlayerHost.Wait(0.3f);
			}
			else if (items.Count == 0 && GM.GetScanner().GetBagInScanner() != null)
				PlayerHost.Drag(150, 700, 450, 700, 0.2f);
			else
				PlayerHost.Wait(0.2f);
		}
	}

	static void PlayDay()
	{
		// 900 seconds is only an upper bound; Play returns early once the results show, and the
		// next assertion fails if they never do.
		Play(900);
		Assert.True(OnResults());
		CloseTips();
	}

	static bool InWindow(string line)
	{
		string[] w = line.Split(' ');
		int x = int.Parse(w[0]), y = int.Parse(w[1]);
		// Bounds are exclusive: a point at exactly x 80 or y 520 is outside.
		return x > 80 && x < 560 && y > 520 && y < 900;
	}

	static void StartTraineeDay()
	{
		TestGame.Start();
		TapText("PLAY GAME");
		TapText("DAY 1");
		TapText("START DAY");
	}

	/// <summary>Fifteen free ads in the shop pay for the Super X-Ray, which goes into slot 1.</summary>
	static void BuySuperXRay()
	{
		Tap("sprite Sprites/menu/menu_xrayshopbutton_small");
		CloseTips();
		// Fifteen ad rewards are collected before the buy button is pressed.
		for (int i = 0; i < 15; i++)
		{
			Tap("sprite Sprites/menu/xrayshop_getmore");
			TapText("FREE!");
		}
		Tap("sprite Sprites/menu/menu_buy-button");
		Tap("sprite Sprites/menu/menu_closebutton");
	}

	/// <summary>A tap in play, without the second that Tap waits after it.</summary>
	static void Press(string what)
	{
		var pos = Find(what);
		Assert.True(pos != null, "not on screen: " + what);
		PlayerHost.Tap(pos.Value.x, pos.Value.y);
	}

	[Fact]
	public void PlayGame_OpensTheMissionSelect_AndADayButtonPlaysThatDay()
	{
		TestGame.Start();
		TapText("PLAY GAME");
		Assert.True(Shows("MISSION SELECT"));
		Assert.True(Shows("TRAINEE"));

		TapText("DAY 1");
		Assert.True(Shows("START DAY"));
		// The trainee mission has two days.
		Assert.Contains(Host.Screen(), l => l.Contains("Day 1 of 2"));

		TapText("START DAY");
		PlayerHost.Wait(2);
		Assert.True(GM.GetGameContainer().activeSelf);
		// Level and day are zero-based, so the first trainee day reads 0 and 0.
		Assert.Equal(0, GM.GetCurrentLevel());
		Assert.Equal(0, GM.GetCurrentDay());
		Assert.False(GM.GetIsChallenge());
		Assert.True(GM.GetLevelTime() > 0);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ChallengeMission_StartsWithItsOwnUpgrades_AndEndsWithItsRating()
	{
		// The operator's challenges open with the rank, after the trainee's two days.
		StartTraineeDay();
		PlayDay();
		TapText("NEXT MISSION");
		CloseTips();
		TapText("START DAY");
		PlayDay();
		// After both trainee days the career level becomes 1, which opens the operator missions.
		Assert.Equal(1, GM.GetCareerLevel());
		TapText("MISSION SELECT");
		// A left swipe pages the mission select over to the operator missions.
		PlayerHost.Drag(500, 600, 100, 600);
		PlayerHost.Wait(1);
		Assert.True(Shows("OPERATOR"));

		TapText("MISSION 1");
		CloseTips();
		Assert.True(Shows("START MISSION"));
		// The mission's own Super X-Ray, which this player has not bought.
		Assert.False(GM.HavePowerup(ePowerUps.IID_XRAY));
		TapText("START MISSION");
		CloseTips();
		Assert.True(GM.GetIsChallenge());
		// The challenge puts its own X-Ray in slot 0, even though the powerup check above showed
		// the player does not own one.
		Assert.Equal(ePowerUps.IID_XRAY, GM.GetChallengePowerupInSlot(0));
		Press(XRAY_BUTTON);
		Assert.True(GM.isSuperXRay());

		PlayDay();
		// The small rating stars on the results screen must match the rating, and the stored best
		// rating for this airport must match it too.
		Assert.Equal(GM.GetRating(), Host.Screen().Count(l => l.EndsWith("1920 sprite Sprites/menu/menu_ratingstar_small")));
		Assert.Equal(GM.GetRating(), GM.GetRating(true, GM.GetCurrentAirportId(), 0));
		TapText("NEXT MISSION");
		Assert.Contains(Host.Screen(), l => l.Contains("MISSION 2"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ChallengeFinishedWithoutStars_OpensTheNextInMissionSelect()
	{
		// An operator, as a save of an earlier run leaves it.
		TestGame.StartFromSave(0x434C564Cu, 1u);	// CLVL
		CloseTips();
		TapText("PLAY GAME");
		TapText("MISSION 2");
		// Mission 2 is still locked, so tapping it does not open a start page.
		Assert.False(Shows("START MISSION"));

		TapText("MISSION 1");
		CloseTips();
		TapText("START MISSION");
		CloseTips();
		// Three rating losses at the start drive the mission down to zero stars.
		for (int i = 0; i < 3; i++)
			GM.ReduceRating(Vector3.zero);
		PlayDay();
		Assert.True(Shows("NEXT MISSION"));
		// Even with a zero rating saved, mission 2 opens next.
		Assert.Equal(0, GM.GetRating(true, GM.GetCurrentAirportId(), 0));
		TapText("MISSION SELECT");
		TapText("MISSION 2");

		Assert.True(Shows("START MISSION"));
	}

	[Fact]
	public void EquippedSuperXRay_ShowsTheItems_AndRecharges()
	{
		TestGame.Start();
		BuySuperXRay();
		TapText("PLAY GAME");
		TapText("DAY 1");
		TapText("START DAY");
		// Waits for an illegal item to reach the scanner window, so the X-Ray has something to
		// show.
		Assert.True(RunUntil(() => Host.Screen().Any(l => l.Contains("sprite Sprites/alpha/item_illegal") && InWindow(l)), 120));
		CloseTips();

		Press(XRAY_BUTTON);

		Assert.True(GM.isSuperXRay());
		// Only the X-Ray bit is set, at the position given by the enum value.
		Assert.Equal(1 << (int)ePowerUps.IID_XRAY, GM.GetActiveUpgrades());
		BaggageItem item = Enumerable.Range(0, GM.GetScanner().GetBagInScanner().GetNumItems()).Select(GM.GetScanner().GetBagInScanner().GetItem).First(i => !i.isLegal());
		GameObject[] layers = (GameObject[])typeof(BaggageItem).GetField("m_aLayers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
		// With the X-Ray on, the first layer of an illegal item is tinted yellow.
		Assert.Equal(new Color(1, 1, 0, 1), layers[0].GetComponent<SpriteRenderer>().color);

		// 15 s on, then 30 s to recharge; a press before that does nothing.
		Play(16);
		Assert.False(GM.isSuperXRay());
		Press(XRAY_BUTTON);
		Assert.False(GM.isSuperXRay());
		// Another 31 seconds runs past the 30-second recharge, so this press starts the X-Ray
		// again.
		Play(31);
		Press(XRAY_BUTTON);
		Assert.True(GM.isSuperXRay());
	}

	[Fact]
	public void PauseThenResume_RunsTheDayOn()
	{
		StartTraineeDay();
		// The fixed point 526, 44 is where the pause button is tapped.
		PlayerHost.Tap(526, 44);
		PlayerHost.Wait(1);
		float fTime = GM.GetLevelTime();
		PlayerHost.Wait(2);
		// The level time does not change while the game is paused.
		Assert.Equal(fTime, GM.GetLevelTime());

		TapText("RESUME");
		PlayerHost.Wait(1);

		Assert.False(Shows("RESUME"));
		// The level time counts down, so a smaller value shows the day is running again.
		Assert.True(GM.GetLevelTime() < fTime);
	}

	[Fact]
	public void PauseThenRestart_StartsTheDayAgain()
	{
		StartTraineeDay();
		Assert.True(RunUntil(() => GM.GetPassengersProcessed() > 0, 120));
		PlayerHost.Tap(526, 44);
		PlayerHost.Wait(1);

		TapText("RESTART");
		Assert.True(Shows("START DAY"));
		TapText("START DAY");

		Assert.Equal(0, GM.GetPassengersProcessed());
		Assert.Equal(0, GM.GetScore());
		Assert.Equal(0, GM.GetCurrentDay());
		Assert.True(GM.GetLevelTime() > 0);
	}

	[Fact]
	public void PauseThenMainMenu_LeavesTheDay()
	{
		StartTraineeDay();
		PlayerHost.Tap(526, 44);
		PlayerHost.Wait(1);

		TapText("MAIN MENU");
		// The time is read after leaving, so this checks that the clock stays stopped off the game
		// screen.
		float fTime = GM.GetLevelTime();
		PlayerHost.Wait(2);

		Assert.True(Shows("PLAY GAME"));
		Assert.Equal(fTime, GM.GetLevelTime());
		Assert.False(GM.GetGameContainer().activeSelf);
		Assert.Equal(0, GM.GetQueue().GetNumPassengers());
	}

	[Fact]
	public void ResultsButtons_LeadWhereTheySay()
	{
		StartTraineeDay();
		PlayDay();

		TapText("MISSION SELECT");
		Assert.True(Shows("TRAINEE"));
		Tap("sprite Sprites/menu/menu_closebutton");
		TapText("NEXT MISSION");
		CloseTips();
		Assert.Contains(Host.Screen(), l => l.Contains("Day 2 of 2"));
		TapText("START DAY");
		Assert.Equal(1, GM.GetCurrentDay());
		Assert.False(GM.GetWasReplay());

		PlayDay();
		TapText("REPLAY MISSION");
		Assert.Contains(Host.Screen(), l => l.Contains("Day 2 of 2"));
		TapText("START DAY");
		Assert.Equal(1, GM.GetCurrentDay());
		Assert.True(GM.GetWasReplay());
	}

	[Fact]
	public void UpgradeBits_AreWhatTheScannerBeltAndClockRead()
	{
		StartTraineeDay();

		float fSpeed = GM.GetConvey().GetSpeed();

		GM.StartTurboSpeed();
		GM.StartTimeWarp();
		Assert.Equal((1 << (int)ePowerUps.IID_SPEEDUP) | (1 << (int)ePowerUps.IID_TIMEWARP), GM.GetActiveUpgrades());
		// Turbo doubles the belt speed and time warp halves the time scale; stopping both restores
		// the values taken before.
		Assert.Equal(2 * fSpeed, GM.GetConvey().GetSpeed());
		Assert.Equal(0.5f, Time.timeScale);

		GM.StopTurboSpeed();
		GM.StopTimeWarp();
		Assert.Equal(0, GM.GetActiveUpgrades());
		Assert.Equal(fSpeed, GM.GetConvey().GetSpeed());
		Assert.Equal(1.0f, Time.timeScale);
	}

	[Fact]
	public void RechargeRate_DoublesPerBooster_AndAChallengesLimiterRunsOut()
	{
		StartTraineeDay();
		Assert.Equal(1.0f, GM.GetUpgradeRechange());
		GM.StartBooster();
		// Each booster doubles the recharge rate: 1 with none, then 2, then 4.
		Assert.Equal(2.0f, GM.GetUpgradeRechange());
		GM.StartBooster2();
		Assert.Equal(4.0f, GM.GetUpgradeRechange());

		// Operator challenge 5 allows 8 recharges.
		GM.SetCurrentAirportId((int)eAirports.AP_HONOLULU);
		GM.StartDay(1, 4, true, false);
		// The challenge's limit of 8 is loaded when the day starts.
		Assert.Equal(8, GM.GetUpgradeRechargeLimiter());
		// Each read of the recharge rate uses up one from the limiter; after 8 reads it is 0, and
		// the rate then reads 0.
		for (int i = 0; i < 8; i++)
			Assert.Equal(1.0f, GM.GetUpgradeRechange());
		Assert.Equal(0, GM.GetUpgradeRechargeLimiter());
		Assert.Equal(0.0f, GM.GetUpgradeRechange());
	}
}
