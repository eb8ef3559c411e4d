/*
 * Each frame it updates its state machine and then decides where to walk: to the main player in
 * NORMAL, or to the player's current target in FIGHT when one exists. It starts a move only when
 * the horizontal distance exceeds followDistance and it is not already moving, and each move stops
 * at half that distance.
 */
using UnityEngine;

/// <summary>
/// 主角出战的随从：平时跟随主角，战斗状态下跟着主角的目标。
/// </summary>
public class MainEntourage : SmartActor
{
    public enum EventType
    {
        NORMAL = 1,     //跟随
        FIGHT = 2,      //战斗
    }

    protected EventType curFSMState = EventType.NORMAL;
    /// <summary>离主角多远开始跟随</summary>
    public float followDistance = 3f;

    protected new void Awake()
    {
        base.Awake();
        typeID = ObjectType.Entourage;
    }

    public void GoNormal()
    {
        curFSMState = EventType.NORMAL;
        // GoNormal and GoFight also switch combat mode on bjv when it is present.
        if (bjv != null) bjv.SetInCombat(false);
    }

    public void GoFight()
    {
        curFSMState = EventType.FIGHT;
        if (bjv != null) bjv.SetInCombat(true);
    }

    protected void Update()
    {
        stateMachine.Update();
        MainPlayer owner = GameCenter.curMainPlayer;
        if (owner == null || isDead) return;
        Vector3 dest = owner.transform.position;
        if (curFSMState == EventType.FIGHT && owner.CurTarget != null) dest = owner.CurTarget.transform.position;
        Vector3 delta = dest - transform.position;
        // Height is ignored, so only horizontal distance triggers following.
        delta.y = 0;
        // With followDistance 3, a move starts once the squared distance exceeds 9 and ends within
        // 1.5, leaving a gap before the next move.
        if (delta.sqrMagnitude > followDistance * followDistance && !IsMoving) MoveTo(dest, followDistance * 0.5f);
    }
}
