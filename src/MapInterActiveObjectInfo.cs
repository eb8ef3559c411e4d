/// <summary>
/// 大地图右侧列表中的一个对象（NPC、玩家、怪物或传送点）
/// </summary>
public class MapInterActiveObjectInfo
{
    /// <summary>
    /// Kind of object this list entry stands for.
    /// </summary>
    public ObjectType typeID;
    public string name = string.Empty;
    /// <summary>
    /// Shown type text, kept separately from typeID.
    /// </summary>
    public string typeName = string.Empty;
}
