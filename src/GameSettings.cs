using UnityEngine;

public class GameSettings : MonoBehaviour {
	public static GameSettings Instance;
	public GameType gameType;
	public UserMapSettings userMapSettings = new UserMapSettings();
	public int userCar;
	public int money;
	public float totalPlayTime;

	void Awake () {
		// The last GameSettings to wake becomes Instance.
		Instance = this;
		// Keys must match SaveProgress; a missing key loads 0.
		money = PlayerPrefs.GetInt("Money", 0);
		totalPlayTime = PlayerPrefs.GetFloat("TotalPlayTime", 0);
	}

	public void SetUserCar (int car) {
		userCar = car;
	}

	public void SaveProgress () {
		PlayerPrefs.SetInt("Money", money);
		PlayerPrefs.SetFloat("TotalPlayTime", totalPlayTime);
		PlayerPrefs.Save();
	}
}
