/// <summary>
/// One car's round; only the player car's Reward reaches money.
/// </summary>
public class RoundStats {
	public int Kill;
	public int Death;
	public int Reward;
}
