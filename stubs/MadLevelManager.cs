// Stand-in for the Mad Level Manager plug-in, which can't be had here: its configuration is the
// missions "1" to "10" in play order, and a mission is locked until the one before it is completed.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public enum Type { Level }

		internal static readonly string[] levels = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };

		public static string currentLevelName { get { return SceneManager.GetActiveScene().name; } }

		public static bool HasNext(Type type)
		{
			int index = Array.IndexOf(levels, currentLevelName);
			return index >= 0 && index < levels.Length - 1;
		}

		public static void LoadNext() { LoadLevelByName(levels[Array.IndexOf(levels, currentLevelName) + 1]); }

		public static void LoadLevelByName(string levelName) { SceneManager.LoadScene(levelName); }

		public static void ReloadCurrent() { LoadLevelByName(currentLevelName); }
	}

	public static class MadLevelProfile
	{
		public static void SetCompleted(string levelName, bool completed) { PlayerPrefs.SetInt("completed " + levelName, completed ? 1 : 0); }

		public static bool IsLocked(string levelName)
		{
			int index = Array.IndexOf(MadLevel.levels, levelName);
			return index > 0 && PlayerPrefs.GetInt("completed " + MadLevel.levels[index - 1], 0) == 0;
		}
	}
}
