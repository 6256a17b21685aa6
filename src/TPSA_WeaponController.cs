/*
 * Publishes the last awakened instance statically and holds a pause flag that this class never
 * changes itself.
 */
using UnityEngine;

public class TPSA_WeaponController : MonoBehaviour {

	public static TPSA_WeaponController instance;
	public bool isPaused;

	void Awake () {
		instance = this;
	}
}
