using UnityEngine;

public class SpawnExplosionDamageEffect : DamageEffectPrefab {
	
	public Transform explosion;
	
	public override void Make(Transform position, float hp)
	{
		// Spawns a new unrotated explosion at the target's position on every call.
		Transform.Instantiate( explosion, position.position, Quaternion.identity );
	}
}
