using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The R&D lab (simulator mode), played from the main menu of a new player as the player program
/// does: a mission from LabFront, the day played by marking what the scanner shows, the day's end,
/// the flash challenge, the results, the log book, the achievements and the weekly assessment.
/// </summary>
public class LabTests
{
	const string LAB_BUTTON = "sprite Sprites/menu/mainmenu_randlab_button";
	const string EXIT_LAB = "text \"EXIT R&D LAB\"";
	const string PLAY_GAME = "text \"PLAY GAME\"";
	const string START = "text \"START\"";
	const string CONTINUE = "sprite Sprites/genbox/SIM_MENU_CONTINUE_BUTTON";
	const string CLOSE = "sprite Sprites/genbox/SIM_CLOSE_BUTTON";
	const string FULL_STAR = "sprite Sprites/genbox/SIM_STAR_FILLED";
	const string LOG_BOOK = "sprite Sprites/genbox/RANDLAB_ITEMLOG_ICON";
	const string ACHIEVEMENTS = "text \"ACHIEVEMENTS\"";

	static GameMaster Game => GameMaster.s_Instance;

	/// <summary>The game started as the player starts it, its saves in a fresh folder.</summary>
	static void StartNewPlayer()
	{
		TestGame.Start();
		PlayerHost.Wait(1);
	}

	/// <summary>The visible lines that `screen` lists, split as x, y, order and what.</summary>
	static List<(float x, float y, int order, string what)> Visible()
	{
		var lines = new List<(float, float, int, string)>();
		foreach (string line in Host.Screen())
		{
			string[] w = line.Split(' ', 4);
			float x = float.Parse(w[0]), y = float.Parse(w[1]);
			if (x >= 0 && x <= 640 && y >= 0 && y <= 1136)
				lines.Add((x, y, int.Parse(w[2]), w[3]));
		}
		return lines;
	}

	static Vector2? Find(string what, int minOrder = int.MinValue)
	{
		Vector2? found = null;
		foreach (var l in Visible())
			if (l.what == what && l.order >= minOrder)
				found = new Vector2(l.x, l.y);
		return found;
	}

	static bool Shows(string what) => Find(what) != null;
	static bool ShowsText(string start) => Visible().Exists(l => l.what.StartsWith("text \"" + start));

	static void Tap(string what, int minOrder = int.MinValue)
	{
		Vector2? pos = Find(what, minOrder);
		Assert.True(pos != null, "not on screen: " + what);
		PlayerHost.Tap(pos.Value.x, pos.Value.y);
		PlayerHost.Wait(0.5f);
	}

	/// <summary>Closes the tips (tutorial layer) and the log book that open over a page or the day.</summary>
	static bool CloseTip()
	{
		Vector2? tip = Find(CONTINUE, 5000) ?? Find(CLOSE, 4000);
		if (tip != null)
			PlayerHost.Tap(tip.Value.x, tip.Value.y);
		return tip != null;
	}

	static void CloseTips()
	{
		for (int i = 0; i < 5 && CloseTip(); i++)
			PlayerHost.Wait(0.5f);
	}

	static void EnterLabAndStartMission()
	{
		Tap(LAB_BUTTON);
		CloseTips();
		Tap(START);
		CloseTips();
		Tap(START);
	}

	/// <summary>
	/// Plays the running lab day as a player: closes the tips, taps each bag that the scanner
	/// window shows once, on a prohibited item where no other item lies over it, or on one of its
	/// items for the first nFalseCalls clean bags, and waits; until the day's end page shows its score.
	/// </summary>
	static void PlayDay(int nFalseCalls = 0)
	{
		for (int i = 0; i < 3000 && !ShowsText("<size=36>SCORE:"); i++)
		{
			if (CloseTip())
				continue;
			Baggage bag = Game.GetScanner().GetBagInScanner();
			Vector3 vBag = (Vector3)typeof(Scanner).GetField("m_vecBagPos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game.GetScanner());
			bool bProhibited = bag != null && bag.anyIllegaItems(true);
			Vector3? vTap = bag == null || bag.isSuspected() || vBag.x < 200 || vBag.x > 440 ? null
				: bProhibited ? ProhibitedItemPoint(bag)
				: nFalseCalls > 0 ? bag.GetItem(0).GetLocalPos() : null;
			if (vTap != null)
			{
				PlayerHost.Tap(vBag.x + vTap.Value.x, vBag.y + vTap.Value.y);
				nFalseCalls -= bProhibited ? 0 : 1;
				continue;
			}
			PlayerHost.Wait(0.3f);
		}
		Assert.True(ShowsText("<size=36>SCORE:"), "the day did not end");
		PlayerHost.Wait(1);
	}

	/// <summary>A point of the bag's x-ray, from its centre, where a tap hits a prohibited item first.</summary>
	static Vector3? ProhibitedItemPoint(Baggage bag)
	{
		var items = new List<BaggageItem>();
		for (int i = 0; i < bag.GetNumItems(); i++)
			items.Add(bag.GetItem(i));
		foreach (BaggageItem item in items.FindAll(it => !it.isLegal()))
			for (int dx = -60; dx <= 60; dx += 5)
				for (int dy = -60; dy <= 60; dy += 5)
				{
					Vector3 v = item.GetLocalPos() + new Vector3(dx, dy);
					if (items.FindLast(it => it.isPointInside(v)) == item)
						return v;
				}
		return null;
	}

	/// <summary>Drags each flash card up (prohibited) or down (allowed) until the results show.</summary>
	static void PlayFlashChallenge(bool bRight)
	{
		for (int i = 0; i < 400 && !ShowsText("<size=36>SCORE:"); i++)
		{
			var card = Visible().Find(l => l.what.Contains("sim_item_") && Math.Abs(l.x - 320) < 2 && Math.Abs(l.y - 528) < 2);
			if (card.what == null)
			{
				PlayerHost.Tap(320, 300);
				continue;
			}
			bool bUp = card.what.Contains("prohibited") == bRight;
			PlayerHost.Drag(320, 528, 320, bUp ? 150 : 1000, 0.2f);
		}
		PlayerHost.Wait(1);
	}

	/// <summary>A lab day won from a new player, up to its day-complete page.</summary>
	static void WinFirstLabDay(int nFalseCalls = 0)
	{
		StartNewPlayer();
		EnterLabAndStartMission();
		PlayDay(nFalseCalls);
		CloseTips();
	}

	[Fact]
	public void RAndDLabOpensLabFrontAndQuitLeavesSimulatorMode()
	{
		StartNewPlayer();
		Tap(LAB_BUTTON);
		CloseTips();
		Assert.True(Shows(EXIT_LAB));
		Assert.True(Game.GetSimulatorMode());

		Tap(EXIT_LAB);
		Assert.True(Shows(PLAY_GAME));
		Assert.False(Game.GetSimulatorMode());
	}

	[Fact]
	public void StartLeadsToTheMissionThenTheDayWithItsNewLogItems()
	{
		StartNewPlayer();
		Tap(LAB_BUTTON);
		CloseTips();
		Tap(START);
		Assert.True(Shows("text \"INTRO - LEVEL 1\""));

		Tap(START);
		PlayerHost.Wait(1);
		for (int i = 0; i < 5 && Find(CONTINUE, 5000) != null; i++)
			Tap(CONTINUE, 5000);
		Assert.Equal(0, Game.GetCurrentLevel());
		Assert.Equal(0, Game.GetCurrentDay());
		Assert.True(Shows("text \"TIME LEFT\""));
		Assert.True(Shows("text \"Crowbar\""));
		Assert.True(Game.GetLogBook().GetNumEntries() > 0);
	}

	[Fact]
	public void WonDayShowsItsStarsThenTheFlashChallengeThenTheResults()
	{
		// Two false calls, each a mistake counted once: fewer than 3 mistakes, 2 stars.
		WinFirstLabDay(2);
		int nStars = Visible().FindAll(l => l.what == FULL_STAR).Count;
		Assert.Equal(2, Game.GetNumFalsePositives());
		Assert.Equal(2, nStars);
		Assert.Equal(Game.GetRating(), Game.GetSimRating(0, 0));
		Assert.Equal(Game.GetScore(), Game.GetSimLevelHighScore(0, 0));

		Tap(CONTINUE, 2000);
		CloseTips();
		PlayFlashChallenge(true);
		Assert.True(SimFlashChallenge.s_Instance.GetNumCorrect() > 0);
		Assert.Equal(0, SimFlashChallenge.s_Instance.GetNumWrong());
		Assert.True(ShowsText("<size=36>SCORE:"));
		Assert.True(Shows("text \"NEXT MISSION\""));
	}

	[Fact]
	public void FlashCardsDraggedTheWrongWayScoreAsWrong()
	{
		WinFirstLabDay();
		Tap(CONTINUE, 2000);
		CloseTips();
		PlayFlashChallenge(false);
		Assert.Equal(0, SimFlashChallenge.s_Instance.GetNumCorrect());
		Assert.True(SimFlashChallenge.s_Instance.GetNumWrong() > 0);
	}

	[Fact]
	public void LogBookAndAchievementsOpenFromLabFrontWithWhatTheRunAdded()
	{
		WinFirstLabDay();
		Tap(CONTINUE, 2000);
		CloseTips();
		PlayFlashChallenge(true);
		Tap("text \"MAIN MENU\"");
		CloseTips();
		Assert.True(Shows(EXIT_LAB));

		Tap(LOG_BOOK);
		Assert.True(Shows("text \"Crowbar\""));
		Tap(CLOSE);

		Tap(ACHIEVEMENTS);
		Assert.True(ShowsText("<size=36>Fresh Start</size>"), string.Join("\n", Host.Errors));
	}

	[Fact]
	public void ProhibitedItemsMarkedOverTheDaysEarnEagleEye()
	{
		string dir = Directory.CreateTempSubdirectory("xray").FullName;
		Environment.SetEnvironmentVariable("XRAY_DATA_DIR", dir);
		IFFWriter save = new IFFWriter();
		Assert.True(save.Open("Game.Sav"));
		save.WriteCU32(1196638550u, 0u);				// GSAV
		save.BeginChunk(1396919892u);					// SCNT: 9 items marked, at Eagle Eye Level 1 (id 1)
		foreach (uint u in new uint[] { 2, 0, 9 })
			save.WriteU32(u);
		save.EndChunk();
		save.Close();
		TestGame.Start(dir);
		PlayerHost.Wait(1);
		EnterLabAndStartMission();
		PlayDay();
		CloseTips();
		Tap(CONTINUE, 2000);
		CloseTips();
		PlayFlashChallenge(true);
		Tap(ACHIEVEMENTS);
		Assert.True(Shows("sprite Sprites/genbox/SIM_ACHIEVEMENT_19"), "Eagle Eye Level 1 not earned");
	}

	[Fact]
	public void NextMissionUnlocksAfterARatedOne()
	{
		WinFirstLabDay();
		Assert.True(Game.GetSimRating(0, 0) > 0);
		Assert.Equal(0, Game.GetSimLevel());
		Assert.Equal(1, Game.GetSimDay());

		Tap(CONTINUE, 2000);
		CloseTips();
		PlayFlashChallenge(true);
		Tap("text \"NEXT MISSION\"");
		CloseTips();
		Assert.True(Shows("text \"INTRO - LEVEL 2\""));
	}

	/// <summary>A returning player at tier 1, the progress written where the game keeps it.</summary>
	static void StartReturningPlayer(double lastAssessment, double tierUnlock)
	{
		string dir = Directory.CreateTempSubdirectory("xray").FullName;
		Environment.SetEnvironmentVariable("XRAY_DATA_DIR", dir);
		IFFWriter save = new IFFWriter();
		Assert.True(save.Open("Game.Sav"));
		save.WriteCU32(1196638550u, 0u);				// GSAV
		save.WriteCU32(1397511756u, 1u);				// SLVL
		save.WriteCR64(1095976020u, lastAssessment);	// ASDT
		save.WriteCR64(1414874196u, tierUnlock);		// TUDT
		save.Close();
		TestGame.Start(dir);
		PlayerHost.Wait(1);
		Tap(LAB_BUTTON);
		CloseTips();
	}

	[Fact]
	public void WeeklyAssessmentButtonIsEnabledOnlyAWeekAfterTheLastOne()
	{
		StartNewPlayer();
		Tap(LAB_BUTTON);
		CloseTips();
		Assert.False(ShowsText("ASSESSMENT CHALLENGE") || ShowsText("BIG PLANE CHALLENGE") || ShowsText("<size=36>BIG PLANE"));

		StartReturningPlayer(GameMaster.time() - 86400.0 * 6, GameMaster.time());
		Assert.True(ShowsText("<size=36>BIG PLANE CHALLENGE</size>\\nUnlocks in"));
		Assert.False(Shows("text \"BIG PLANE CHALLENGE\""));

		StartReturningPlayer(GameMaster.time() - 86400.0 * 7 - 1, GameMaster.time());
		Tap("text \"BIG PLANE CHALLENGE\"");
		CloseTips();
		Assert.True(Shows("text \"BIG PLANE CHALLENGE\""));
		Assert.True(Shows("text \"START\""));
	}

	[Fact]
	public void MissionSelectOpensTheNextTierWithItsStarsOrAWeekAfterTheLastTier()
	{
		StartReturningPlayer(0, GameMaster.time());
		Tap(START);
		CloseTips();
		PlayerHost.Drag(500, 600, 100, 600);
		PlayerHost.Wait(1);
		Assert.True(Shows("text \"TIER 2\""));
		Assert.True(Shows("text \"Earn 13 more stars to unlock.\""));

		StartReturningPlayer(0, GameMaster.time() - 86400.0 * 7 - 1);
		Tap(START);
		CloseTips();
		PlayerHost.Drag(500, 600, 100, 600);
		PlayerHost.Wait(1);
		Assert.True(Shows("text \"TIER 2\""));
		Assert.False(ShowsText("Earn"));
	}
}
