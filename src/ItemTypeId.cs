/// <summary>
/// 特殊物品ID
/// </summary>
public enum ItemTypeId
{
    Diamond = 2,    //钻石
}
