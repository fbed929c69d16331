using UnityEngine;

/// <summary>
/// One scoreboard row showing a car's name, kills, deaths and reward. Its labels are coloured red
/// for the player's car and in the row's default colour for AI cars.
/// </summary>
public class StatItem : MonoBehaviour {
	public UILabel nameLabel;
	public UILabel killsLabel;
	public UILabel deathsLabel;
	public UILabel rewardLabel;
	public Color defaultColor;
	public Color currentColor;
	// Use this for initialization
	void Start () {
		// Takes the label colour set up in the scene as the AI colour, unless SetDefaultColor
		// replaces it later.
		defaultColor = nameLabel.color;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void UpdateLabels (CarSettings carSettings) {
		// For any other controls value, currentColor keeps whatever it held before.
		if (carSettings.controls == VehicleControls.Player)
		{
			currentColor = Color.red;
		}
		else if (carSettings.controls == VehicleControls.AI)
		{
			currentColor = defaultColor;
		}
		// Кол-во убийств и смертей
		nameLabel.text = carSettings.name;
		killsLabel.text = carSettings.roundStats.Kill.ToString();
		deathsLabel.text = carSettings.roundStats.Death.ToString();
		rewardLabel.text = carSettings.roundStats.Reward.ToString();

		nameLabel.color = killsLabel.color = deathsLabel.color = rewardLabel.color = currentColor;
	}

	public void SetDefaultColor(Color color){
		defaultColor = color;
	}
	public Color GetDefaultColor(){
		return defaultColor;
	}
}
