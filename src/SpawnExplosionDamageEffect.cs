/*
 * Spawns the explosion prefab at the target's position with no rotation, ignoring damage.
 */
using UnityEngine;

public class SpawnExplosionDamageEffect : DamageEffectPrefab {
	
	public Transform explosion;
	
	public override void Make(Transform target, float damage)
	{
		Transform.Instantiate( explosion, target.position, Quaternion.identity );
	}
}
