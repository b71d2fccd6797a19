using UnityEngine;

/// <summary>
/// Shared clips and prefabs, on the object "MainController".
/// </summary>
[System.Serializable]
public class Data : MonoBehaviour {
	public AudioClip stoneImpact;
	public AudioClip footstepGrassRun;
	public AudioClip jump;
	public GameObject bloodSplash;
	public GameObject ragdoll;

	public virtual void Awake () {
		Globals.data = this;
	}
}
