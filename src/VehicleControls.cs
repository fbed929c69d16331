/// <summary>
/// Player is first, so a new CarSettings counts as the player's car.
/// </summary>
public enum VehicleControls {
	Player, AI
}
