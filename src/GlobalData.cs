using UnityEngine;

/// <summary>
/// Lives on the game's root object; the counters, coins and upgrade levels are shared by the whole game.
/// </summary>
public class GlobalData : MonoBehaviour {

	public static GlobalData instance;
	public static UI ui;
	public static WorldGenerator wgen;

	public static int totalCoins = 0;
	public static int totalCups = 0;
	public static int doubleCoinsMinutes = 0;
	public static int nSamarretes = 0;
	public static int nInitialShoot = 0;
	public static int nInitialPlus5 = 0;

	public static int levelPowerShot = 1;
	public static int levelJump = 1;
	public static int levelMagnet = 1;
	public static int levelX2Score = 1;
	public static int levelX2Coins = 1;

	void Awake() {
		instance = this;
		MissionControl.LoadMissions();
		AdsManager.initAds();
	}

	public void Resum() {
		ui.SetState(UI.STATE.GAME);
	}

	public static int GetSkipCost(int missionLevel) {
		return 500 * missionLevel;
	}

	/// <summary>
	/// Gives n energy drinks.
	/// </summary>
	public static void AwardShirt(int n) {
		nSamarretes += n;
	}
}
