using UnityEngine;

public class MapItem : MonoBehaviour {
	/// <summary>
	/// Null until assigned; nothing here creates a MapData.
	/// </summary>
	public MapData mapData;
}
