using UnityEngine;

public class Preferences {

	public static readonly Preferences Instance = new Preferences();

	// The mission being played.
	public int Level {
		get { return PlayerPrefs.GetInt("Level", 1); }
		set { PlayerPrefs.SetInt("Level", value); }
	}

	// The highest mission unlocked.
	public int LevelUnlock {
		get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
		set { PlayerPrefs.SetInt("LevelUnlock", value); }
	}
}
