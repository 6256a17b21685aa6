/*
 * Holds sound clip sets assigned in the Inspector and returns a random clip from one on request,
 * reachable through a static instance set in Awake. Callers get null when the matching set is
 * empty or a hit tag is unrecognised, so they must check before playing.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TPSA_Sounds : MonoBehaviour
{
	/// <summary>
	/// Each Awake overwrites this, so with several instances the last one woken wins; reads before
	/// any Awake see null.
	/// </summary>
	public static TPSA_Sounds Instance;

	public AudioClip[] FootstepsConcrete;
	public AudioClip[] FootstepsDirty;
	public AudioClip[] FootstepsForest;
	public AudioClip[] FootstepsGravel;
	public AudioClip[] FootstepsMetal;
	public AudioClip[] FootstepsWood;
	public AudioClip[] WeaponKnifeWhoosh;
	public AudioClip[] WeaponShootFX;

	public AudioClip[] HitConcrete;
	public AudioClip[] HitWood;
	public AudioClip[] HitGravel;
	public AudioClip[] HitMetal;
	public AudioClip[] HitBody;
	public AudioClip[] PlayerPainSound;
    public AudioClip PlayerDodge;

	void Awake()
	{
		Instance=this;
	}

    public AudioClip SelectRandomFxAudio()
    {
		AudioClip audiotoreturn=null;
		if(WeaponShootFX.Length>0)
		{
			// The int overload of Random.Range excludes its upper bound, so with 3 clips the index
			// is 0, 1 or 2.
			audiotoreturn=WeaponShootFX[UnityEngine.Random.Range(0,WeaponShootFX.Length)];
		}
		return audiotoreturn;
    }

	public AudioClip SelectHitAudio(string HitTag)
	{

        AudioClip audiotoreturn=null;
		// Matching is exact and case-sensitive; "Enemy" draws from the same body set as "Body",
		// and any other tag leaves the result null.
		switch(HitTag)
        {
            case "Concrete":
                if(HitConcrete.Length>0)
				{
					audiotoreturn=HitConcrete[UnityEngine.Random.Range(0,HitConcrete.Length)];
				}
                break;
            case "Wood":
                if(HitWood.Length>0)
				{
					audiotoreturn=HitWood[UnityEngine.Random.Range(0,HitWood.Length)];
				}
                break;
            case "Metal":
                if(HitMetal.Length>0)
				{
					audiotoreturn=HitMetal[UnityEngine.Random.Range(0,HitMetal.Length)];
				}
                break;
            case "Gravel":
                if(HitGravel.Length>0)
				{
					audiotoreturn=HitGravel[UnityEngine.Random.Range(0,HitGravel.Length)];
				}
                break;
            case "Body":
                if(HitBody.Length>0)
				{
					audiotoreturn=HitBody[UnityEngine.Random.Range(0,HitBody.Length)];
				}
                break;
            case "Enemy":
                if(HitBody.Length>0)
				{
					audiotoreturn=HitBody[UnityEngine.Random.Range(0,HitBody.Length)];
				}
                break;
        }
        return audiotoreturn;
    }

}
