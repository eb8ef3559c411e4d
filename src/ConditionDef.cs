/// <summary>
/// 任务条件类型
/// </summary>
public enum ConditionDef
{
    MAGIC_RING = 1, //魔戒任务
}
