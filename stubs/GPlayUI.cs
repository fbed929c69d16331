// Stand-in for the Google Play leaderboard plug-in: a singleton that only records that it was asked to open.
using UnityEngine;

public class GPlayUI : MonoBehaviour {
	public static GPlayUI Instance;
	public bool leaderboardShown;
	void Awake () { Instance = this; }
	public void ShowLeaderboardUI () { leaderboardShown = true; }
}
