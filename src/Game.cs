/*
 * The state machine is created when the fields are initialised, so InitStateMachine can fill it
 * during Awake. A subclass that overrides Awake must call base.Awake, or no states get built.
 */
using UnityEngine;

/// <summary>
/// 游戏入口的基类：持有状态机。Awake 里由子类建好各个状态（InitStateMachine），Update 每帧执行当前状态。
/// 开关在场景里设置：isDevelopmentPattern 开发模式，isPlatform 接入平台 SDK 的包，isInsideTest 内网测试服。
/// </summary>
public abstract class Game : MonoBehaviour
{
    public bool isDevelopmentPattern = false;
    public bool isPlatform = false;
    public bool isInsideTest = false;

    protected fsm.StateMachine stateMachine = new fsm.StateMachine();

    protected virtual void Awake()
    {
        InitStateMachine();
    }

    protected abstract void InitStateMachine();

    protected void Update()
    {
        stateMachine.Update();
    }
}
