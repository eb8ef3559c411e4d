public enum EquipmentBelongTo
{
    /// <summary>
    /// NONE is 0, so an unset item is in no location.
    /// </summary>
    NONE,
    EQUIP,//表示在装备栏
    BACKPACK,//背包
    STORAGE,//仓库
    PREVIEW,//试炼之眼预览
};
