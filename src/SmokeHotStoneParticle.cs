/*
 * Grows and fades in a smoke sprite from its spawn time, with random start and end sizes and a
 * random spin each frame.
 */
using UnityEngine;

[System.Serializable]
public class SmokeHotStoneParticle : MonoBehaviour {	
	public float ySpeed = 1.0f;
	public float rotSpeed;
	public Vector2 scale;
	public Vector2 alpha;
	public float timer;	
	
	public virtual void Start () {
		ySpeed = Random.Range(5.0f, 8.0f);
		rotSpeed = Random.Range(-0.7f, 0.7f);
		scale = new Vector2(Random.Range(0.3f, 0.5f), Random.Range(2.5f, 2.7f));
		alpha = new Vector2(0.0f, 1.0f);
		timer = Time.time;
	}
	
	public virtual void Update () {
		ySpeed = Mathf.Lerp(ySpeed, 0, Time.deltaTime * 6.0f);
		// Scale reaches its end value after 0.5 s, and alpha goes from 0 to 1 within 0.1 s,
		// because Mathf.Lerp clamps t at 1.
		var newScale = Mathf.Lerp(scale.x, scale.y, (Time.time - timer) * 2.0f);
		transform.localScale = new Vector3(newScale, newScale, 1);
		var newAlpha = Mathf.Lerp(alpha.x, alpha.y, (Time.time - timer) * 10.0f);
		var tempColor = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
		tempColor.a = newAlpha;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = tempColor;
		// The rotation is applied per frame and is not scaled by deltaTime, so the spin speed
		// depends on frame rate.
		transform.Rotate(new Vector3(0, 0, rotSpeed), Space.Self);
	}
}
