using UnityEngine;

/// <summary>
/// The layer shared by every window, holding the award popups.
/// </summary>
public class UIComon : MonoBehaviour {

	public GameObject drinkAward;
	public UILabel labelDrinkAward;

	public void ShowDrinkAward(int n) {
		labelDrinkAward.text = n.ToString();
		drinkAward.SetActive(true);
	}
}
