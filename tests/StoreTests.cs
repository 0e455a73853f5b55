/*
 * Checks the store scene's three lock buttons against the faked billing list GoogleIAB.paidByTest.
 * Tests cover taps with no payment, a payment made just before the tap, and a purchase already
 * owned when the store opens. Lock visibility and PlayerPrefs are the observable results.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : Scene
{
	const string noads = "com.obrono.hillclimbtransport.noads";

	/// <summary>
	/// True means that lock is still shown.
	/// </summary>
	static bool[] Locks()
	{
		return new[] { "lock1", "lock2", "lock3" }.Select(l => Object(l).activeInHierarchy).ToArray();
	}

	[Fact]
	public void UnpaidTapOnEachLockUnlocksNothingAndAsksTheInventoryAgain()
	{
		Load("Store", typeof(Store));
		foreach (string lockName in new[] { "lock1", "lock2", "lock3" })
		{
			Tap(lockName);
			PlayerLoop.Run(0.1f);
			Assert.Equal(new[] { true, true, true }, Locks());
		}
		Assert.Equal(3, Printed.Split('\n').Count(l => l.Contains("not paid, purchase failed")));
		// Three taps are expected to produce four inventory queries.
		Assert.Equal(4, Printed.Split('\n').Count(l => l.Contains("inventory asked")));
		// Empty concatenation proves neither pref was written.
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.NoAds) + PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Theory]
	[InlineData("lock2", noads, gameEnum.NoAds, false, true, false)]
	[InlineData("lock1", "com.obrono.hillclimbtransport.unlockalltrucks", gameEnum.Truck7UnLocked, true, false, false)]
	[InlineData("lock3", "com.obrono.hillclimbtransport.unlockalltrucksandlevels", gameEnum.Truck7UnLocked, true, false, true)]
	public void PaidPurchaseSetsItsPrefsAndHidesItsLocks(string lockName, string sku, string pref, bool lock1Hidden, bool lock2Hidden, bool lock3Hidden)
	{
		Load("Store", typeof(Store));
		// Added after loading, so only the tap itself finds the payment.
		GoogleIAB.paidByTest.Add(sku);
		Tap(lockName);
		PlayerLoop.Frame();
		Assert.Equal("true", PlayerPrefs.GetString(pref));
		Assert.Equal(new[] { !lock1Hidden, !lock2Hidden, !lock3Hidden }, Locks());
	}

	[Fact]
	public void OwnedPurchaseUnlocksWhenTheStoreOpensAndNoAdsStopsTheAds()
	{
		// Added before loading, so the store sees the purchase as it opens and hides lock2 with no
		// tap; the menu then shows no ad.
		GoogleIAB.paidByTest.Add(noads);
		Load("Store", typeof(Store));
		PlayerLoop.Frame();
		Assert.Equal(new[] { true, false, true }, Locks());
		Load("menu", typeof(menu));
		Assert.DoesNotContain("ad for", Printed);
	}
}
