using UnityEngine;

public class UI : MonoBehaviour {

	public enum STATE { HOME, GAME, PAUSE, STORE }

	public GameObject home;
	public UIGame uiGame;
	public UIPause uiPause;
	public UIStore uiStore;
	public UIComon uiComon;

	void Awake() {
		GlobalData.ui = this;
	}

	/// <summary>
	/// Shows the window of that state and hides the others; the game stands still while paused.
	/// </summary>
	public void SetState(STATE state) {
		home.SetActive(state == STATE.HOME);
		uiGame.gameObject.SetActive(state == STATE.GAME);
		uiPause.gameObject.SetActive(state == STATE.PAUSE);
		uiStore.gameObject.SetActive(state == STATE.STORE);
		Time.timeScale = state == STATE.PAUSE ? 0f : 1f;
		if (state == STATE.PAUSE) {
			uiPause.Reset();
		}
		else if (state == STATE.STORE) {
			uiStore.Fill();
		}
	}
}
