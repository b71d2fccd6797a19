using UnityEngine;

[System.Serializable]
public class WingsBar : MonoBehaviour {
	public float fill = 1.0f;
	/// <summary>
	/// The wings open only while the fill is above this.
	/// </summary>
	public float fillThreshold;
	public bool isEmptyOnce;
	bool isEmpty;

	public virtual void Awake () {
		Globals.wingsBar = this;
	}

	/// <summary>
	/// After every Update, so isEmptyOnce is true for the one Update after the fill runs out.
	/// </summary>
	public virtual void LateUpdate () {
		isEmptyOnce = fill <= 0 && !isEmpty;
		isEmpty = fill <= 0;
	}
}
