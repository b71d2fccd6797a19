/*
 * Animates a smoke sprite that waits delay seconds, then grows toward scale 0.4, holds alpha at
 * 0.8 and spins each frame.
 */
using UnityEngine;

[System.Serializable]
public class SmokeCoalsParticle : MonoBehaviour {	
	
	public float rotSpeed;
	public Vector2 scale;
	public Vector2 alpha;
	public float timer;
	public float delay;
	
	public virtual void Start () {
		rotSpeed = Random.Range(-0.7f, 0.7f);
		scale = new Vector2(Random.Range(0.0f, 0.0f), Random.Range(0.4f, 0.4f));
		alpha = new Vector2(0.0f, 0.8f);
		timer = Time.time;
		// delay becomes an absolute time, but growth still counts from Start; with delay 1 the
		// scale is already at 0.4 when the sprite appears.
		delay += timer;
	}
	
	public virtual void Update () {
	if (Time.time >= delay) {
		var newScale = Mathf.Lerp(scale.x, scale.y, (Time.time - timer) * 2.0f);
		transform.localScale = new Vector3(newScale, newScale, 1);
		var tempColor = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
		tempColor.a = 0.8f;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = tempColor;
		transform.Rotate(new Vector3(0, 0, rotSpeed), Space.Self);
		}
	}
}
