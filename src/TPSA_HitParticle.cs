/*
 * Maps a hit surface's tag string to one of the particle prefabs assigned in the Inspector, and
 * publishes the component through a static reference set in Awake so other code can query it.
 */
using UnityEngine;

public class TPSA_HitParticle : MonoBehaviour
{
	/// <summary>
	/// Stays null until an Awake runs; if several of these exist, the last to wake wins.
	/// </summary>
	public static TPSA_HitParticle Instance;
	public GameObject MetalParticle;
	public GameObject BodyParticle;
	public GameObject WaterParticle;
	public GameObject ConcreteParticle;
	public GameObject BoxParticle;
	public GameObject WoodParticle;

	// Use this for initialization
	void Awake ()
	{
		Instance = this;
	}

	public GameObject SelectHitParticle (string HitTag)
	{
		GameObject ParticleEffect = null;
		switch(HitTag) 
		{	
			case "Concrete":
        		ParticleEffect = ConcreteParticle;
			break;
			
			// Body and Enemy share one effect, as do Box and Carpet, and Water and Wet.
			case "Body":
				ParticleEffect = BodyParticle;
			break;
			
			case "Enemy":
				ParticleEffect = BodyParticle;
			break;
			
			case "Water":
				ParticleEffect = WaterParticle;
			break;
			
			case "Box":
				ParticleEffect = BoxParticle;
			break;
			
			case "Carpet":
				ParticleEffect = BoxParticle;
			break;
			
			case "Metal":
				ParticleEffect = MetalParticle;
			break;
			
			case "Wet":
				ParticleEffect = WaterParticle;
			break;

			case "Wood":
				ParticleEffect = WoodParticle;
			break;
		}
		
		// Any unlisted tag, including null, returns null, so callers must check before spawning.
		return ParticleEffect;
	}
}
