/*
 * Every frame, scales the trail and foot particle effects by the rigidbody's speed along z.
 */
using UnityEngine;

public class particleSpeedController : MonoBehaviour {

	public ParticleSystem trailParticle;
	public ParticleSystem leftFootParticle;
	public ParticleSystem rightFootParticle;
	public Rigidbody movingRigidbody;
	
	// Update is called once per frame
	void Update () {
		// Particle module structs write straight through to their system, so nothing is assigned
		// back.
		ParticleSystem.EmissionModule em = this.trailParticle.emission;
		float speed = Mathf.Abs(this.movingRigidbody.velocity.z);
		ParticleSystem.MainModule mainTrail = this.trailParticle.main;
		// Example: speed 4 gives a start speed of 4 to 10, an emission rate of 400 per second and
		// foot forces of 12 on y and 8 on z.
		mainTrail.startSpeed = speed * Random.Range(1f, 2.5f);
		em.rateOverTime = speed * 100f;

		ParticleSystem.ForceOverLifetimeModule footAForceModule = this.leftFootParticle.forceOverLifetime; 
		footAForceModule.y = speed * 3;
		footAForceModule.z = speed * 2;

		ParticleSystem.ForceOverLifetimeModule footBForceModule = this.rightFootParticle.forceOverLifetime; 
		footBForceModule.y = speed * 3;
		footBForceModule.z = speed * 2;
	}
}
