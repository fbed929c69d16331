using UnityEngine;

public class GameController : MonoBehaviour {
	public static GameController Instance;
	private float roundStartTime;

	void Awake () {
		Instance = this;
		roundStartTime = Time.time;
	}

	public void ApplyRoundPlayerReward () {
		// Only Player cars pay out; AI rewards are ignored.
		foreach (CarSettings car in FindObjectsOfType(typeof(CarSettings))) {
			if (car.controls == VehicleControls.Player) {
				GameSettings.Instance.money += car.roundStats.Reward;
			}
		}
	}

	public void IncreasePlayerTotalPlayTime () {
		// Adds the seconds since Awake, so a second call counts the round twice.
		GameSettings.Instance.totalPlayTime += Time.time - roundStartTime;
	}
}
