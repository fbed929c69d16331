/// <summary>
/// GameSettings creates one in its field initializer, before Awake runs.
/// </summary>
public class UserMapSettings {
	public GameMode gameMode;
}
