using UnityEngine;

/// <summary>
/// Hit effect that bursts every child particle system, scaled by damage, and briefly shows the
/// PoisonSmoke child if the prefab has one.
/// </summary>
public class Blood : DamageEffectPrefab {
	private ParticleSystem[] emitters;

	private Transform smoke;

	public float smokeTime = 0.2f;

	private Timer timer;

	void Awake()
	{
		emitters = GetComponentsInChildren<ParticleSystem>();
		smoke = transform.Find("PoisonSmoke");
		if( smoke != null )
		{
			smoke.gameObject.SetActive(false);
		}
	}

	public override void Make( Transform target, float damage )
	{
		if( smoke != null )
		{
			smoke.gameObject.SetActive(true);
			timer = new Timer(smokeTime);
		}

		foreach( var emitter in emitters )
		{
			if( emitter != null ) 
			{
				// One particle per 20 damage, clamped to 1..5: damage 10 gives 1, damage 70 gives
				// 3, damage 200 gives 5.
				emitter.Emit( Mathf.Clamp((int) (damage/20f), 1, 5) );
			}				
		}
	}

	void Update()
	{
		// The smoke stays active until the timer started by the last Make call ends.
		if(  smoke != null && timer != null && timer.IsEnded() )
		{
			smoke.gameObject.SetActive(false);
		}
	}
}
