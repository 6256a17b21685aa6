/*
 * Button handler that makes the assigned briefing panel visible.
 */
using UnityEngine;

public class MissionUI : MonoBehaviour {

	public GameObject briefingPanel;

	public void btnOpenBriefing () {
		briefingPanel.SetActive (true);
	}
}
