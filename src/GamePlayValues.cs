/// <summary>
/// Static flags for level completion and failure, shared across runs.
/// </summary>
public class GamePlayValues {
	public static bool islevelCompleted;
	public static bool isLevelFailed;
}
