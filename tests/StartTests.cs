/*
 * Checks the main menu of a freshly started game and its options page, tapping at fixed screen
 * points.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts its own game in a fresh save
	/// folder.
	/// </summary>
	public StartTests()
	{
		TestGame.Start();
	}

	static bool Shows(string text) => TestGame.Shows(text);

	[Fact]
	public void GameStartsOnTheMainMenu()
	{
		Assert.NotNull(GameMaster.s_Instance);
		Assert.True(Shows("PLAY GAME"));
		Assert.False(Shows("OPTIONS"));
	}

	[Fact]
	public void OptionsButtonOpensItsPageAndCloseClosesIt()
	{
		PlayerHost.Run("tap 600 40");
		PlayerHost.Run("wait 1");
		Assert.True(Shows("OPTIONS"));
		Assert.True(Shows("MUSIC: ON"));

		PlayerHost.Run("tap 592 48");
		PlayerHost.Run("wait 1");
		Assert.False(Shows("OPTIONS"));
		Assert.True(Shows("PLAY GAME"));
	}

	[Fact]
	public void TapOnEmptySpaceOpensNothing()
	{
		string[] before = Host.Screen().ToArray();
		PlayerHost.Run("tap 40 600");
		PlayerHost.Run("wait 1");
		Assert.Equal(before, Host.Screen().ToArray());
	}
}
