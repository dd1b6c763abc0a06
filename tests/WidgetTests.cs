/*
 * Tests for the friend score panel, the locale image swap and a full run of the example program.
 * The panel test steps frames with Engine.PlayFrame to follow the slide, and the example test
 * captures the console with World.Log.
 */
using UnityEngine;
using Xunit;

public class WidgetTests
{
	[Fact]
	public void FriendPanel_ShowsScoreAndSlidesOffAndBack()
	{
		GameScene scene = World.New();
		Texture2D face = new Texture2D();
		scene.friend.SetData(15000, face);
		// Scores are shown with thousand separators.
		Assert.Equal("15,000", scene.friend.m_lScore.text);
		Assert.Same(face, scene.friend.m_tFace.mainTexture);
		scene.friend.SetScore(2500000);
		Assert.Equal("2,500,000", scene.friend.m_lScore.text);

		// Hiding over 0.5 s leaves the panel at x 525 after six 0.1 s frames.
		scene.friend.Hide(0.5f);
		for (int i = 0; i < 6; i++)
			Engine.PlayFrame(0.1f);
		Assert.Equal(new Vector3(525f, 0f, 0f), scene.friendPanel.transform.localPosition);
		Assert.False(scene.friend.GetVisible());

		// Showing slides back to 300 over 0.5 s, so halfway it sits at 525 + (300 - 525) × 0.5 =
		// 412.5, still animating and not yet visible.
		scene.friend.Show(0.5f);
		Engine.PlayFrame(0.25f);
		Assert.True(scene.friend.GetIsAnimating());
		Assert.False(scene.friend.GetVisible());
		Assert.Equal(412.5f, scene.friendPanel.transform.localPosition.x, 3);
		Engine.PlayFrame(0.25f);
		Assert.False(scene.friend.GetIsAnimating());
		Assert.True(scene.friend.GetVisible());
		Assert.Equal(new Vector3(300f, 0f, 0f), scene.friendPanel.transform.localPosition);
	}

	[Fact]
	public void ImageLocalizer_TakesTheLocaleSpriteAndItsAspectRatio()
	{
		GameScene scene = World.New();
		UISprite missing = new GameObject("Missing").AddComponent<UISprite>();
		missing.width = 300;
		missing.height = 300;
		missing.atlas = scene.title.atlas;
		// An unknown key leaves the sprite as it was set, with ratio 0 and height 300, while the
		// title takes title_en with ratio 3 and height 100.
		missing.gameObject.AddComponent<UIImageLocalizer>().key = "image_unknown";

		Engine.PlayFrame(0.1f);

		Assert.Equal("title_en", scene.title.spriteName);
		Assert.Equal(3f, scene.title.aspectRatio);
		Assert.Equal(100, scene.title.height);
		Assert.Equal(0f, missing.aspectRatio);
		Assert.Equal(300, missing.height);
	}

	[Fact]
	public void Example_TapsThroughEveryJob()
	{
		// World.Clear resets the statics without building a scene, then Program.Main runs with the
		// single argument 2500.
		World.Clear();
		string log = World.Log(delegate { Program.Main(new string[] { "2500" }); });

		Assert.Contains("== Friend panel shown", log);
		Assert.Contains("Window/Mission1: Collect 300 coins in one run (300 remaining)", log);
		Assert.Contains("coins 1500, cups 0, drinks 1", log);
	}
}
