using UnityEngine;

[System.Serializable]
public class PlateSegment : MonoBehaviour {
	public float length;

	public virtual void Start() {
	}

	public virtual void LateUpdate() {
		if (!(Globals.gameOver)) {
			// Speed is scaled to a 60 fps frame, so at globalSpeed 0.1 and deltaTime 1/60 the x
			// velocity is -0.1.
			float horizontalMovement = -Globals.globalSpeed * (60 * Time.deltaTime);

			// Only x is replaced; y velocity is kept.
			Vector2 velocityTemp = rigidbody2D.velocity;
			velocityTemp.x = horizontalMovement;
			rigidbody2D.velocity = velocityTemp;

			// Removed once its right end passes x = -20.
			if (transform.position.x + length < -20) {
				Destroy(gameObject);
			}
		} else {
			float horizontalMovement = 0f;

			Vector2 velocityTemp = rigidbody2D.velocity;
			velocityTemp.x = horizontalMovement;
			rigidbody2D.velocity = velocityTemp;
		}
	}
}
