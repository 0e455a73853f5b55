/*
 * Loads the menu, settings and level-selection scenes with their scripts, taps their buttons by
 * name, and checks the scene each asks to load, the lines printed, and the PlayerPrefs and sign-in
 * state left behind.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void MenuAsksItsAdAndItsButtonsOpenTheirScenes()
	{
		Load("menu", typeof(menu));
		Assert.Contains("ad for the menu page", Printed);
		Tap("newStart");
		Assert.Equal("levelselectionpage", Application.loadedLevelName);
		Tap("SettingsBtn");
		Assert.Equal("settingsnew", Application.loadedLevelName);
		Tap("storebtn");
		Assert.Equal("Store", Application.loadedLevelName);
		Tap("moregames");
		Assert.Contains("more-games page asked for", Printed);
	}

	[Fact]
	public void GoogleTapSignsInAndTheScreensShowItFromThenOn()
	{
		// Reset first, since the static keeps a sign-in from an earlier test.
		GSConfig.isSignG = false;
		Load("menu", typeof(menu));
		Tap("Google");
		Assert.True(GSConfig.isSignG);
		Assert.Same(Script<menu>().GsignedIn, Object("Google").guiTexture.texture);
		Load("LevelComplete", typeof(Levelcomplete));
		// Loading a scene calls OnDisable on the old scripts, and the menu's sign-in handler is
		// expected to be gone by then, while the signed-in texture still shows on the next
		// screens.
		Assert.Null(GPGManager.authenticationSucceededEvent);
		Assert.Same(Script<Levelcomplete>().GsignedIn, Object("google").guiTexture.texture);
		Load("menu", typeof(menu));
		Assert.Same(Script<menu>().GsignedIn, Object("Google").guiTexture.texture);
	}
}

public class SettingsTests : Scene
{
	[Fact]
	public void SettingsButtonsShareGoHomeAndAskMoreGames()
	{
		Load("settingsnew", typeof(settingsnew));
		Tap("fb");
		Assert.Contains("Can Share now", Printed);
		Tap("mgames");
		Assert.Contains("more-games page asked for", Printed);
		Tap("home");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("PROMO2015", "true")]
	[InlineData("PROMO2016", "")]
	public void PromoCodeUnlocksAllTrucksOnlyWhenRight(string typed, string unlocked)
	{
		// usePromoCode reads one line from standard input, so the typed code is fed in before the
		// tap.
		Console.SetIn(new StringReader(typed + "\n"));
		Load("settingsnew", typeof(settingsnew));
		Tap("promocode");
		foreach (string truck in new[] { gameEnum.Truck2UnLocked, gameEnum.Truck3UnLocked, gameEnum.Truck4UnLocked, gameEnum.Truck5UnLocked, gameEnum.Truck6UnLocked, gameEnum.Truck7UnLocked })
			Assert.Equal(unlocked, PlayerPrefs.GetString(truck));
	}
}

public class LevelSelectTests : Scene
{
	[Fact]
	public void LevelOpensOnceUnlockedAndNotBefore()
	{
		// With 4 levels unlocked, LEVEL 5 leaves the loaded name at the selection page and LEVEL 4
		// opens.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 4);
		Load("levelselectionpage", typeof(levels));
		Tap("LEVEL 5");
		Assert.Equal("levelselectionpage", Application.loadedLevelName);
		Tap("LEVEL 4");
		Assert.Equal("LEVEL4", Application.loadedLevelName);
		Tap("LEVEL 1");
		Assert.Equal("LEVEL1", Application.loadedLevelName);
	}
}
