public enum EquipmentFamily
{
    /// <summary>
    /// WEAPON is 0, so an unset family reads as WEAPON; RING ends the list at 23.
    /// </summary>
    WEAPON,//武器
    ARMOR,//防具
    JEWELRY,//饰品
    COSMETIC,//装饰外观
    PET,//宠物槽
    POTION,//药品表
    CONSUMABLES,//消耗品
    NORMAL,//普通，随机袋子等
    MATERIAL,      //材料
    TASK,//任务物品
    GEM,//宝石
    MOUNT,//坐骑
    MOUNTFOOD,//坐骑食物
    RENAME,//改名道具
    ENTOURAGE,//随从
    SUMMON,//召唤
    NAMECARD,//名称卡
    GUILDCALLED,/*公会赐福*/
    CAMPCALLED,/*部落印记*/
    WING,/*翅膀*/
    MAGICSTONE,/*符文*/
    VIPCARD,//vip卡
    VIPINVEST,//投资计划
    RING,//戒指
};
