using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	[Fact]
	public void ArrowKeysDriveAndBrakeOnlyWhileHeld()
	{
		Load("LEVEL2", typeof(multitouch));
		// HoldKey holds the key for one frame only, so the bare Frame call below, with no key
		// held, clears deAccelG again.
		PlayerLoop.HoldKey(KeyCode.UpArrow);
		Assert.True(multitouch.accelG);
		Assert.False(multitouch.deAccelG);
		PlayerLoop.HoldKey(KeyCode.DownArrow);
		Assert.False(multitouch.accelG);
		Assert.True(multitouch.deAccelG);
		PlayerLoop.Frame();
		Assert.False(multitouch.deAccelG);
	}

	[Fact]
	public void DriveAndBrakeButtonsCountOnlyWhileThePlayAreaButtonsAreShown()
	{
		Load("LEVEL2", typeof(multitouch));
		// At x 0.9, Gbrake's screen rect spans 1152 to 1280 across, clear of GDrivee's 0 to 128,
		// so a tap on either lands in one button only.
		Object("Gbrake").transform.position = new Vector3(0.9f, 0, 0);
		Tap("GDrivee");
		Assert.False(Object("NewPlayareabtns").activeInHierarchy);
		Assert.False(multitouch.accelG);
		multitouch.controls.SetActive(true);
		Tap("GDrivee");
		Assert.True(multitouch.accelG);
		Assert.False(multitouch.deAccelG);
		Tap("Gbrake");
		Assert.True(multitouch.deAccelG);
	}

	[Fact]
	public void CameraClosesOnThePlayerAndTheTimerCountsDownTheLevelTime()
	{
		// 90 s less the roughly 5 s run leaves 85 s, which the label shows as 01:25.
		selectlevel.kkmaxtime = 90;
		Load("LEVEL2", typeof(smooth));
		Transform camera = Object("smooth").transform, player = Script<smooth>().player;
		player.position = new Vector3(100, 0, 0);
		PlayerLoop.Run(5);
		Vector3 apart = camera.position - player.position;
		// Comparing the squared distance with 50 squared keeps the camera within 50 units of the
		// player.
		Assert.InRange(apart.x * apart.x + apart.y * apart.y + apart.z * apart.z, 0, 50 * 50);
		Assert.Equal(new[] { "01:25" }, Labels());
	}

	[Fact]
	public void TapMutesAndTheNextUnmutesWithTheClickSound()
	{
		mute.muted = false;
		Load("LEVEL2", typeof(mute));
		mute button = Script<mute>();
		Tap("mute");
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(button.muteTex, button.guiTexture.texture);
		Assert.False(GameObject.Find("ButtonclickSound").audio.isPlaying);
		Tap("mute");
		Assert.Equal(1, AudioListener.volume);
		Assert.Same(button.unMuteTex, button.guiTexture.texture);
		Assert.True(GameObject.Find("ButtonclickSound").audio.isPlaying);
	}

	[Fact]
	public void PauseScreenRetriesGoesHomeAndCloses()
	{
		JControlledCar.currentlevel = 2;
		// Zeroed so the retry must refill them from index 1 of the arrays, for level 2: 2 goods
		// and 100 s.
		selectlevel.goodscount = selectlevel.kkmaxtime = 0;
		Time.timeScale = 0;
		JControlledCar.ispaused = JControlledCar.gamepause = mute.muted = true;
		Load("LEVEL2", typeof(pausescreen));
		Tap("retry");
		Assert.Contains("LoadLevel: LEVEL2", Printed);
		Assert.Equal(selectlevel.maxgoods[1], selectlevel.goodscount);
		Assert.Equal(selectlevel.kkmaxtimearr[1], selectlevel.kkmaxtime);
		Assert.Equal(0, AudioListener.volume);
		Tap("mgames");
		Assert.Contains("more-games page asked for", Printed);
		Tap("home");
		Assert.Equal("menu", Application.loadedLevelName);
		// Set again before close so its effect shows: time scale 1 and, with mute off, full
		// volume.
		JControlledCar.ispaused = true;
		Time.timeScale = 0;
		mute.muted = false;
		Tap("close");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(JControlledCar.gamepause || JControlledCar.ispaused);
		Assert.False(Object("pausescreen").activeInHierarchy);
	}
}
