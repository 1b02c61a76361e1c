/*
 * Drives the store screen through the host and checks coins, saved pack flags and which buy
 * buttons stay active. The billing stub queues each answer until its manager's next Update, and
 * that manager sits on the store's own object, so a result shows only after Host.Frame or
 * Host.Click, which runs a frame.
 */
using Prime31;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class StoreTests
{
	/// <summary>
	/// These statics outlive each test, so a pack, coins or billing switch left by an earlier test
	/// would otherwise show here.
	/// </summary>
	public StoreTests ()
	{
		PlayerPrefs.DeleteAll ();
		MenuPage.TotalCoins = 0;
		Store.fromStore = false;
		GoogleIAB.testPays = false;
		GoogleIAB.testOwned.Clear ();
	}

	[Fact]
	public void OpenCreditsAnOwnedCoinPackOnceAndHidesOnlyItsButton ()
	{
		// The inventory answer runs in the Frame after OpenStore, which credits this owned mini
		// pack: 5000 coins.
		GoogleIAB.testOwned.Add (new GooglePurchase { productId = "com.norvatec.speedcarsracing.minipack" });
		Host.OpenStore ();
		Host.Frame ();
		Assert.Equal ("true", PlayerPrefs.GetString (gameEnum.miniPack));
		Assert.Equal (5000, MenuPage.TotalCoins);
		Assert.Equal (5000, PlayerPrefs.GetInt (gameEnum.TotalCoins));
		Assert.False (Store.buyminiPack.gameObject.activeSelf);
		foreach (GUITexture other in new[] { Store.buyNoads, Store.buyboosterPack, Store.buyproPack, Store.buysuperPack, Store.buymegaPack, Store.buyultraPack, Store.buyhugePack })
			Assert.True (other.gameObject.activeSelf);
	}

	[Fact]
	public void BuyWhileTheBillingPaysCreditsThePack ()
	{
		GoogleIAB.testPays = true;
		Host.OpenStore ();
		Host.Click ("pack1_buy");
		Assert.Equal ("true", PlayerPrefs.GetString (gameEnum.NoAds));
		Assert.False (Store.buyNoads.gameObject.activeSelf);
		Assert.False (Store.onTimeclick);
	}

	[Fact]
	public void RefusedBuyOrClickOutsideTheButtonsCreditsNothing ()
	{
		Host.OpenStore ();
		Host.Click ("pack3_buy");
		Assert.Equal (0, MenuPage.TotalCoins);
		Assert.Equal ("", PlayerPrefs.GetString (gameEnum.boosterPack));
		Assert.True (Store.buyboosterPack.gameObject.activeSelf);
		Assert.False (Store.onTimeclick);

		GoogleIAB.testPays = true;
		Host.Click ("storebg");
		Assert.Equal (0, MenuPage.TotalCoins);
		Assert.True (Store.buyNoads.gameObject.activeSelf);
		Assert.False (Store.onTimeclick);
	}

	[Fact]
	public void BackGoesToTheMenuAndTheStoreLeftBehindGetsNoResults ()
	{
		Host.OpenStore ();
		Host.Click ("BackBtn");
		Assert.True (Store.fromStore);
		Assert.Equal ("NewMenu", Application.loadedLevelName);

		GoogleIAB.testPays = true;
		// Frame still reaches the old store's object, so this queued answer does run; coins must
		// stay 0 because the store was unloaded.
		GoogleIAB.purchaseProduct ("com.norvatec.speedcarsracing.minipack");
		Host.Frame ();
		Assert.Equal (0, MenuPage.TotalCoins);
	}
}
