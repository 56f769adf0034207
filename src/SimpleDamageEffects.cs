using UnityEngine;

class SimpleDamageEffects : DamageEffectPrefab {

	public int count;

	public override void Make( Transform target, float damage )
	{
		// Emits a fixed count whatever the damage is, and needs a ParticleSystem on this same object.
		GetComponent<ParticleSystem>().Emit(count);
	}
}
