/*
 * Animation state machine for actors. The moving and combat flags decide which base state to
 * enter, and death blocks all later switches. While in Idle or Combat, Update plays a random idle
 * clip every randomLimit seconds. Nothing switches until StartStateMachine has run.
 */
using UnityEngine;

/// <summary>
/// 角色的动画状态机：待机/移动/战斗待机/随机待机/技能/死亡。
/// </summary>
public class SmartActorAnimFSM : ActorAnimFSM
{
    [System.NonSerialized]
    public FXCtrl fxCtrlRef;
    [System.NonSerialized]
    public ActorMoveFSM moveFSMRef;
    /// <summary>待机多久后播一次随机待机（秒）</summary>
    public float randomLimit = 0f;
    protected string[] randIdleNames;
    protected bool inCombat = false;
    protected bool isMoving = false;
    protected bool started = false;
    protected float idleTime = 0f;

    public void SetupCombatAnimationName(string _combat)
    {
        combatAnimName = _combat;
    }

    /// <summary>
    /// 随机待机动作：_name 为主动作，_others 为可选的其他动作
    /// </summary>
    public void SetRandIdleAnimationName(string _name, string[] _others)
    {
        if (string.IsNullOrEmpty(_name))
        {
            // An empty main name uses _others as given; if that is null, random idles are
            // disabled.
            randIdleNames = _others;
            return;
        }
        int count = _others == null ? 0 : _others.Length;
        randIdleNames = new string[count + 1];
        randIdleNames[0] = _name;
        // The main clip comes first: a with others b and c gives a, b, c.
        for (int i = 0; i < count; i++) randIdleNames[i + 1] = _others[i];
    }

    public void SetInCombat(bool _inCombat)
    {
        inCombat = _inCombat;
        // Before start, while moving or after death, the flag is only stored for the next switch.
        if (started && !isMoving && curState != EventType.Dead) GoState(_inCombat ? EventType.Combat : EventType.Idle);
    }

    public void StartStateMachine()
    {
        started = true;
        GoState(inCombat ? EventType.Combat : EventType.Idle);
    }

    public void SetMoving(bool _moving)
    {
        isMoving = _moving;
        if (curState == EventType.Dead) return;
        GoState(_moving ? EventType.Move : (inCombat ? EventType.Combat : EventType.Idle));
    }

    public void CastAbility(AbilityInstance _instance)
    {
        if (curState == EventType.Dead) return;
        // Sets the attack state and restarts the idle timer without calling GoState.
        curState = EventType.Attack;
        idleTime = 0f;
    }

    public void Dead(bool _playAnim)
    {
        curState = EventType.Dead;
        if (_playAnim) Play(deadAnimName);
    }

    protected void Update()
    {
        // Runs only in Idle or Combat, and only after start.
        if (!started || curState != EventType.Idle && curState != EventType.Combat) return;
        if (randomLimit <= 0f || randIdleNames == null || randIdleNames.Length == 0) return;
        idleTime += Time.deltaTime;
        if (idleTime >= randomLimit)
        {
            idleTime = 0f;
            // Random.Range with ints excludes the upper bound, so any entry can play.
            Play(randIdleNames[Random.Range(0, randIdleNames.Length)]);
        }
    }
}
