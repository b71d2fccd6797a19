using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainController : MonoBehaviour {

	/// <summary>
	/// A new scene starts a new game.
	/// </summary>
	public virtual void Awake () {
		Globals.controller = this;
		Globals.gameOver = false;
		Globals.gameState = State.game;
	}

	/// <summary>
	/// Coroutine. Ends the game.
	/// </summary>
	public IEnumerator GameOver () {
		Globals.gameOver = true;
		yield break;
	}
}
