public enum EquipmentBindType
{
    /// <summary>
    /// UnBind is 0 and the default.
    /// </summary>
    UnBind = 0,//无绑定
    LootBind,//拾取绑定
    EquipBind//装备绑定
};
