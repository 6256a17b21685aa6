/*
 * Runs the in-level UI flow: showing controls and radar on first tap, pausing and resuming, and
 * switching to the level-complete or game-over panel. GameOverFunc and levelComplete share two
 * flags, so only the first of them to be called takes effect. Each one freezes weapon input at
 * once and starts a coroutine. That coroutine waits one second, shows an interstitial ad, hides
 * the radar and controls, swaps panels and pauses audio. The navigation buttons hand scene loading
 * to MadLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using MadLevelManager;

public class GameManager : MonoBehaviour {

	public GameObject LevelComplete;
	public GameObject GamePlay;
	public GameObject GameOver;
	public GameObject pausePanel;
	public GameObject nextButton;
	public GameObject moreFunDial;
	public GameObject uiPauseGroup;
	public GameObject uiControlsGroup;

	private bool isLevelComplete = false;
	private bool isGameOver = false;

	void Start () {
		// Time.timeScale and AudioListener.pause are global and outlast a scene load, so they are
		// reset here after the end-of-level coroutines paused audio.
		Time.timeScale = 1;
		AudioListener.pause = false;
		moreFunDial.SetActive (false);
	}

	public void showControlsOnFirstTap (){
		uiControlsGroup.SetActive(true);
		uiPauseGroup.SetActive(true);
		RadarSystem.instance.ShowRadarSystem();
	}

	public void btn_Next(){
		// Level is incremented before the check, so it advances even when no next level exists and
		// nothing loads.
		Preferences.Instance.Level++;

		if (MadLevel.HasNext (MadLevel.Type.Level)) {
			MadLevel.LoadNext ();
		}
	}

	public void btn_MainMenu(){
		MadLevel.LoadLevelByName ("Main");

	}

	public void btn_Replay(){
		MadLevel.ReloadCurrent ();
	}

	/// <summary>
	/// Pausing hides the gameplay objects and flags the weapon controller; Time.timeScale is left
	/// unchanged.
	/// </summary>
	public void btn_pause(){
		AdManager.instance.showInterstitialAd();
		RadarSystem.instance.HideRadarSystem();
		TPSA_WeaponController.instance.isPaused = true;

		uiPauseGroup.SetActive(false);
		uiControlsGroup.SetActive(false);
		GamePlay.SetActive(false);
		pausePanel.SetActive(true);
	}

	public void btn_resume(){
		Time.timeScale = 1;
		GamePlay.SetActive(true);
		pausePanel.SetActive(false);
		RadarSystem.instance.ShowRadarSystem();
		AdManager.instance.ClosePromo();
		TPSA_WeaponController.instance.isPaused = false;

		uiPauseGroup.SetActive(true);
		uiControlsGroup.SetActive(true);
	}

	public void btn_moreFun(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void GameOverFunc(){
		if (isGameOver) {
			return;
		}
		if (isLevelComplete) {
			return;
		}

		isGameOver = true;
		TPSA_WeaponController.instance.isPaused = true;
		StartCoroutine(waitGameOver());
	}
		
	public void levelComplete(){
		if (isGameOver) {
			return;
		}
		if (isLevelComplete) {
			return;
		}
		isLevelComplete = true;
		TPSA_WeaponController.instance.isPaused = true;
		StartCoroutine(waitlevelComplete());

	}

	IEnumerator waitlevelComplete(){
		Debug.Log ("Level Complete");
		yield return new WaitForSeconds (1);
		AdManager.instance.showInterstitialAd();
		RadarSystem.instance.HideRadarSystem();

		// Unlock advances only when the finished level is the highest unlocked one and below the
		// cap of 10: finishing level 3 with LevelUnlock 3 makes it 4, while replaying level 2
		// leaves it at 3.
		if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.LevelUnlock < 10) {

			Preferences.Instance.LevelUnlock++;
		}

		MadLevelManager.MadLevelProfile.SetCompleted (MadLevel.currentLevelName, true);

		uiControlsGroup.SetActive(false);
		uiPauseGroup.SetActive(false);

		GamePlay.SetActive (false);
		LevelComplete.SetActive (true);
		// From level 10 on, the next button is replaced by the more-fun dialog.
		if (Preferences.Instance.Level >= 10) {
			nextButton.SetActive (false);
			moreFunDial.SetActive (true);
		}
		AudioListener.pause = true;
	}

	IEnumerator waitGameOver(){
		yield return new WaitForSeconds (1);
		AdManager.instance.showInterstitialAd();
		RadarSystem.instance.HideRadarSystem();

		uiControlsGroup.SetActive(false);
		uiPauseGroup.SetActive(false);

		GameOver.SetActive (true);
		GamePlay.SetActive (false);

		AudioListener.pause = true;
	}
}
