/// <summary>
/// One static game-over flag, kept across scenes since Engine.Clear leaves it.
/// </summary>
public class GameOver {
	public static bool G_over;
}
