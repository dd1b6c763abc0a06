using UnityEngine;

public class WorldGenerator : MonoBehaviour {

	public bool bTutorial = false;

	void Awake() {
		GlobalData.wgen = this;
	}

	/// <summary>
	/// Starts the run over: unfinished one-run missions lose their progress.
	/// </summary>
	public void ResetLevel() {
		foreach (Mission mission in MissionControl.activeMissions) {
			if (mission.oneRun && !mission.completed) {
				mission.current = 0;
			}
		}
		AdsManager.fGameDuration = 0;
	}
}
