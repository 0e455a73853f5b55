// Stand-in for the maker's SDK, which is not on these machines: gameConfigs (ads, the more-games
// page, promo codes), GameConfigs2015 (the Facebook share) and WebViewTest (its web view, never
// shown here). Ads and pages are printed, not shown.
using System;
using UnityEngine;

public class gameConfigs
{
	public static gameConfigs mee = new gameConfigs();
	public const string MENU_page = "menu";
	public const string LEVELCOMPLETE_page = "level complete";
	public const string LEVELFAIL_page = "level fail";

	// no ad once the no-ads purchase is made
	public void runActions(string page)
	{
		if (PlayerPrefs.GetString(gameEnum.NoAds) != "true")
			Console.WriteLine("gameConfigs: ad for the " + page + " page");
	}

	public static void moreGames()
	{
		Console.WriteLine("gameConfigs: more-games page asked for");
	}

	// reads the code typed on standard input: only the code asked for unlocks all trucks
	public void usePromoCode(string message, string code)
	{
		Console.WriteLine(message);
		if (Console.ReadLine() != code)
		{
			Console.WriteLine("gameConfigs: wrong promo code, nothing unlocked");
			return;
		}
		foreach (string truck in new string[] { gameEnum.Truck2UnLocked, gameEnum.Truck3UnLocked, gameEnum.Truck4UnLocked, gameEnum.Truck5UnLocked, gameEnum.Truck6UnLocked, gameEnum.Truck7UnLocked })
			PlayerPrefs.SetString(truck, "true");
		Console.WriteLine("gameConfigs: promo code accepted, all trucks unlocked");
	}
}

public class GameConfigs2015
{
	public static void shareNew()
	{
		Console.WriteLine("GameConfigs2015: Facebook share asked for");
	}
}

public class WebViewTest
{
	public static bool ismoreGamesShowing;
}
