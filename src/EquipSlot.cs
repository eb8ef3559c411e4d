public enum EquipSlot
{
    None=0,
    head,
    body,
    sarmor,
    special,
    weapon,
    /// <summary>
    /// Explicit numbers fill 6 to 11 out of order; 12 is unused and count is 17.
    /// </summary>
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
};
