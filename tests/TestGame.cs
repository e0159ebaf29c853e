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

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			PlayerHost.Run(command);
	}

	public static bool Shows(string text) => Host.Screen().Any(l => l.EndsWith("text \"" + text + "\""));
}
