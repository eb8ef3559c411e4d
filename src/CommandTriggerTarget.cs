/*
 * Waits until the actor is within minDistance of an interactive target, then plays its interaction
 * sound and acts by object type. NPCs may open the dialogue, scene items get a touch request, and
 * camp models of the player's camp get a worship check; other types only play the sound. The
 * command finishes when it triggers or when the target is null, while a dummy target or an unready
 * stage keeps it waiting.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandTriggerTarget : ActorCommand
{
    public InteractiveObject target;
    public float minDistance = 1.5f;

    public override bool Exec(Actor _actor)
    {
        // With no target there is nothing to approach, so the command ends.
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
        // The check uses full 3D distance in squared form: with the default 1.5 the limit is 2.25,
        // so an offset of (1, 0, 1) gives 2 and triggers.
        if (delta.sqrMagnitude <= minDistance * minDistance)
        {
            target.InteractionSound();
            // check trigger type
            switch (target.typeID)
            {
                case ObjectType.Unknown:
                    break;
                case ObjectType.Player:
                    break;
                case ObjectType.PreviewPlayer:
                    break;
                case ObjectType.Mount:
                    break;
                case ObjectType.MOB:
                    break;
                case ObjectType.NPC:
                    {
                        // The speech bubbles of every NPC in the stage are cancelled before the
                        // clicked one reacts.
                        List<NPC> tmpNpcList = GameStageUtility.GetNPCs(GameCenter.curGameStage);
                        for (int i = 0; i < tmpNpcList.Count; i++)
                        {
                            tmpNpcList[i].CancelBubble();
                        }
                        NPC curNpc = target as NPC;
                        if (curNpc != null)
                        {
                            curNpc.BeClick();
                        }
                        // Both config rows are fetched with the NPC's id, the AI row through its
                        // by-type lookup.
                        NPCTypeRef _typeRef = ConfigMng.Instance.GetNPCTypeRef((int)curNpc.id);
                        NPCAIRef _aiRef = ConfigMng.Instance.GetNPCAIRefByType((int)curNpc.id);
                        // The dialogue is only considered when the NPC has tasks or a nonzero
                        // function field, and its AI camp is the player's camp or camp 1.
                        if (GameCenter.taskMng.GetNPCTaskList((int)curNpc.id).Count != 0 || _typeRef.function1 != 0 || _typeRef.function2 != 0)
                        {
                            if (_aiRef.camp == GameCenter.mainPlayerMng.MainPlayerInfo.Camp || _aiRef.camp == 1)
                            {
                                // The UI switch is skipped when a task dialog is already open, but
                                // the dialog is set inactive in both cases.
                                if (!GameCenter.taskMng.IsOpenDialog)
                                    GameCenter.uIMng.SwitchToUI(GUIType.NPCDIALOGUE);
                                GameCenter.taskMng.SetNPCDialogActive(false);
                            }
                        }
                    }
                    break;
                case ObjectType.SceneItem:
                    SceneItem curItem = target as SceneItem;
                    // For touch-type items while riding, a dismount request goes out first; the
                    // touch request is sent for every scene item.
                    if (curItem != null && curItem.IsTouchType == TouchType.TOUCH && GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo != null && GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo.IsRiding)
                    {
                        GameCenter.mountMng.C2S_UpdateRideState(false);
                    }
                    GameCenter.mainPlayerMng.C2S_TouchSceneItem(target.id);
                    break;
                case ObjectType.Entourage:
                    break;
                case ObjectType.DropItem:
                    break;
                case ObjectType.Pet:
                    break;
                case ObjectType.FlyPoint:
                    break;
                case ObjectType.CGObject:
                    break;
                case ObjectType.Trap:
                    break;
                case ObjectType.Model:
                    {
                        Model m = target as Model;
                        // The worship check runs only for a camp model belonging to the player's
                        // own camp.
                        if (m.Camp == GameCenter.mainPlayerMng.MainPlayerInfo.Camp)
                        {
                            if (m.actorInfo.IsCampModel)
                            {
                                GameCenter.campMng.C2S_CanWorship();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            // Any type in range finishes the command, including types with no action.
            return true;
        }
        return false;
    }
}
