using UnityEngine;

[System.Serializable]
public class PlateSegment : MonoBehaviour {
	public float length;

	public virtual void Start() {
	}

	public virtual void LateUpdate() {
		if (!(Globals.gameOver)) {
			// Speed is a velocity, so at globalSpeed 6 the x velocity is -6 at any frame rate.
			// Only x is replaced; y velocity is kept.
			Vector2 velocityTemp = rigidbody2D.velocity;
			velocityTemp.x = -Globals.globalSpeed;
			rigidbody2D.velocity = velocityTemp;

			// Removed once its right end passes x = -20.
			if (transform.position.x + length < -20) {
				Destroy(gameObject);
			}
		} else {
			Vector2 velocityTemp = rigidbody2D.velocity;
			velocityTemp.x = 0f;
			rigidbody2D.velocity = velocityTemp;
		}
	}
}
