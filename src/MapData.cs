/// <summary>
/// Plain data, not a component, so it is held as a field.
/// </summary>
public class MapData {
	public string sceneName;
}
