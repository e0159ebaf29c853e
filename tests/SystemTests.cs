/*
 * Each test gets its own instance, whose constructor sends Console output into m_Out and clears
 * the collector URL, and whose Dispose restores the output and ends any collector it started.
 * Tests tap through the menus, then read the game's printed lines through Printed, which drains
 * the buffer so every check sees only output since the previous call. Analytics tests start the
 * collector project, point the game at it through XRAY_COLLECTOR_URL, let requests finish with
 * Settle, and read the records the collector wrote to its log file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// Options, review, more apps, sharing, analytics with the questionnaire reward, and saved
/// progress, played from the main menu as the player program does. The game's printed lines
/// (sound, music, open, share, post) are read from its standard output.
/// </summary>
public class SystemTests : IDisposable
{
	const string OPTIONS_BUTTON = "sprite Sprites/menu/menu_info_button";
	const string OPTIONS_CLOSE = "sprite Sprites/menu/menu_closebutton";
	const string SHOP_BUTTON = "sprite Sprites/menu/menu_xrayshopbutton_small";
	const string LAB_BUTTON = "sprite Sprites/menu/mainmenu_randlab_button";
	const string REVIEW_BUTTON = "sprite Sprites/menu/menu_mainmenu_reviewprompt";
	const string MORE_APPS_BUTTON = "sprite Sprites/menu/menu_mainmenu_metermaid";
	const string MORE_APPS_CLOSE = "sprite Sprites/genbox/MMC_AD_CLOSE";
	const string SIM_CONTINUE = "sprite Sprites/genbox/SIM_MENU_CONTINUE_BUTTON";
	const string SHARE_BUTTON = "sprite Sprites/menu/menu_sharebutton";
	const string STORE_URL = "open https://play.google.com/store/apps/details?id=";

	readonly StringWriter m_Out = new StringWriter();
	readonly TextWriter m_OldOut = Console.Out;
	/// <summary>
	/// Null unless StartCollector ran in this test.
	/// </summary>
	Process m_Collector;
	string m_CollectorLog;

	public SystemTests()
	{
		Console.SetOut(m_Out);
		// Environment variables are process-wide, so a URL left by an earlier test would otherwise
		// send this test's analytics to a collector that has already been killed.
		Environment.SetEnvironmentVariable("XRAY_COLLECTOR_URL", null);
	}

	public void Dispose()
	{
		Console.SetOut(m_OldOut);
		Environment.SetEnvironmentVariable("XRAY_COLLECTOR_URL", null);
		if (m_Collector != null)
		{
			// Kill(true) ends the whole process tree, so the program that dotnet run launches
			// stops along with it.
			m_Collector.Kill(true);
			m_Collector.WaitForExit();
		}
	}

	static GameMaster Game => GameMaster.s_Instance;
	static int Bucks => Game.GetWallet().GetBucks();

	/// <summary>What the game printed since the last call.</summary>
	string Printed()
	{
		string s = m_Out.ToString();
		m_Out.GetStringBuilder().Clear();
		return s;
	}

	static bool Shows(string what) => Find(what) != null;

	static void Tap(string what) => TestGame.Tap(what, 1);

	/// <summary>Lets the analytics requests in flight come back and the game read the replies.</summary>
	static void Settle()
	{
		// Up to 10 rounds, each waiting up to 10000 ms for the requests in flight and then running
		// 3 frames so the game reads the replies; 3 more frames run even when nothing was pending.
		for (int i = 0; i < 10 && Host.PendingRequests > 0; i++)
		{
			Host.WaitForRequests(10000);
			PlayerHost.Frames(3);
		}
		PlayerHost.Frames(3);
	}

	static int FreePort()
	{
		// Port 0 lets the system pick an unused port; the listener is stopped so the collector can
		// bind that port.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>
	/// CallerFilePath gives this source file's path, so two GetDirectoryName steps go from
	/// tests/SystemTests.cs up to the folder holding tests and stubs.
	/// </summary>
	static string RepoRoot([CallerFilePath] string path = "") => Path.GetDirectoryName(Path.GetDirectoryName(path));

	/// <summary>Starts the collector stand-in on a free port and points the game at it.</summary>
	string StartCollector()
	{
		int port = FreePort();
		m_CollectorLog = Path.Combine(Directory.CreateTempSubdirectory("xray-collector").FullName, "records.jsonl");
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "run --project \"" + Path.Combine(RepoRoot(), "stubs", "collector") + "\" -- " + port)
		{
			RedirectStandardOutput = true,
			UseShellExecute = false,
		};
		info.Environment["XRAY_COLLECTOR_LOG"] = m_CollectorLog;
		m_Collector = Process.Start(info);
		string line;
		// Reads the collector's output until it reports it is listening, so the game does not send
		// before the port accepts; if the process ends first, ReadLine returns null and the assert
		// fails.
		while ((line = m_Collector.StandardOutput.ReadLine()) != null && !line.StartsWith("collector listening"))
		{
		}
		Assert.NotNull(line);
		string url = "http://127.0.0.1:" + port;
		Environment.SetEnvironmentVariable("XRAY_COLLECTOR_URL", url + "/analytics/dataCollector/");
		return url;
	}

	/// <summary>
	/// Empty until the collector has written its first record.
	/// </summary>
	string[] CollectedRecords() => File.Exists(m_CollectorLog) ? File.ReadAllLines(m_CollectorLog) : new string[0];

	/// <summary>Career day 1 from the main menu, played until the share pop-up of the results.</summary>
	void PlayDayToResults()
	{
		// The trailing Printed() discards everything the day printed, so the tests see only the
		// output of their own taps on the results.
		TestGame.Run("tap 320 698", "wait 1", "tap 320 308", "wait 2");
		Tap("text \"START DAY\"");
		Assert.True(RunUntil(() => TestGame.Shows("DAILY REPORT:"), 300));
		PlayerHost.Wait(2);
		Printed();
	}

	[Fact]
	public void MusicSwitchedOffPlaysNoMoreAndStaysOff()
	{
		string dir = TestGame.Start();
		Tap(SHOP_BUTTON);
		CloseTips();
		Tap(OPTIONS_CLOSE);
		// The same close sprite closes the shop; coming back to the menu with music on prints a
		// music line.
		Assert.Contains("music Menu_music", Printed());

		Tap(OPTIONS_BUTTON);
		Tap("text \"MUSIC: ON\"");
		Assert.True(TestGame.Shows("MUSIC: OFF"));
		Tap(OPTIONS_CLOSE);
		Tap(SHOP_BUTTON);
		Tap(OPTIONS_CLOSE);
		Assert.DoesNotContain("music ", Printed());

		// Restarting from the same folder shows the music setting was saved, not only held in
		// memory.
		TestGame.Start(dir);
		Assert.False(Settings.s_Instance.GetMusicOn());
		Tap(OPTIONS_BUTTON);
		Assert.True(TestGame.Shows("MUSIC: OFF"));
	}

	[Fact]
	public void BucksAndABoughtUpgradeSurviveARestart()
	{
		string dir = TestGame.Start();
		Tap(SHOP_BUTTON);
		CloseTips();
		// Sixteen rewards make 16000, and buying at 15,000 leaves 1000, the value checked again
		// after the restart.
		for (int i = 0; i < 16; i++)
		{
			Tap("sprite Sprites/menu/xrayshop_getmore");
			Tap("text \"FREE!\"");
		}
		Tap("text \"15,000\"");
		Assert.Equal(1000, Bucks);

		TestGame.Start(dir);
		Assert.Equal(1000, Bucks);
		Assert.True(Game.HavePowerup(ePowerUps.IID_XRAY));
		Assert.Equal(ePowerUps.IID_XRAY, Game.GetPowerupInSlot(0));
	}

	[Fact]
	public void ReviewButtonOpensTheStorePage()
	{
		// A player past the first career level, as a save of an earlier run leaves it.
		TestGame.StartFromSave(Tag("CLVL"), 1u);
		PlayerHost.Wait(1);
		Assert.True(TestGame.Shows("Not Now"));
		Tap("text \"Not Now\"");
		Printed();
		Tap(REVIEW_BUTTON);

		Assert.Contains(STORE_URL, Printed());
		Assert.Equal(2, Settings.s_Instance.GetReviewButtonPushedCounter());
	}

	[Fact]
	public void MoreAppsOpensAndCloses()
	{
		TestGame.Start();
		Tap(MORE_APPS_BUTTON);
		Assert.True(Shows(MORE_APPS_CLOSE));

		Tap(MORE_APPS_CLOSE);
		Assert.False(Shows(MORE_APPS_CLOSE));
		Assert.True(TestGame.Shows("PLAY GAME"));
	}

	[Fact]
	public void SharingTheDailyReportPaysOnce()
	{
		TestGame.Start();
		PlayDayToResults();
		int before = Bucks;

		TestGame.Run("tap 320 398", "wait 1");
		Assert.Contains("share https://www.gamesite.example", Printed());
		Assert.Equal(before + 1000, Bucks);

		// A second tap on the same spot prints no share line and pays nothing, so the 1000 reward
		// is paid once.
		TestGame.Run("tap 320 398", "wait 1");
		Assert.DoesNotContain("share ", Printed());
		Assert.Equal(before + 1000, Bucks);
	}

	[Fact]
	public void BagOfTheDayPostsAScreenSizedPhoto()
	{
		TestGame.Start();
		PlayDayToResults();
		int before = Bucks;

		TestGame.Run("tap 320 758", "wait 1");
		Tap("sprite Sprites/menu/menu_fbupload");

		Assert.Contains("post me/photos image=<", Printed());
		Assert.Equal(before + 1000, Bucks);
		byte[] png = Game.GetScreenShot();
		// A PNG starts with an 8-byte signature, then the IHDR chunk's 4-byte length and 4-byte
		// type, so its big-endian width sits at byte 16 and its height at byte 20.
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
		Assert.Equal(Screen.width, ReadBE(png, 16));
		Assert.Equal(Screen.height, ReadBE(png, 20));
	}

	[Fact]
	public void RecordsReachTheCollectorAndTheIdTokenComesBack()
	{
		StartCollector();
		TestGame.Start();
		Settle();

		string token = Settings.s_Instance.GetIdToken();
		Assert.NotEqual(string.Empty, token);
		Assert.Contains(CollectedRecords(), r => r.Contains("\"idToken\":\"" + token + "\"") && r.Contains("\"device\""));
		Tap(OPTIONS_BUTTON);
		Assert.Contains(Host.Screen(), l => l.Contains("UID: " + Analytics.getInstance().getUserId()) && Analytics.getInstance().getUserId() != string.Empty);
	}

	[Fact]
	public void QuestionnaireRewardIsPaidOnceAndKept()
	{
		string url = StartCollector();
		string dir = TestGame.Start();
		Settle();
		Tap(LAB_BUTTON);
		Tap(SIM_CONTINUE);
		Printed();

		Tap("text \"TELL ME MORE!\"");
		string token = Settings.s_Instance.GetIdToken();
		Assert.Contains("open https://www.game.example/en/color-detection-evaluation/" + token, Printed());
		// The player answers the questionnaire in the browser.
		using (HttpClient client = new HttpClient())
			client.GetStringAsync(url + "/en/color-detection-evaluation/" + token).Wait();

		// Leaving the lab and coming back starts a session, whose reply carries the reward.
		Tap("text \"EXIT R&D LAB\"");
		// A wait of 0 lets Settle collect the session's reply at once, before the wallet counts
		// the award in.
		TestGame.Tap(LAB_BUTTON, 0);
		Settle();
		// The app ends while the wallet has not yet counted the award.
		Assert.Equal(eAwardBucksState.ABS_WIPE_IN, Game.GetWallet().GetAwardState());
		TestGame.Start(dir);
		Assert.Equal(5000, Bucks);
		Assert.True(Settings.s_Instance.isLabQuestionnaireRewarded());

		Tap(LAB_BUTTON);
		Settle();
		PlayerHost.Wait(5);
		Assert.Equal(5000, Bucks);
	}

	[Fact]
	public void AFailedSendKeepsTheRecordsAndMarksLostData()
	{
		// Nothing listens on this fresh port, so the app-start send fails and the game saves the
		// lost-data flag as 1.
		Environment.SetEnvironmentVariable("XRAY_COLLECTOR_URL", "http://127.0.0.1:" + FreePort() + "/analytics/dataCollector/");
		TestGame.Start();
		Settle();
		// A new Settings loaded from disk shows what was saved, not what the running game holds in
		// memory.
		Settings saved = new Settings();
		saved.Load();
		Assert.Equal(1, saved.GetLostData());

		StartCollector();
		Tap(LAB_BUTTON);
		Settle();
		// The app start's record, kept, goes with the lab session's.
		string[] records = CollectedRecords();
		Assert.Equal(2, records.Length);
		Assert.Contains("currentExperimentId", records[0]);
		Assert.DoesNotContain("currentExperimentId", records[1]);
		saved = new Settings();
		saved.Load();
		Assert.Equal(0, saved.GetLostData());
	}

	[Fact]
	public void ProgressFileReadsBackEveryChunk()
	{
		string dir = TestGame.Start();
		Game.GetWallet().SetBucks(1234);
		Game.SetCurrentStylePack(2);
		Game.GetLogBook().AddEntry(0, eLogEntryType.LET_RARE, BaggageItem.GetRareItemDef(0).m_ahBoxes[0]);
		Game.Save();

		TestGame.Start(dir);
		Assert.Equal(1234, Bucks);
		Assert.Equal(2, Game.GetCurrentStylePack());
		Assert.Equal(1, Game.GetLogBook().GetNumEntries());
		// The written save's length must be a multiple of four bytes.
		Assert.Equal(0, new FileInfo(Path.Combine(dir, "Game.Sav")).Length % 4);
	}

	[Fact]
	public void SettingsLastChunkReadsBack()
	{
		// Only the settings are written here, into a fresh folder, so no game is started for this
		// test.
		Environment.SetEnvironmentVariable("XRAY_DATA_DIR", Directory.CreateTempSubdirectory("xray").FullName);
		Settings written = new Settings();
		written.SetTutorialShown(48);
		written.Save();

		Settings read = new Settings();
		read.Load();
		Assert.True(read.GetIsTutorialShown(48));
	}

	/// <summary>
	/// Packs four characters big-endian: "CLVL" gives 0x43 &lt;&lt; 24 | 0x4C &lt;&lt; 16 | 0x56
	/// &lt;&lt; 8 | 0x4C, that is 0x434C564C.
	/// </summary>
	static uint Tag(string s) => (uint)(s[0] << 24 | s[1] << 16 | s[2] << 8 | s[3]);

	/// <summary>
	/// Reads four bytes as a big-endian int: 00 00 02 80 gives 0x280, that is 640.
	/// </summary>
	static int ReadBE(byte[] a, int i) => a[i] << 24 | a[i + 1] << 16 | a[i + 2] << 8 | a[i + 3];
}
