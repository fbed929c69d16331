/// <summary>
/// FreestyleMode, the first value, is what an unset gameMode holds.
/// </summary>
public enum GameMode {
	FreestyleMode, SurvivalMode, TimeMode, DeathmatchMode, CrazyCrushMode
}
