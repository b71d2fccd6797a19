/// <summary>
/// The game's state: the opening run, play, or paused.
/// </summary>
public enum State {
	startAnim,
	game,
	paused
}
