/*
 * Holds whether the wings are spread; Awake registers it in Globals.
 */
using UnityEngine;

[System.Serializable]
public class PlayerWings : MonoBehaviour {
	public bool isSpread;

	public virtual void Awake () {
		Globals.playerWings = this;
	}
}
