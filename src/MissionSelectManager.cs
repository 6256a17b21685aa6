/*
 * Shows a lock overlay at start when the named level is locked, and loads that level on request.
 */
using UnityEngine;

public class MissionSelectManager : MonoBehaviour {
	
	public GameObject lockedOverlay;
	public string levelName = "1";


	// Use this for initialization
	void Start () {
		bool actLocked = MadLevelManager.MadLevelProfile.IsLocked(levelName);
		if(actLocked){
			lockedOverlay.SetActive(true);
		}
	}
	
	public void LoadSelectedLevel(){
		MadLevelManager.MadLevel.LoadLevelByName(levelName);	
	}
	

}
