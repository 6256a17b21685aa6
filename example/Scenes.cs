// The engine's part of the start: builds each scene's objects when it loads, with the values that
// the editor holds.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Static builder hooked to SceneManager.sceneLoaded. On each load it clears its list and makes the
/// ad objects every scene shares, then adds either the menu or the mission objects, chosen by the
/// scene name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Objects made through Make in the current scene, in creation order, which Program reads to
	/// print the active names. Objects made directly with new GameObject, such as spawn points and
	/// particles, are not in it.
	/// </summary>
	public static List<GameObject> objects = new List<GameObject>();

	public static void Register()
	{
		// Removing before adding means a repeated Register, as each JobTests constructor does,
		// still leaves one subscription. Two subscriptions would build every object twice per
		// load.
		SceneManager.sceneLoaded -= Build;
		SceneManager.sceneLoaded += Build;
	}

	/// <summary>
	/// The GameObject constructor also puts each object in GameObject.all, which is how Find
	/// reaches it.
	/// </summary>
	static GameObject Make(string name, bool active)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(active);
		objects.Add(gameObject);
		return gameObject;
	}

	/// <summary>
	/// Makes one clip per name: Clips("Shot1", "Shot2") gives two clips named Shot1 and Shot2.
	/// </summary>
	static AudioClip[] Clips(params string[] names)
	{
		return names.Select(name => new AudioClip { name = name }).ToArray();
	}

	static void Build(Scene scene)
	{
		// The list is static, so without this it would keep the previous scene's destroyed
		// objects.
		objects.Clear();
		AdManager ads = Make("AdManager", true).AddComponent<AdManager>();
		ads.goAdLoading = Make("AdLoading", false);
		ads.goPromoGroup = Make("PromoGroup", false);
		ads.adButton = Make("AdButton", true).AddComponent<UIButton>();
		// Only the exact name Main gets the menu; any other name, a number or one like Training,
		// gets a mission scene.
		if (scene.name == "Main") BuildMenu();
		else BuildMission();
	}

	static void BuildMenu()
	{
		GameObject promo = Make("CrossPromo", true);
		promo.AddComponent<CanvasGroup>();
		// The default names a placeholder host: the list ships in data/.
		promo.AddComponent<CrossPromo>().crossPromoXMLUrlWeb = "CrossPromoWeb.xml";
		Make("PromoText", true).AddComponent<Text>();
		Make("PromoImage", true).AddComponent<RawImage>();
		// Makes ten buttons, Mission1 to Mission10, whose levelName values "1" to "10" match the
		// MadLevel list; each lock overlay starts hidden.
		for (int i = 1; i <= 10; i++)
		{
			MissionSelectManager mission = Make("Mission" + i, true).AddComponent<MissionSelectManager>();
			mission.levelName = i.ToString();
			mission.lockedOverlay = Make("Mission" + i + "Locked", false);
		}
	}

	static void BuildMission()
	{
		GameManager game = Make("GameManager", true).AddComponent<GameManager>();
		game.LevelComplete = Make("LevelComplete", false);
		game.GamePlay = Make("GamePlay", true);
		game.GameOver = Make("GameOver", false);
		game.pausePanel = Make("PausePanel", false);
		game.nextButton = Make("NextButton", true);
		game.moreFunDial = Make("MoreFunDial", true);
		game.uiPauseGroup = Make("PauseGroup", false);
		game.uiControlsGroup = Make("ControlsGroup", false);

		levelManager level = Make("LevelManager", true).AddComponent<levelManager>();
		// Index i of both arrays belongs to mission i + 1.
		level.Levels = new GameObject[10];
		level.spawningPoints = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			level.Levels[i] = Make("Level" + (i + 1), false);
			// The spawn point skips Make, so it stays active and out of objects. Its x is 10 times
			// the mission number, so SpawnPoint3 sits at (30, 0, 0).
			level.spawningPoints[i] = new GameObject("SpawnPoint" + (i + 1));
			level.spawningPoints[i].transform.position = new Vector3(10 * (i + 1), 0, 0);
		}
		level.Player = Make("Player", true);
		level.respawnPlayer = true;
		level.missionUI = Make("MissionUI", true).AddComponent<MissionUI>();
		level.missionUI.briefingPanel = Make("Briefing", false);

		// The radar display starts hidden.
		Make("RadarSystem", true).AddComponent<RadarSystem>().radarDisplay = Make("Radar", false);
		Make("WeaponController", true).AddComponent<TPSA_WeaponController>();

		TPSA_Sounds sounds = Make("Sounds", true).AddComponent<TPSA_Sounds>();
		sounds.WeaponShootFX = Clips("Shot1", "Shot2");
		sounds.HitConcrete = Clips("HitConcrete");
		sounds.HitWood = Clips("HitWood");
		sounds.HitGravel = Clips("HitGravel");
		sounds.HitMetal = Clips("HitMetal");
		sounds.HitBody = Clips("HitBody1", "HitBody2");

		TPSA_HitParticle particles = Make("HitParticle", true).AddComponent<TPSA_HitParticle>();
		particles.MetalParticle = new GameObject("MetalParticle");
		particles.BodyParticle = new GameObject("BodyParticle");
		particles.WaterParticle = new GameObject("WaterParticle");
		particles.ConcreteParticle = new GameObject("ConcreteParticle");
		particles.BoxParticle = new GameObject("BoxParticle");
		particles.WoodParticle = new GameObject("WoodParticle");
	}
}
