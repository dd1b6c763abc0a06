/*
 * Runs the built scene through a fixed script: it switches state or calls a button handler, plays
 * frames where timed behaviour must run, then prints a snapshot. Step walks scene.objects in
 * creation order. It prints active labels that have text, plus bare objects and direct children of
 * UI, then a status line of the shared counters. Each frame advances game time by 0.1 s times the
 * time scale, and a behaviour's first frame also runs its Start.
 */
using System;
using UnityEngine;

/// <summary>
/// Starts the game's scene and taps through every job once as a player would, printing after each step
/// what the screen shows. The first argument is the player's starting coins.
/// </summary>
public static class Program
{
	static GameScene scene;

	public static void Main(string[] args)
	{
		scene = GameScene.Build();
		// The coins are set after Build, so they replace the starting value; int.Parse throws on
		// an argument that is not a number.
		GlobalData.totalCoins = args.Length > 0 ? int.Parse(args[0]) : 2500;
		Frames(3);
		Step("Start");

		GlobalData.ui.SetState(UI.STATE.GAME);
		Frames(3);
		Step("Play");

		// Pausing sets the time scale to 0 and resets the pause window.
		GlobalData.ui.SetState(UI.STATE.PAUSE);
		Step("Pause");

		scene.pause.ButtonVideoForFrink();
		Step("Video for a drink");

		scene.pause.ButtonResum();
		Frames(3);
		Step("Resume");

		GlobalData.ui.SetState(UI.STATE.PAUSE);
		scene.pause.ButtonHome();
		Step("Pause, home");

		scene.pause.ButtonExitConfirmationNO();
		Step("No");

		scene.pause.ButtonHome();
		scene.pause.ButtonExitConfirmationYES();
		Step("Home, yes");

		// Entering the store calls Fill on every entry.
		GlobalData.ui.SetState(UI.STATE.STORE);
		Step("Store");

		scene.Item("coins_upgrade_shot").ButtonBuyClicked();
		Step("Buy the flying shot upgrade");

		scene.Item("coins_item_headstart").ButtonBuyClicked();
		Step("Buy a headstart");

		GlobalData.ui.SetState(UI.STATE.HOME);
		// HOME sets the time scale back to 1, so six frames are 0.6 s of game time, longer than
		// the 0.5 s asked for.
		scene.friend.SetData(15000, new Texture2D());
		scene.friend.Hide(0.5f);
		Frames(6);
		Step("Friend panel hidden");

		scene.friend.Show(0.5f);
		// Two frames are 0.2 s of the 0.5 s, so the panel is partway; four more make 0.6 s in all.
		Frames(2);
		Step("Friend panel showing");
		Frames(4);
		Step("Friend panel shown");
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.PlayFrame(0.1f);
	}

	static void Step(string title)
	{
		Console.WriteLine("== " + title);
		foreach (GameObject go in scene.objects)
		{
			if (!go.activeInHierarchy)
				continue;
			UILabel label = go.GetComponent<UILabel>();
			UIButton button = go.GetComponent<UIButton>();
			// The path shows only the immediate parent, for example Window/Mission2.
			string path = go.transform.parent == null ? go.name : go.transform.parent.name + "/" + go.name;
			// Newlines are flattened so each label prints on one line.
			if (label != null && label.text != string.Empty)
				Console.WriteLine("  " + path + ": " + label.text.Replace("\n", " ") + (button != null && !button.isEnabled ? " (disabled)" : string.Empty));
			else if (go.GetComponent<Component>() == null || (go.transform.parent != null && go.transform.parent.name == "UI"))
				Console.WriteLine("  [" + path + "]");
		}
		Console.WriteLine("  coins " + GlobalData.totalCoins + ", cups " + GlobalData.totalCups + ", drinks " + GlobalData.nSamarretes
			+ ", banner " + (mobileIntegration.bannerShown ? "shown" : "hidden") + ", time scale " + Time.timeScale
			+ ", friend panel at " + scene.friendPanel.transform.localPosition + (scene.friend.GetVisible() ? " visible" : string.Empty)
			+ ", title " + scene.title.spriteName + " " + scene.title.width + "x" + scene.title.height);
	}
}
