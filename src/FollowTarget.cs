using UnityEngine;

/// <summary>
/// Keeps its object at its target's position each frame, while the target is there.
/// </summary>
public class FollowTarget : Script
{
    public Transform target;

    void LateUpdate()
    {
        if (target != null)
        {
            transform.position = target.position;
        }
    }
}
