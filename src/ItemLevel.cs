/// <summary>
/// 物品品质(与 EquipmentInfo.GetQualityColor 的编号一致)
/// </summary>
public enum ItemLevel
{
    ITEM_LEVEL_WHITE = 1,
    ITEM_LEVEL_YELLOW = 2,  //第二档(配色为绿)
    ITEM_LEVEL_BLUE = 3,
    ITEM_LEVEL_PURPLE = 4,
    ITEM_LEVEL_ORANGE = 5,
    ITEM_LEVEL_RED = 6,
}
