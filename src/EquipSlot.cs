/// <summary>
/// Equipment slot ids; after Dimensity 13, wing is 14, starsoul 15, petfood 16 and count 17, below
/// the star soul range.
/// </summary>
public enum EquipSlot
{
    None=0,
    head,
    body,
    sarmor,
    special,
    weapon,
    badge = 9,
    bracelet = 8,
    ring = 10,
    necklace = 7,
    earrings = 6,
    gem = 11,
    Dimensity = 13,
    wing, //新翅膀
    starsoul,
    petfood,
    count,
    // 星魂镶嵌位：第 N 孔的位置是 starsoulSlot0 + N（1..8）；背包里位置大于 10010 的物品不计入普通背包
    starsoulSlot0 = 10010,
    starsoulSlot1 = 10011,
    starsoulSlot8 = 10018,
};
