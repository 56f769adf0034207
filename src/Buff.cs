/*
 * Base for a timed effect on an Attackable, driven by that owner's BuffContainer, which calls
 * ManualUpdate each frame, checks IsExpired and then calls OnExpired before removing it.
 * ManualStart must supply the owner and the enemy player before any hook runs. In network games
 * NetworkStart makes the other peers attach their copy to the same owner through an RPC.
 */
using UnityEngine;

public abstract class Buff : Script {
    protected Attackable owner;
    protected PlayerClass enemy;
    internal float expireTime;
    internal BuffType type;
    internal void ManualStart(Attackable anOwner, PlayerClass enemyPlayer )
    {
        this.owner = anOwner;
        this.enemy = enemyPlayer;
    }


    internal bool IsExpired()
    {
        return Time.time > expireTime;

    }

    internal virtual void ManualUpdate()
    {

    }

    internal virtual void OnExpired()
    {

    }

    internal virtual void OnOwnerDied()
    {
        OnExpired();
        owner.buffs.RemoveBuff(this);
    }

    internal virtual void OnAttack()
    {

    }

    protected internal void FollowOwner(Transform buffEffect, Attackable owner)
    {
        FollowTarget followTarget = buffEffect.GetComponent<FollowTarget>();
        if (followTarget == null)
        {
            followTarget = buffEffect.gameObject.AddComponent<FollowTarget>();
        }
        followTarget.target = owner.transform;
        // Parents this buff's own transform to the owner, whatever buffEffect is, and registers it
        // with the owner's renderers.
        transform.parent = owner.transform;
        owner.AddRenderer(transform);

    }
    public virtual void DestroyBuff()
    {

        // Destroys the object two seconds later rather than at once.
        Destroy(gameObject, 2);
    }

    protected internal  virtual void NetworkStart(Attackable attackable, float duration)
    {
        if(NetworkLogic.IsNetworkGame())
        {        
            GetComponent<NetworkView>().RPC("NetworkStartRPC", RPCMode.Others, attackable.GetComponent<NetworkView>().viewID, duration);
        }
    }

     [RPC] 
    void NetworkStartRPC(NetworkViewID id, float duration)
    {
        NetworkView networkView = NetworkView.Find(id);
        if (networkView != null)
        {
            Attackable attackable = networkView.GetComponent<Attackable>();
            FollowOwner(transform, attackable);
            OnNetworkStart(attackable);

        }
    }



    protected virtual void OnNetworkStart(Attackable attackable)
    {
        owner = attackable;
    }

    public virtual bool OnAttacked(float damage, out float updatedDamage)
    {


        // Returning false makes BuffContainer.OnAttacked ask the next buff.
        updatedDamage = 0;
        return false;
    }
}
