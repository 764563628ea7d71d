using UnityEngine;

public class prefs1 {
	// The level selection scene keeps the chosen level here.
	public static int GetLevelNumberCURRENT () {
		return PlayerPrefs.GetInt ("LevelNumberCURRENT");
	}
}
