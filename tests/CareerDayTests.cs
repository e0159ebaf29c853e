/*
 * Plays the trainee's career day through PlayerHost and Host the way a player would, and checks
 * the game only through the GameMaster instance and the text lines of Host.Screen(). Each screen
 * line is read by position: its first two space-separated words are x and y, the third is a draw
 * order, and the rest names a text or a sprite. Every test begins a fresh game with TestGame.Start
 * or StartFromSave, then taps through the menus to START DAY. From there it taps coordinates read
 * off the screen, waits, drags or runs single frames, and asserts on GameMaster's counters and the
 * results text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// A career day from START DAY to the results screen, played through PlayerHost as a player does:
/// PLAY GAME, the trainee's DAY 1, START DAY, then taps on what the screen shows.
/// </summary>
public class CareerDayTests
{
	/// <summary>
	/// A property, not a cached field, so each read gets the GameMaster instance of the game
	/// started last.
	/// </summary>
	static GameMaster GM => GameMaster.s_Instance;

	static void StartTraineeDay()
	{
		TestGame.Start();
		TapText("PLAY GAME");
		TapText("DAY 1");
		TapText("START DAY");
		PlayerHost.Wait(0.5f);
	}

	static List<string> Screen() => Host.Screen();

	/// <summary>
	/// Takes the first two words as integers, e.g. "320 600 5 text ..." gives (320, 600); a line
	/// that does not start with two integers makes int.Parse throw.
	/// </summary>
	static (int x, int y) At(string line)
	{
		string[] w = line.Split(' ');
		return (int.Parse(w[0]), int.Parse(w[1]));
	}

	static void TapText(string text)
	{
		// First throws when no such text is on screen; x must lie in 0..640, so a copy drawn off
		// either edge is not picked. The one-second wait lets the tap take effect before the next
		// lookup.
		var (x, y) = At(Screen().First(l => l.Contains("text \"" + text + "\"") && At(l).x >= 0 && At(l).x <= 640));
		PlayerHost.Tap(x, y);
		PlayerHost.Wait(1);
	}

	/// <summary>An illegal item's x-ray inside the scanner window that no harmless item covers.</summary>
	static string FreeIllegalItem()
	{
		List<string> screen = Screen();
		foreach (string line in screen.Where(l => l.Contains("sprite Sprites/alpha/item_illegal")))
		{
			var (x, y) = At(line);
			int order = int.Parse(line.Split(' ')[2]);
			// An illegal item counts as covered when a harmless item is drawn after it (higher
			// third word) within 30 on both axes; e.g. illegal at (300, 700) order 5 and item_ok
			// at (310, 690) order 6 is covered, but at order 4 it is not.
			bool covered = screen.Any(l => l.Contains("item_ok") && int.Parse(l.Split(' ')[2]) > order && Math.Abs(At(l).x - x) < 30 && Math.Abs(At(l).y - y) < 30);
			// Only items inside the scanner window (x 80..560, y 520..900) are returned, so items
			// still on the belt outside it are left alone.
			if (x > 80 && x < 560 && y > 520 && y < 900 && !covered)
				return line;
		}
		return null;
	}

	/// <summary>Marks every illegal bag as a careful player would, until the day ends.</summary>
	static void PlayDayMarkingIllegalItems(float seconds)
	{
		// Runs at most the frames that the given seconds need, and stops as soon as the results
		// text shows.
		for (int i = PlayerHost.FramesFor(seconds); i > 0 && ResultsText() == null; i--)
		{
			CloseTips();
			Baggage bag = GM.GetScanner().GetBagInScanner();
			// A bag already suspected is not tapped again, so each bag is marked only once.
			string item = bag != null && !bag.isSuspected() ? FreeIllegalItem() : null;
			if (item != null)
				PlayerHost.Tap(At(item).x, At(item).y);
			else
				Host.Frame();
		}
	}

	/// <summary>
	/// The results screen is found by its score line, which begins with a size rich-text tag.
	/// </summary>
	static string ResultsText() => Screen().FirstOrDefault(l => l.Contains("text \"<size=40>SCORE:"));

	[Fact]
	public void StartDay_PassengersWalkUpAndPutBagsOnTheBelt()
	{
		StartTraineeDay();

		Assert.Equal(0, GM.GetCurrentLevel());
		Assert.Equal(0, GM.GetCurrentDay());
		Assert.Equal(1, GM.GetNumFlights());
		Assert.True(GM.GetGameContainer().activeSelf);
		Assert.Contains(Screen(), l => l.Contains("sprite Sprites/passengers/"));
		Assert.True(RunUntil(() => GM.GetScanner().GetBagInScanner() != null, 30));
		Assert.True(RunUntil(() => Screen().Any(l => l.Contains("_xray")), 10));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TapOnIllegalItem_MarksTheBag_AndTheGuardSearchesIt()
	{
		StartTraineeDay();
		Assert.True(RunUntil(() => FreeIllegalItem() != null, 120));
		Baggage bag = GM.GetScanner().GetBagInScanner();

		var (x, y) = At(FreeIllegalItem());
		PlayerHost.Tap(x, y);

		Assert.True(bag.isSuspected());
		Assert.True(bag.isMarked());
		Assert.True(RunUntil(() => Screen().Any(l => l.Contains("Agent_rummage")), 20));
		Assert.True(RunUntil(() => GM.GetIllegalItemsConfiscated() > 0, 20));
		// A perfect hit: 50 points times the streak, which the hit raised to 2.
		Assert.Equal(100, GM.GetScore());
		Assert.Equal(0, GM.GetNumSecurityBreach());
	}

	[Fact]
	public void TraineeDay_ShowsItsLesson_WhichPausesTheDayUntilClosed()
	{
		StartTraineeDay();
		Assert.True(RunUntil(() => FreeIllegalItem() != null, 120));
		PlayerHost.Tap(At(FreeIllegalItem()).x, At(FreeIllegalItem()).y);

		Assert.True(RunUntil(() => Shows("LESSON #1"), 20));
		float fTime = GM.GetLevelTime();
		PlayerHost.Wait(1);
		// An unchanged level time after a second of waiting shows the lesson holds the day's
		// clock.
		Assert.Equal(fTime, GM.GetLevelTime());
		TestGame.Tap("sprite Sprites/menu/menu_continue_button", 1);
		Assert.False(Shows("LESSON #1"));
		// Once the lesson is closed the clock runs again, so the time has dropped below the paused
		// value.
		Assert.True(GM.GetLevelTime() < fTime);
	}

	[Fact]
	public void TraineeDay2_StartsWithTheSmallAirCraft()
	{
		// A trainee who has played day 1, as a save of an earlier run leaves it.
		TestGame.StartFromSave(0x43444159u, 1u);	// CDAY
		CloseTips();
		TapText("PLAY GAME");
		TapText("DAY 2");
		TapText("START DAY");

		Assert.Equal(1, GM.GetNumFlights());
		Assert.Equal(12, GM.GetAirCraft().GetMaxPassengers());
	}

	[Fact]
	public void UnmarkedIllegalBag_CostsAStar()
	{
		StartTraineeDay();

		Assert.True(RunUntil(() => GM.GetNumSecurityBreach() == 1, 120));

		Assert.Equal(2, GM.GetRating());
		Assert.True(GM.isSecurityBreach());
		Assert.Equal(0, GM.GetIllegalItemsConfiscated());
	}

	[Fact]
	public void TapOnEmptyXRay_MarksNothing()
	{
		StartTraineeDay();
		Assert.True(RunUntil(() => GM.GetScanner().GetBagInScanner() != null, 30));
		PlayerHost.Wait(0.5f);
		Baggage bag = GM.GetScanner().GetBagInScanner();
		List<string> items = Screen().Where(l => l.Contains("sprite Sprites/alpha/item_")).ToList();
		// Picks, of x 60, 320 and 580, the one whose nearest item is farthest away; e.g. items at
		// x 300 and 350 give distances 240, 20 and 230, so 60 is chosen. With no items every score
		// is 0 and the stable sort keeps 60.
		int x = new int[] { 60, 320, 580 }.OrderByDescending(c => items.Count == 0 ? 0 : items.Min(l => Math.Abs(At(l).x - c))).First();

		// The part of the scanner window farthest from the bag's items.
		PlayerHost.Tap(x, 600);

		Assert.False(bag.isSuspected());
		Assert.Equal(0, GM.GetNumFalsePositives());
		Assert.DoesNotContain(Screen(), l => l.Contains("particle"));
	}

	[Fact]
	public void AircraftFillsAndLeaves_AndTheDayEndsOnTheResults()
	{
		StartTraineeDay();

		PlayDayMarkingIllegalItems(240);

		string results = ResultsText();
		Assert.NotNull(results);
		Assert.Equal(eAirCraftState.ACS_DONE, GM.GetAirCraft().GetState());
		Assert.Equal(GM.GetAirCraft().GetMaxPassengers(), GM.GetPassengersProcessed());
		Assert.Contains(string.Format("SCORE: {0:N0}", GM.GetScore()), results);
		Assert.Contains("Passengers Processed: " + GM.GetPassengersProcessed(), results);
		Assert.Contains("Illegal Items Confiscated: " + GM.GetIllegalItemsConfiscated(), results);
		Assert.Contains("Flights: 1", results);
		// Matches only star sprites whose draw-order word is 1920, so the count is that of the
		// results screen's stars.
		Assert.Equal(GM.GetRating(), Screen().Count(l => l.Contains("1920 sprite Sprites/menu_ratingstar_small")));
		Assert.Contains(Screen(), l => l.Contains("text \"NEXT MISSION\""));
		// The completed day moves the career on to the trainee's second day.
		Assert.Equal(0, GM.GetCareerLevel());
		Assert.Equal(1, GM.GetCareerDay());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DepartureTimeBonus_IsTheSecondsLeftTimes100()
	{
		StartTraineeDay();
		int iScoreBefore = 0;
		// The loop runs while the aircraft is still ready; the score is saved before each pass, so
		// after the loop it holds the score from just before the pass in which the aircraft left.
		for (int i = PlayerHost.FramesFor(240); i > 0 && GM.GetAirCraft().isReady(); i--)
		{
			CloseTips();
			iScoreBefore = GM.GetScore();
			Baggage bag = GM.GetScanner().GetBagInScanner();
			string item = bag != null && !bag.isSuspected() ? FreeIllegalItem() : null;
			if (item != null)
				PlayerHost.Tap(At(item).x, At(item).y);
			else
				Host.Frame();
		}

		int iBonus = GM.GetAirCraft().GetOnTimeBonus();
		// The bonus is the seconds left times 100, truncated; e.g. 12.37 s left gives 1237.
		Assert.Equal((int)(GM.GetLevelTime() * 100), iBonus);
		Assert.True(iBonus > 0);
		Assert.Equal(iScoreBefore + iBonus, GM.GetScore());
	}

	[Fact]
	public void TooManyBreaches_EndTheDay_ToPlayAgain()
	{
		StartTraineeDay();

		Assert.True(RunUntil(() => ResultsText() != null, 240));

		Assert.Equal(GM.GetMaxSecurityBreaches(), GM.GetNumSecurityBreach());
		Assert.Equal(0, GM.GetRating());
		// The replay button has to lie in the upper half of the screen (y under 640).
		Assert.Contains(Screen(), l => l.Contains("text \"REPLAY MISSION\"") && At(l).y < 640);
		Assert.DoesNotContain(Screen(), l => l.Contains("text \"NEXT MISSION\""));
		Assert.Equal(0, GM.GetCareerDay());
	}

	[Fact]
	public void TimeUp_EndsTheDay_ToPlayAgain()
	{
		StartTraineeDay();
		float fFlightTime = GM.GetLevelTime();

		// Winding the belt back (never held long enough to break it) keeps every bag in the scanner.
		while (GM.GetLevelTime() > 0 && ResultsText() == null)
			PlayerHost.Drag(560, 700, 80, 700, 2.5f);
		// The clock has run out by now; a few more seconds are allowed for the results screen to
		// appear.
		Assert.True(RunUntil(() => ResultsText() != null, 5));

		Assert.True(fFlightTime > 0);
		Assert.Equal(0, GM.GetNumSecurityBreach());
		Assert.Equal(0, GM.GetPassengersProcessed());
		Assert.Contains(Screen(), l => l.Contains("text \"REPLAY MISSION\"") && At(l).y < 640);
		Assert.Equal(0, GM.GetCareerDay());
	}
}
