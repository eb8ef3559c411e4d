/// <summary>
/// 国家BOSS状态(boss_info.stat)
/// </summary>
public enum EStateType
{
    BOSS_STATE_DEAD = 1,
}
