using UnityEngine;

/// <summary>
/// A power button of the game window, showing how many of its power are held.
/// </summary>
public class UIPower : MonoBehaviour {

	public enum TYPE { DRINK }

	public TYPE type;
	public UILabel labelCount;
}
