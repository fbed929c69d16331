using UnityEngine;

public class CarSettings : MonoBehaviour {
	public VehicleControls controls;
	/// <summary>
	/// Each car starts with its own zeroed stats.
	/// </summary>
	public RoundStats roundStats = new RoundStats();
}
