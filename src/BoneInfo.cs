using UnityEngine;

/// <summary>
/// One bone's position and its change since the last record.
/// </summary>
[System.Serializable]
public class BoneInfo {
	public Vector3 position;
	public Vector3 deltaPosition;
	/// <summary>
	/// Degrees about z.
	/// </summary>
	public float rotation;
	public float deltaRotation;

	public void Set (Transform transform) {
		deltaPosition = transform.position - position;
		deltaRotation = transform.eulerAngles.z - rotation;
		position = transform.position;
		rotation = transform.eulerAngles.z;
	}
}
