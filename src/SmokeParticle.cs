/*
 * Drifts, grows and fades in a smoke sprite with a random velocity that decays toward zero; id 5
 * stays in place at full alpha.
 */
using UnityEngine;

[System.Serializable]
public class SmokeParticle : MonoBehaviour {	
	public float ySpeed = 1.0f;
	public float xSpeed = 1.0f;
	public float rotSpeed;
	public Vector2 scale;
	public Vector2 alpha;
	public float timer;
	public int id;
	
	public virtual void Start () {
		ySpeed = Random.Range(1.0f, 15.0f);
		xSpeed = Random.Range(-6.0f, 6.0f);
		rotSpeed = Random.Range(-0.7f, 0.7f);
		scale = new Vector2(Random.Range(0.3f, 0.5f), Random.Range(1.3f, 1.8f));
		alpha = new Vector2(0.0f, Random.Range(0.4f, 0.7f));
		timer = Time.time;
		if (id == 5) {
			ySpeed = 0;
			xSpeed = 0;
			alpha = new Vector2(0.0f, 1.0f);
		}
	}
	
	public virtual void Update () {
		// Each frame keeps about 1 - 6 * deltaTime of the speed; at 60 fps, a ySpeed of 12 becomes
		// 10.8.
		ySpeed = Mathf.Lerp(ySpeed, 0, Time.deltaTime * 6.0f);
		// ySpeed is set to zero again every frame, so id 5 never rises.
		if (id == 5) ySpeed = 0;
		xSpeed = Mathf.Lerp(xSpeed, 0, Time.deltaTime * 6.0f);
		transform.Translate(new Vector3(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, 0.0f), Space.World);
		// Scale reaches its end value after 2 s and alpha after 1 s, because Lerp clamps t at 1.
		var newScale = Mathf.Lerp(scale.x, scale.y, (Time.time - timer) / 2.0f);
		transform.localScale = new Vector3(newScale, newScale, 1);
		var newAlpha = Mathf.Lerp(alpha.x, alpha.y, (Time.time - timer) / 1.0f);
		var tempColor = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
		tempColor.a = newAlpha;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = tempColor;
		transform.Rotate(new Vector3(0, 0, rotSpeed), Space.Self);
	}
}
