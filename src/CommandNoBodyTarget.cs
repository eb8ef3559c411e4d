/*
 * Waits until the actor is within minDistance of reachPosition, then runs the chosen follow-up
 * action, such as opening the dig UI.
 */
using UnityEngine;


public class CommandNoBodyTarget:ActorCommand
{
    public ActionTypeAfterReach curAction = ActionTypeAfterReach.None;
    public Vector3 reachPosition = Vector3.zero;
    public float minDistance = 1.0f;

    public override bool Exec(Actor _actor)
    {
        // A zero reachPosition counts as unset, and returning false keeps the command waiting at
        // the head.
        if (reachPosition == Vector3.zero)
        {
            return false;
        }

        Vector3 TmpRoleControllerPosition = new Vector3(0, _actor.transform.position.y, 0);
        // Subtracting (0, actor y, 0) cancels the actor's height, so the vertical part of delta is
        // just the negated y of reachPosition.
        Vector3 delta = _actor.transform.position - reachPosition - TmpRoleControllerPosition;

        GameCenter.curMainPlayer.GoNormal();
        if (delta.sqrMagnitude <= minDistance * minDistance)
        {
            switch(curAction)
            {
                case ActionTypeAfterReach.None:
                    break;
                case ActionTypeAfterReach.WildeTreature:
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.DURINGDIGTREATURE);
                    }
                    break;
            }

            return true;
        }
        return false;
    }
}
