/*
 * Advances each scene player's state machine once per Unity frame.
 */
using UnityEngine;

/// <summary>
/// 场景里的其他玩家：位置由服务器同步，按服务器路径移动。
/// </summary>
public class OtherPlayer : PlayerBase
{
    protected void Update()
    {
        stateMachine.Update();
    }
}
