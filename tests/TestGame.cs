using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the game for a test as the player does, in a fresh save folder. The game's pages are
/// singletons kept in static s_Instance fields, and Purchaser keeps the store in static fields, so
/// a new start in the same process first lets go of the ones of the game before, as an app start
/// does.
/// </summary>
public static class TestGame
{
	public static string Start(string dataDir = null)
	{
		dataDir ??= Directory.CreateTempSubdirectory("xray").FullName;
		System.Environment.SetEnvironmentVariable("XRAY_DATA_DIR", dataDir);
		foreach (System.Type type in typeof(GameMaster).Assembly.GetTypes())
		{
			FieldInfo field = type.GetField("s_Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (field != null && !field.IsLiteral && !field.IsInitOnly)
				field.SetValue(null, null);
		}
		foreach (string name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
			typeof(Purchaser).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		UnityEngine.Purchasing.StoreTestHooks.Reset();
		AdColony.AdsTestHooks.Reset();
		Facebook.Unity.FacebookTestHooks.Reset();
		PlayerHost.Start();
		return dataDir;
	}

	/// <summary>Starts the game from a save that holds one progress value, as an earlier run leaves it.</summary>
	public static void StartFromSave(uint chunkId, uint value)
	{
		string dir = Directory.CreateTempSubdirectory("xray").FullName;
		System.Environment.SetEnvironmentVariable("XRAY_DATA_DIR", dir);
		IFFWriter iFFWriter = new IFFWriter();
		iFFWriter.Open("Game.Sav");
		iFFWriter.WriteCU32(chunkId, value);
		iFFWriter.Close();
		Start(dir);
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			PlayerHost.Run(command);
	}

	public static bool Shows(string text) => Host.Screen().Any(l => l.EndsWith("text \"" + text + "\""));

	/// <summary>Where the topmost item that `screen` lists as what ("sprite NAME" or "text \"TEXT\"") is, or null.</summary>
	public static Vector2? Find(string what)
	{
		Vector2? found = null;
		foreach (string line in Host.Screen())
		{
			string[] w = line.Split(' ', 4);
			if (w[3] == what)
				found = new Vector2(float.Parse(w[0]), float.Parse(w[1]));
		}
		return found;
	}

	public static void Tap(string what, float fWait)
	{
		Vector2? pos = Find(what);
		Xunit.Assert.True(pos != null, "not on screen: " + what);
		PlayerHost.Tap(pos.Value.x, pos.Value.y);
		PlayerHost.Wait(fWait);
	}

	/// <summary>Taps CONTINUE on each tip that shows, as a player closes them.</summary>
	public static void CloseTips()
	{
		Vector2? pos;
		for (int i = 0; i < 5 && (pos = Find("sprite Sprites/menu/menu_continue_button")) != null; i++)
		{
			PlayerHost.Tap(pos.Value.x, pos.Value.y);
			PlayerHost.Wait(0.5f);
		}
	}

	/// <summary>Runs frames, closing the tips that pause the day, until the condition holds; false when the time ran out first.</summary>
	public static bool RunUntil(System.Func<bool> cond, float seconds)
	{
		for (int i = PlayerHost.FramesFor(seconds); i > 0 && !cond(); i--)
		{
			CloseTips();
			Host.Frame();
		}
		return cond();
	}
}
