using UnityEngine;

class SimpleDamageEffects : DamageEffectPrefab {

	public int count;

	public override void Make( Transform position, float hp )
	{
		// Emits a fixed count whatever the hp is, and needs a ParticleSystem on this same object.
		GetComponent<ParticleSystem>().Emit(count);
	}
}
