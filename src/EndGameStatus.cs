/// <summary>
/// The tests show only the first status passed at round end is displayed.
/// </summary>
public enum EndGameStatus {
	Win, Loose
}
