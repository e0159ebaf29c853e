/*
 * Drives the shop, the bucks page and the log book through taps on what the screen lists, then
 * checks the game's wallet, owned and equipped upgrades and errors. Bucks come only from the free
 * ad, so WatchAds fills the wallet in whole rewards before a purchase. Each test starts a new
 * player in a fresh save folder, and the rare-item test restarts from that same folder to check
 * what was saved.
 */
using System;
using System.Collections.Generic;
using AdColony;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static TestGame;

/// <summary>
/// The X-ray shop, the bucks page (store and free ad) and the log book, played from the main menu
/// of a new player as the player program does.
/// </summary>
public class ShopTests
{
	const string SHOP_BUTTON = "sprite Sprites/menu/menu_xrayshopbutton_small";
	const string MORE_BUCKS = "sprite Sprites/menu/xrayshop_getmore";
	const string LOG_BOOK_BUTTON = "text \"LOG BOOK\"";
	const string BUCKS_TITLE = "text \"BUY X-RAY BUCKS\"";
	const string FREE = "text \"FREE!\"";
	const string SUPER_XRAY_PRICE = "text \"15,000\"";
	const string SUPER_XRAY_ICON = "sprite Sprites/menu/scanner_upgrade2";

	static GameMaster Game => GameMaster.s_Instance;
	static int Bucks => Game.GetWallet().GetBucks();

	static void StartNewPlayer()
	{
		TestGame.Start();
		PlayerHost.Wait(1);
	}

	/// <summary>
	/// Matches the full listed item, such as "sprite NAME" or "text \"TEXT\"", unlike
	/// TestGame.Shows, which takes only the text.
	/// </summary>
	static bool Shows(string what) => Find(what) != null;

	/// <summary>
	/// Each tap waits half a second so the page it opens is listed before the next lookup.
	/// </summary>
	static void Tap(string what) => TestGame.Tap(what, 0.5f);

	static void OpenShop()
	{
		Tap(SHOP_BUTTON);
		CloseTips();
	}

	/// <summary>From the shop: MORE BUCKS, then FREE once the ad has come in; n times.</summary>
	static void WatchAds(int n)
	{
		// Each round opens the bucks page again, because a paid FREE closes it, as
		// FreeButtonCreditsTheAdReward checks.
		for (int i = 0; i < n; i++)
		{
			Tap(MORE_BUCKS);
			Tap(FREE);
		}
	}

	[Fact]
	public void NewPlayerSeesPricesAndLockedItemsInTheShop()
	{
		StartNewPlayer();
		OpenShop();

		Assert.True(Shows(SUPER_XRAY_PRICE));
		Assert.False(Game.HavePowerup(ePowerUps.IID_XRAY));
		Assert.Equal(ePowerUps.IID_NONE, Game.GetPowerupInSlot(0));
		Assert.True(Game.HaveStylePack(0));
		Assert.False(Game.HaveStylePack(1));
		Assert.False(Game.HaveAirport(0));
		Assert.False(Game.HaveAirport(3));
		Assert.Equal(0, Bucks);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FreeButtonCreditsTheAdReward()
	{
		StartNewPlayer();
		OpenShop();
		Tap(MORE_BUCKS);
		Assert.True(Shows(BUCKS_TITLE));

		Tap(FREE);

		Assert.Equal(Zone.StandInRewardAmount, Bucks);
		Assert.False(Shows(BUCKS_TITLE));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AFailedAdRequestIsRequestedAgain()
	{
		StartNewPlayer();
		OpenShop();
		// The request made after the reward fails; RetryRequestAd asks again.
		AdsTestHooks.FailNextRequest();
		WatchAds(2);

		Assert.Equal(2 * Zone.StandInRewardAmount, Bucks);
	}

	[Fact]
	public void BoughtUpgradeIsPaidOwnedAndEquipped()
	{
		StartNewPlayer();
		OpenShop();
		// Fifteen rewards make 15000 bucks, exactly the 15,000 price, so the purchase below leaves
		// the wallet at 0.
		WatchAds(15);
		Assert.Equal(15000, Bucks);

		Tap(SUPER_XRAY_PRICE);

		Assert.True(Game.HavePowerup(ePowerUps.IID_XRAY));
		Assert.Equal(ePowerUps.IID_XRAY, Game.GetPowerupInSlot(0));
		Assert.Equal(0, Bucks);
		Assert.False(Shows(SUPER_XRAY_PRICE));
		Assert.True(Shows(SUPER_XRAY_ICON));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void APriceJustAboveTheWalletBuysNothingAndOpensTheBucksPage()
	{
		StartNewPlayer();
		OpenShop();
		// Fourteen rewards make 14000, one reward short of 15,000, so the tap opens the bucks page
		// instead of buying.
		WatchAds(14);

		Tap(SUPER_XRAY_PRICE);

		Assert.True(Shows(BUCKS_TITLE));
		Assert.False(Game.HavePowerup(ePowerUps.IID_XRAY));
		Assert.Equal(14000, Bucks);
	}

	[Fact]
	public void BuyButtonTakesNoPaymentAndGivesNoBucks()
	{
		StartNewPlayer();
		OpenShop();
		Tap(MORE_BUCKS);

		// Tapping the store price leaves the wallet at 0 and the bucks page open, and FREE still
		// pays afterwards.
		Tap("text \"$0.99\"");

		Assert.Equal(0, Bucks);
		Assert.True(Shows(BUCKS_TITLE));
		Tap(FREE);
		Assert.Equal(Zone.StandInRewardAmount, Bucks);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ADeliveredPurchaseFailsTheReceiptCheck()
	{
		StartNewPlayer();
		OpenShop();
		Tap(MORE_BUCKS);

		// Hands the first listed product to the store hooks as a completed purchase; no bucks are
		// credited and a validation failure line is listed.
		StoreTestHooks.DeliverPurchase(Purchaser.s_aProducts[0].m_szId);
		PlayerHost.Wait(0.5f);

		Assert.Equal(0, Bucks);
		Assert.Contains(Host.Screen(), line => line.Contains("Purchase validation failed"));
	}

	[Fact]
	public void EquippingAnUpgradeInAnotherSlotMovesIt()
	{
		StartNewPlayer();
		OpenShop();
		WatchAds(15);
		Tap(SUPER_XRAY_PRICE);

		// The second slot of the equip bar opens the popup of owned upgrades.
		PlayerHost.Tap((Game.GetViewWidth() >> 1) - 233 + 96, Game.GetViewHeight() - 196);
		List<string> lines = Host.Screen();
		Vector2? icon = null;
		foreach (string line in lines)
		{
			string[] w = line.Split(' ', 4);
			// Of the listed Super X-ray icons, only one drawn at order MENU_ORDER_MAX + 192 or
			// above counts, the one in the popup over the equip bar; the last match in the list
			// wins.
			if (w[3] == SUPER_XRAY_ICON && int.Parse(w[2]) >= GameMaster.MENU_ORDER_MAX + 192)
				icon = new Vector2(float.Parse(w[0]), float.Parse(w[1]));
		}
		Assert.True(icon != null);
		PlayerHost.Tap(icon.Value.x, icon.Value.y);

		Assert.Equal(ePowerUps.IID_NONE, Game.GetPowerupInSlot(0));
		Assert.Equal(ePowerUps.IID_XRAY, Game.GetPowerupInSlot(1));
	}

	[Fact]
	public void LogBookOpensFromTheMainMenu()
	{
		StartNewPlayer();

		Tap(LOG_BOOK_BUTTON);
		CloseTips();

		// The title must be listed with draw order 1990, the third field of the line.
		Assert.Contains(Host.Screen(), line => line.EndsWith("text \"LOG BOOK\"") && line.Split(' ')[2] == "1990");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AFoundRareItemSellsOnceAndStaysSoldAfterQuitting()
	{
		string dir = TestGame.Start();
		// What play does when a rare item is scanned and then marked.
		LogBook pLog = Game.GetLogBook();
		pLog.AddEntry(0, eLogEntryType.LET_RARE, BaggageItem.GetRareItemDef(0).m_ahBoxes[0]);
		pLog.RareItemFound(0);
		PlayerHost.Wait(0.5f);
		CloseTips();

		Tap(LOG_BOOK_BUTTON);
		CloseTips();
		// The rare tab.
		PlayerHost.Tap((Game.GetViewWidth() >> 1) + 184, 124);
		PlayerHost.Wait(0.5f);
		Tap("sprite Sprites/menu/menu_sellbutton");

		// Selling the rare item pays 5000 into a wallet that held 0 and swaps the sell button for
		// the sold marker.
		Assert.Equal(5000, Bucks);
		Assert.Equal(eRareItemStatus.RIS_SOLD, pLog.GetEntry(0).m_Status);
		Assert.False(Shows("sprite Sprites/menu/menu_sellbutton"));
		Assert.True(Shows("sprite Sprites/menu/menu_soldmarker"));

		// Quitting and starting from the same folder checks that the bucks and the sold status
		// were both written to the save.
		TestGame.Run("quit");
		TestGame.Start(dir);
		Assert.Equal(5000, Bucks);
		Assert.Equal(eRareItemStatus.RIS_SOLD, Game.GetLogBook().GetEntry(0).m_Status);
	}
}
