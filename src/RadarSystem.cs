/*
 * Keeps the last awakened instance in a static field and shows or hides the assigned radar display
 * on request.
 */
using UnityEngine;

public class RadarSystem : MonoBehaviour {

	public static RadarSystem instance;
	public GameObject radarDisplay;

	void Awake () {
		instance = this;
	}

	public void ShowRadarSystem () {
		radarDisplay.SetActive (true);
	}

	public void HideRadarSystem () {
		radarDisplay.SetActive (false);
	}
}
