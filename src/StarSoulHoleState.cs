/// <summary>
/// 星魂孔状态(StarCraftHole.HoleState:0未解锁,1已开启)
/// </summary>
public static class StarSoulHoleState
{
    public const int OPEN = 1;
}
