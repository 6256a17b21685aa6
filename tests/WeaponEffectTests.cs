/*
 * Unit tests for the hit-particle and sound pickers, run on bare GameObjects without loading a
 * scene. They check that tag matching is case-sensitive, that Enemy maps to the body entries, and
 * that unknown tags and empty arrays give null.
 */
using UnityEngine;
using Xunit;

// The engine stand-in's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WeaponEffectTests
{
	[Fact]
	public void HitParticleIsPickedBySurfaceTag()
	{
		TPSA_HitParticle particles = new GameObject("HitParticle").AddComponent<TPSA_HitParticle>();
		particles.WoodParticle = new GameObject("WoodParticle");
		particles.BodyParticle = new GameObject("BodyParticle");
		Assert.Same(particles.WoodParticle, particles.SelectHitParticle("Wood"));
		Assert.Same(particles.BodyParticle, particles.SelectHitParticle("Body"));
		// Enemy shares the body particle.
		Assert.Same(particles.BodyParticle, particles.SelectHitParticle("Enemy"));
		Assert.Null(particles.SelectHitParticle("wood"));
		Assert.Null(particles.SelectHitParticle("Sky"));
	}

	[Fact]
	public void SoundsAreDrawnFromTheTagsSet()
	{
		TPSA_Sounds sounds = new GameObject("Sounds").AddComponent<TPSA_Sounds>();
		sounds.WeaponShootFX = new[] { new AudioClip(), new AudioClip() };
		sounds.HitBody = new[] { new AudioClip() };
		// Wood gets an empty array and no Water clips are assigned; both lookups are expected to
		// give null.
		sounds.HitWood = new AudioClip[0];
		Assert.Contains(sounds.SelectRandomFxAudio(), sounds.WeaponShootFX);
		Assert.Same(sounds.HitBody[0], sounds.SelectHitAudio("Body"));
		Assert.Same(sounds.HitBody[0], sounds.SelectHitAudio("Enemy"));
		Assert.Null(sounds.SelectHitAudio("Wood"));
		Assert.Null(sounds.SelectHitAudio("Water"));
		sounds.WeaponShootFX = new AudioClip[0];
		// An empty shot list gives null rather than an exception.
		Assert.Null(sounds.SelectRandomFxAudio());
	}
}
