/// <summary>
/// A shared flag; while it is set, BallSpawner stops counting toward its next ball.
/// </summary>
public class Pause {
	public static bool paused;
}
