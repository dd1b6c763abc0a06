/*
 * Tests for the pause screen: opening it through UI.SetState, resuming, leaving for home through a
 * confirmation, and watching a video for a drink. Each test builds a fresh scene with World.New
 * and sets mission, tutorial or video state first. It then drives the pause buttons and checks the
 * time scale, the active windows, the mission labels and the banner flag in mobileIntegration.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
	[Fact]
	public void OpeningPause_ShowsMissionsBannerAndVideoButton()
	{
		GameScene scene = World.New();
		// Mission 0 completed shows its tick, and mission 1 at 5 of 20 jumps shows 15 remaining.
		MissionControl.activeMissions[0].completed = true;
		MissionControl.activeMissions[1].current = 5;

		GlobalData.ui.SetState(UI.STATE.PAUSE);

		Assert.Equal(0f, Time.timeScale);
		Assert.True(scene.pause.gameObject.activeSelf);
		Assert.False(scene.ui.uiGame.gameObject.activeSelf);
		// A completed mission shows only its description, while unfinished ones add the remaining
		// count.
		Assert.Equal("Collect 300 coins in one run", scene.pause.labelDes[0].text);
		Assert.Equal("Jump 20 times (15 remaining)", scene.pause.labelDes[1].text);
		Assert.Equal("Use the Magnet 3 times (3 remaining)", scene.pause.labelDes[2].text);
		Assert.True(scene.pause.tick[0].activeSelf);
		Assert.False(scene.pause.tick[1].activeSelf);
		Assert.Equal(new Vector3(360f, 10f, 0f), scene.pause.labelDes[2].GetComponent<BoxCollider>().size);
		Assert.True(mobileIntegration.bannerShown);
		Assert.True(scene.pause.goButtonVideo.activeSelf);
	}

	[Fact]
	public void VideoButton_HiddenInTutorialOrWithoutVideo()
	{
		GameScene scene = World.New();
		// Either the tutorial flag, or no cached ad at Vungle and AdColony, hides the video
		// button.
		GlobalData.wgen.bTutorial = true;
		GlobalData.ui.SetState(UI.STATE.PAUSE);
		Assert.False(scene.pause.goButtonVideo.activeSelf);

		GlobalData.wgen.bTutorial = false;
		VungleAndroid.adCached = false;
		AdColony.adCached = false;
		GlobalData.ui.SetState(UI.STATE.PAUSE);
		Assert.False(scene.pause.goButtonVideo.activeSelf);
	}

	[Fact]
	public void Resume_HidesBannerAndGoesOnAtNormalSpeed()
	{
		GameScene scene = World.New();
		GlobalData.ui.SetState(UI.STATE.PAUSE);

		string log = World.Log(scene.pause.ButtonResum);

		// The resume event must appear in the console, and time runs again at scale 1.
		Assert.Contains("Acciones-Pause-Continuar", log);
		Assert.False(mobileIntegration.bannerShown);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(scene.ui.uiGame.gameObject.activeSelf);
		Assert.False(scene.pause.gameObject.activeSelf);
	}

	[Fact]
	public void Home_AsksForConfirmation_NoGoesBack_YesResetsTheLevel()
	{
		GameScene scene = World.New();
		GlobalData.ui.SetState(UI.STATE.PAUSE);
		MissionControl.activeMissions[0].current = 120;
		MissionControl.activeMissions[1].current = 7;
		AdsManager.fGameDuration = 45f;

		// Home swaps the pause window for a confirmation window, and NO swaps them back.
		scene.pause.ButtonHome();
		Assert.True(scene.pause.confirmatiomWindow.activeSelf);
		Assert.False(scene.pause.window.activeSelf);

		scene.pause.ButtonExitConfirmationNO();
		Assert.False(scene.pause.confirmatiomWindow.activeSelf);
		Assert.True(scene.pause.window.activeSelf);

		scene.pause.ButtonHome();
		// YES goes home and resets run state: mission 0, a one-run goal, drops to 0 while mission
		// 1 keeps 7, and game duration returns to 0.
		scene.pause.ButtonExitConfirmationYES();
		Assert.True(scene.ui.home.activeSelf);
		Assert.False(scene.pause.gameObject.activeSelf);
		Assert.Equal(0, MissionControl.activeMissions[0].current);
		Assert.Equal(7, MissionControl.activeMissions[1].current);
		Assert.Equal(0f, AdsManager.fGameDuration);
	}

	[Fact]
	public void VideoForDrink_GivesOneDrinkAndHidesTheButton()
	{
		GameScene scene = World.New();
		GlobalData.ui.SetState(UI.STATE.PAUSE);

		// The video pays one drink, shows it in the award popup and the drink counter, hides the
		// button and saves the view date.
		scene.pause.ButtonVideoForFrink();

		Assert.Equal(1, GlobalData.nSamarretes);
		Assert.True(scene.ui.uiComon.drinkAward.activeSelf);
		Assert.Equal("1", scene.ui.uiComon.labelDrinkAward.text);
		Assert.Equal("1", scene.drinkPower.labelCount.text);
		Assert.False(scene.pause.goButtonVideo.activeSelf);
		Assert.True(PlayerPrefs.HasKey("DATE_VIDEO_DRINK"));

		// With the view date two minutes back, the button returns on the next pause, so the wait
		// is at most two minutes.
		AdsManager.dateViewVideoForDrink = System.DateTime.Now.AddMinutes(-2);
		GlobalData.ui.SetState(UI.STATE.PAUSE);
		Assert.True(scene.pause.goButtonVideo.activeSelf);
	}
}
