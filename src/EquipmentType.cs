/// <summary>
/// 货币类物品ID(商店 costType)
/// </summary>
public enum EquipmentType
{
    DIAMOND = 2,    //钻石
    BIND_STONE = 5, //绑定钻石,可用钻石补足
}
