using UnityEngine;

/// <summary>
/// On the main camera: keeps its offset to the object it follows.
/// </summary>
[System.Serializable]
public class UpdateCamera : MonoBehaviour {
	public GameObject player;
	Vector3 offset;

	public virtual void Start () {
		offset = transform.position - player.transform.position;
	}

	public virtual void LateUpdate () {
		transform.position = player.transform.position + offset;
	}
}
