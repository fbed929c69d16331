/// <summary>
/// Money text gets a currency prefix and sign; Point shows only the number.
/// </summary>
public enum FloatTextMode {
	Money, Point
}
