using UnityEngine;

public class UIGame : MonoBehaviour {

	public UIPower[] powers;

	public void UpdatePowerGUI(UIPower.TYPE type) {
		foreach (UIPower power in powers) {
			// DRINK, the only power, counts the energy drinks held.
			if (power.type == type) {
				power.labelCount.text = GlobalData.nSamarretes.ToString();
			}
		}
	}
}
