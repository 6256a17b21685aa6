/*
 * Activates the level object matching the current scene name, moves the player to that level's
 * spawn point when asked, then opens the mission briefing.
 */
using UnityEngine;
using MadLevelManager;

public class levelManager : MonoBehaviour {
	public GameObject[] Levels;
	public GameObject[] spawningPoints;
	public GameObject Player;
	public bool respawnPlayer;
	private int curLevel;

	public MissionUI missionUI;

	// Use this for initialization
	void Start () {
		curLevel = Preferences.Instance.Level;
		int LevelNumber = 1;

		Debug.Log ("Level: " + MadLevelManager.MadLevel.currentLevelName);
		// Level defaults to 1. A scene named "4" sets Level to 4 and activates Levels[3]. A
		// non-numeric name falls back to index 0.
		Preferences.Instance.Level = 1;
		if (int.TryParse(MadLevelManager.MadLevel.currentLevelName, out LevelNumber)) {
			Preferences.Instance.Level = LevelNumber;
			Levels [LevelNumber - 1].SetActive (true);
		} else {
			Debug.Log ("If its not supposed to be level 1. Then it failed to parse the level.");
			LevelNumber = 1;
			Levels [0].SetActive (true);
		}

		// Spawn points use the same index as Levels, so both arrays must cover every level number.
		if (Player && respawnPlayer) {
			Player.transform.position = spawningPoints [LevelNumber - 1].transform.position;
			Player.transform.rotation = spawningPoints [LevelNumber - 1].transform.rotation;
		}

		missionUI.btnOpenBriefing ();
	}
}
