/*
 * End-to-end tests that load scenes through Scenes, call button handlers directly and then check
 * which objects are active, what PlayerPrefs hold and what reached the console. Console output
 * goes into a StringWriter, so "ad shown" lines count interstitials shown by the ads stub, and
 * OpenURL or Application quit lines come from the engine stub. The constructor resets PlayerPrefs
 * and the console for every test. All other state is global, so the assembly attribute in
 * WeaponEffectTests keeps the tests from running in parallel.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each scene loads through the start's Scenes, as `dotnet run --project example` does.
public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test reads only its own output.
	/// </summary>
	StringWriter output = new StringWriter();

	public JobTests()
	{
		// Clears unlocks, completions and the current level left by an earlier test.
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Scenes.Register();
	}

	/// <summary>
	/// Works for hidden objects too, because Find searches inactive objects as well.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name).activeSelf; }

	static T Script<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	static string SceneName { get { return SceneManager.GetActiveScene().name; } }

	/// <summary>
	/// Counts the lines written by the ads stub's Show.
	/// </summary>
	int AdsShown { get { return Regex.Matches(output.ToString(), "ad shown").Count; } }

	[Fact]
	public void AdLoadsAndIsRequestedAgainAfterClosing()
	{
		SceneManager.LoadScene("Main");
		Assert.True(Script<UIButton>("AdButton").isEnabled);
		AdManager.instance.showInterstitialAd();
		AdManager.instance.showInterstitialAd();
		// Two shows in a row both succeed, so the ad must be available again once Show has closed
		// the first one.
		Assert.Equal(2, AdsShown);
	}

	[Fact]
	public void InterstitialShowsThePromoUntilClosed()
	{
		SceneManager.LoadScene("Main");
		AdManager.instance.showInterstitialAd();
		Assert.Equal(1, AdsShown);
		Assert.False(Active("AdLoading"));
		Assert.True(Active("PromoGroup"));
		AdManager.instance.ClosePromo();
		Assert.False(Active("PromoGroup"));
	}

	[Fact]
	public void ExitShowsTheAdThenQuits()
	{
		SceneManager.LoadScene("Main");
		AdManager.instance.showInterstitialAdBeforeExit();
		Assert.Matches("(?s)ad shown.*Application quit", output.ToString());
	}

	[Fact]
	public void CrossPromoShowsARandomGameAndOpensItsLink()
	{
		SceneManager.LoadScene("Main");
		string text = Script<Text>("PromoText").text;
		// The regex expects the data list to name games 1 to 3.
		Assert.Matches("^Game [123]$", text);
		Assert.NotNull(Script<RawImage>("PromoImage").texture);
		Assert.Equal(1, Script<CanvasGroup>("CrossPromo").alpha);
		Script<CrossPromo>("CrossPromo").goPromoGame();
		// text[5] is the digit after "Game ", so "Game 2" expects the game2 link.
		Assert.Contains("OpenURL https://example.com/game" + text[5], output.ToString());
	}

	[Fact]
	public void CrossPromoStaysHiddenWhenItsListCantBeRead()
	{
		// The handler is added after Build, so it runs after Build has set the default name.
		// LoadScene calls Start only after sceneLoaded, so the broken name is the one that gets
		// read.
		Action<Scene> breakUrl = scene => Script<CrossPromo>("CrossPromo").crossPromoXMLUrlWeb = "missing.xml";
		SceneManager.sceneLoaded += breakUrl;
		SceneManager.LoadScene("Main");
		SceneManager.sceneLoaded -= breakUrl;
		// The WWW stub puts the read failure in error. The test expects an ERROR line and the
		// promo left hidden at alpha 0.
		Assert.Contains("ERROR: ", output.ToString());
		Assert.Equal(0, Script<CanvasGroup>("CrossPromo").alpha);
	}

	[Fact]
	public void MissionSelectShowsLocksAndLoadsTheTappedMission()
	{
		SceneManager.LoadScene("Main");
		Assert.False(Active("Mission1Locked"));
		// With fresh PlayerPrefs nothing is completed, and the MadLevel stub locks every mission
		// after the first whose predecessor is not completed.
		Assert.True(Active("Mission2Locked"));
		Script<MissionSelectManager>("Mission2").LoadSelectedLevel();
		Assert.Equal("2", SceneName);
		Assert.True(Active("Level2"));
	}

	[Fact]
	public void MissionStartsAtItsLevelAndSpawnPoint()
	{
		// Pause-like values are set before the load to show that starting a mission resets them.
		Time.timeScale = 0;
		AudioListener.pause = true;
		SceneManager.LoadScene("3");
		Assert.True(Active("Level3"));
		Assert.False(Active("Level1"));
		Assert.Equal(3, Preferences.Instance.Level);
		// Vector3 compares field by field under the default struct equality, so equal coordinates
		// match.
		Assert.Equal(GameObject.Find("SpawnPoint3").transform.position, GameObject.Find("Player").transform.position);
		Assert.True(Active("Briefing"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.False(Active("MoreFunDial"));
	}

	[Fact]
	public void SceneNameThatIsNoNumberFallsBackToMissionOne()
	{
		Preferences.Instance.Level = 5;
		// Training is neither in the mission list nor a number.
		SceneManager.LoadScene("Training");
		Assert.True(Active("Level1"));
		Assert.Equal(1, Preferences.Instance.Level);
		Assert.Equal(GameObject.Find("SpawnPoint1").transform.position, GameObject.Find("Player").transform.position);
	}

	[Fact]
	public void FirstTapShowsTheControls()
	{
		SceneManager.LoadScene("1");
		Script<GameManager>("GameManager").showControlsOnFirstTap();
		Assert.True(Active("ControlsGroup") && Active("PauseGroup") && Active("Radar"));
	}

	[Fact]
	public void PauseAndResume()
	{
		SceneManager.LoadScene("1");
		GameManager game = Script<GameManager>("GameManager");
		game.showControlsOnFirstTap();
		game.btn_pause();
		Assert.Equal(1, AdsShown);
		Assert.True(TPSA_WeaponController.instance.isPaused);
		Assert.True(Active("PausePanel") && Active("PromoGroup"));
		Assert.False(Active("GamePlay") || Active("Radar") || Active("ControlsGroup") || Active("PauseGroup"));
		game.btn_resume();
		Assert.False(TPSA_WeaponController.instance.isPaused);
		Assert.False(Active("PausePanel") || Active("PromoGroup"));
		Assert.True(Active("GamePlay") && Active("Radar") && Active("ControlsGroup") && Active("PauseGroup"));
	}

	[Fact]
	public void GameOverEndsTheMissionOnce()
	{
		SceneManager.LoadScene("1");
		GameManager game = Script<GameManager>("GameManager");
		game.GameOverFunc();
		// The repeated GameOverFunc and the later levelComplete must not show another ad or change
		// panels.
		game.GameOverFunc();
		game.levelComplete();
		Assert.Equal(1, AdsShown);
		Assert.True(TPSA_WeaponController.instance.isPaused);
		Assert.True(Active("GameOver"));
		Assert.False(Active("GamePlay") || Active("LevelComplete"));
		Assert.True(AudioListener.pause);
		Assert.Equal(1, Preferences.Instance.LevelUnlock);
	}

	[Fact]
	public void MissionCompleteUnlocksTheNextOnce()
	{
		SceneManager.LoadScene("1");
		GameManager game = Script<GameManager>("GameManager");
		game.levelComplete();
		game.levelComplete();
		game.GameOverFunc();
		Assert.Equal(1, AdsShown);
		// LevelUnlock goes from its default of 1 to 2.
		Assert.Equal(2, Preferences.Instance.LevelUnlock);
		Assert.True(Active("LevelComplete") && Active("NextButton"));
		Assert.False(Active("GameOver") || Active("MoreFunDial"));
		// Back in Main, the completion record for mission 1 unlocks Mission2 but not Mission3.
		game.btn_MainMenu();
		Assert.False(Active("Mission2Locked"));
		Assert.True(Active("Mission3Locked"));
	}

	[Fact]
	public void WinningBelowTheHighestOrTheLastMissionUnlocksNothing()
	{
		// Winning mission 2 while 5 is already unlocked leaves the value at 5.
		Preferences.Instance.LevelUnlock = 5;
		SceneManager.LoadScene("2");
		Script<GameManager>("GameManager").levelComplete();
		Assert.Equal(5, Preferences.Instance.LevelUnlock);

		Preferences.Instance.LevelUnlock = 10;
		SceneManager.LoadScene("10");
		Script<GameManager>("GameManager").levelComplete();
		Assert.Equal(10, Preferences.Instance.LevelUnlock);
		Assert.False(Active("NextButton"));
		Assert.True(Active("MoreFunDial"));
		// Mission 10 is last in the MadLevel list, so HasNext is false and the scene stays "10".
		Script<GameManager>("GameManager").btn_Next();
		Assert.Equal("10", SceneName);
	}

	[Fact]
	public void NextReplayAndMainMenuLoadTheirScenes()
	{
		SceneManager.LoadScene("4");
		GameManager game = Script<GameManager>("GameManager");
		game.btn_Replay();
		Assert.Equal("4", SceneName);
		// Replay destroys and rebuilds every object, so a new GameManager replaces the old one.
		Assert.NotSame(game, Script<GameManager>("GameManager"));
		Script<GameManager>("GameManager").btn_Next();
		Assert.Equal("5", SceneName);
		Assert.True(Active("Level5"));
		Script<GameManager>("GameManager").btn_MainMenu();
		Assert.Equal("Main", SceneName);
	}

	[Fact]
	public void MoreFunOpensTheStorePage()
	{
		SceneManager.LoadScene("1");
		Script<GameManager>("GameManager").btn_moreFun();
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
	}
}
