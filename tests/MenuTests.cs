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
}

public class LevelSelectTests : Scene
{
	[Fact]
	public void LevelOpensOnceUnlockedAndNotBefore()
	{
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
