using UnityEngine;
using System.Collections;

[System.Serializable]
public class Water : MonoBehaviour {
	public float volume = 1.0f;
	/// <summary>
	/// Seconds the water stays silent after a jump.
	/// </summary>
	public float muteTime = 0.5f;

	public virtual void Awake () {
		Globals.water = this;
	}

	/// <summary>
	/// Coroutine. Silences the water's sound at a jump, then brings it back.
	/// </summary>
	public IEnumerator JumpMuting () {
		audio.volume = 0;
		yield return new WaitForSeconds(muteTime);
		audio.volume = volume;
	}
}
