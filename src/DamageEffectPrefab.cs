using UnityEngine;

/// <summary>
/// Base for hit effects. Make plays the effect at a transform, and damage is the value a
/// subclass may scale by.
/// </summary>
public abstract class DamageEffectPrefab : Script {

	public DamageEffect DamageEffect;

	public abstract void Make( Transform target, float damage );

}
