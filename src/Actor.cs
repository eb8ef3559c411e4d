using UnityEngine;

/// <summary>
/// 能执行指令的场景角色：有生死状态。
/// </summary>
public class Actor : InteractiveObject
{
    public bool isDead = false;
}
