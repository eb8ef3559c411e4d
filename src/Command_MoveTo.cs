using UnityEngine;

/// <summary>
/// 走到 destPos（水平距离 maxDistance 以内算到达）。第一次执行时开始走，之后每帧检查是否到达。
/// </summary>
public class Command_MoveTo : ActorCommand
{
    public Vector3 destPos = Vector3.zero;
    public float maxDistance = 0.5f;
    protected bool started = false;

    public override bool Exec(Actor _actor)
    {
        SmartActor actor = _actor as SmartActor;
        if (actor == null || actor.isDead)
        {
            return true;
        }
        Vector3 delta = destPos - actor.transform.position;
        delta.y = 0;
        float reach = Mathf.Max(maxDistance, 0.05f);
        // The move stops at maxDistance, give or take float rounding; without the slack it would start again forever.
        if (delta.sqrMagnitude <= reach * reach + 0.001f)
        {
            actor.StopMovingTo();
            return true;
        }
        if (!started || !actor.IsMoving)
        {
            // A move that stopped short (locked or interrupted) is started again.
            started = true;
            actor.MoveTo(destPos, maxDistance);
            if (actor.GetMoveFSM() == null)
            {
                return true;
            }
        }
        return false;
    }

    public override void OnCancel(Actor _actor)
    {
        SmartActor actor = _actor as SmartActor;
        if (actor != null)
        {
            actor.StopMovingTo();
        }
    }
}
