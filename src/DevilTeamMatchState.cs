/// <summary>
/// 魔王组队匹配状态(DevilTeamMng.curDevilMatchState)
/// </summary>
public enum DevilTeamMatchState
{
    eDevilTeamMatcher = 1,  //匹配中
}
