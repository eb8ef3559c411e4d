/*
 * Blocks the queue until the actor is within minDistance of targetPosition, by default measured on
 * the horizontal plane only.
 */
using UnityEngine;

public class Command_CheckIfDistanceValid : ActorCommand
{
    public float minDistance = 0;
    public Vector3 targetPosition = Vector3.zero;
    public bool ignoreY = true;

    public override bool Exec(Actor _actor)
    {
        Vector3 delta = targetPosition - _actor.transform.position;
        if (ignoreY)
        {
            delta.y = 0;
        }

        // With the default minDistance of 0, only an exact position match passes.
        if (delta.sqrMagnitude <= minDistance * minDistance)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
