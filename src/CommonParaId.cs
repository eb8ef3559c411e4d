/// <summary>
/// 通用参数表ID
/// </summary>
public enum CommonParaId
{
    RING_LEVELUP_CONSUME_ID = 1,    //灭魂戒升级消耗道具
    PLAYER_MAGIC_RING_NUM = 1201,   //魔戒数量
}
