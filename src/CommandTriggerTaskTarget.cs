/*
 * Follows the same approach-and-trigger flow as the general trigger, with a default range of 1.0,
 * but handles task targets. NPCs become the current target and open the dialogue. Fly points
 * replace the queue with a walk onto the point followed by a teleport. Scene items become the
 * target and may cause a dismount; other types only play the sound.
 */
using UnityEngine;

public class CommandTriggerTaskTarget :ActorCommand
{
    public InteractiveObject target;
    public float minDistance = 1.0f;

    public override bool Exec(Actor _actor)
    {
        if (target == null)
        {
            return true;
        }

        if (target.isDummy)
        {
            return false;
        }

        if (GameCenter.curGameStage == null || !GameCenter.sceneMng.EnterSucceed)
        {
            return false;
        }

        Vector3 targetPos = target.transform.position;

        Vector3 delta = _actor.transform.position - targetPos;
        if (delta.sqrMagnitude <= minDistance * minDistance)
        {
            target.InteractionSound();
            // check trigger type
            MainPlayer mainP = null;
            switch (target.typeID)
            {
                case ObjectType.NPC:
                    // The target is set on the actor when it is a MainPlayer and, separately, on
                    // the global main player.
                    mainP = _actor as MainPlayer;
                    if (mainP != null)
                    {
                        mainP.CurTarget = target;
                    }
                    NPC targetNpc = target as NPC;
                    GameCenter.curMainPlayer.CurTarget = targetNpc;
                    // The dialogue opens only when neither a task dialog nor a mutually exclusive
                    // window is open; otherwise the dialog state is left alone.
                    if (!GameCenter.taskMng.IsOpenDialog && !GameCenter.uIMng.HasOpenMutualExclusionWnd)
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.NPCDIALOGUE);
                        GameCenter.taskMng.SetNPCDialogActive(false);
                    }
                    
                    break;
                case ObjectType.FlyPoint:
                    FlyPoint flyPoint = target as FlyPoint;
                    mainP = _actor as MainPlayer;
                    if (mainP != null && flyPoint != null)
                    {
                        // Cancelling also clears this command. Tick then finds a new head, and its
                        // removal by reference does nothing, leaving the two new commands queued.
                        mainP.CancelCommands();
                        Command_MoveTo cmd = new Command_MoveTo();
                        cmd.destPos = flyPoint.gameObject.transform.position;
                        cmd.maxDistance = 0;
                        mainP.commandMng.PushCommand(cmd);

                        Command_FlyPoint flyC = new Command_FlyPoint();
                        flyC.type = (ulong)flyPoint.RefData.id;
                        // The teleport command carries the fly point's config id and is pushed
                        // onto the global main player's queue.
                        GameCenter.curMainPlayer.commandMng.PushCommand(flyC);
                    }
                    break;
                case ObjectType.SceneItem:
                    mainP = _actor as MainPlayer;
                    if (mainP != null)
                    {
                        mainP.CurTarget = target;
                    }
                    SceneItem curItem = target as SceneItem;
                    // Same dismount rule as the general trigger, but no touch request is sent
                    // here.
                    if(curItem != null && curItem.IsTouchType == TouchType.TOUCH && GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo != null && GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo.IsRiding)
                    {
                        GameCenter.mountMng.C2S_UpdateRideState(false);
                    }
                    break;
            }
            return true;
        }
        return false;
    }
}
