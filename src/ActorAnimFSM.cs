/*
 * Maps an animation state to a clip name and cross-fades that clip on the legacy Animation
 * component of the same object. GoState records the state and plays its clip. Move, Combat and
 * Dead have their own names; every other state, including RandIdle and Attack, uses the idle name.
 * The idle and move names can be replaced, and the combat name also defaults to "idle".
 */
using UnityEngine;

/// <summary>
/// 角色动画状态：记着当前动画状态和各状态对应的动画名，切换时在模型的 Animation 上播放。
/// </summary>
public class ActorAnimFSM : MonoBehaviour
{
    public enum EventType
    {
        Idle = 0,
        Move,
        Combat,
        RandIdle,
        Attack,
        Dead,
    }

    protected EventType curState = EventType.Idle;
    protected string idleAnimName = "idle";
    protected string moveAnimName = "move";
    protected string combatAnimName = "idle";
    protected string deadAnimName = "die";
    protected float animSpeed = 1f;
    protected Animation anim;

    public string CurAnimName { get; protected set; }

    protected void Awake()
    {
        // Until Awake runs, or when the object has no Animation, Play only records the name.
        anim = GetComponent<Animation>();
    }

    public void SetupIdleAndMoveAnimationName(string _idle, string _move)
    {
        idleAnimName = _idle;
        moveAnimName = _move;
    }

    public void SetMoveSpeed(float _speed)
    {
        animSpeed = _speed;
    }

    /// <summary>
    /// 切换动画状态并播放对应动画
    /// </summary>
    public virtual void GoState(EventType _state)
    {
        curState = _state;
        Play(GetAnimName(_state));
    }

    protected virtual string GetAnimName(EventType _state)
    {
        switch (_state)
        {
            case EventType.Move: return moveAnimName;
            case EventType.Combat: return combatAnimName;
            case EventType.Dead: return deadAnimName;
            default: return idleAnimName;
        }
    }

    public void Play(string _animName)
    {
        CurAnimName = _animName;
        // CurAnimName is set even when the clip is missing, so it shows what was requested, not
        // what is playing. The cross-fade runs only for a non-empty name the Animation contains.
        if (anim != null && !string.IsNullOrEmpty(_animName) && anim[_animName] != null) anim.CrossFade(_animName);
    }
}
