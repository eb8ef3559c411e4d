/// <summary>
/// 服务器下行消息号(与对应 pt_ 协议的编号一致)
/// </summary>
public enum GameMessageType
{
    /// <summary>
    /// Each value equals the hex suffix of the protocol named beside it, for example 0xD22A for
    /// d22a.
    /// </summary>
    PT_SRESP_ARENA_INFO = 0xD22A,              //pt_arena_info_d22a
    PT_SRESP_CHALLENGERS_LIST = 0xD22B,        //pt_challenger_reflush_d22b
    PT_SRESP_RECORD_INFO = 0xD22C,             //pt_arena_record_info_d22c
    PT_SRESP_REFRESH_SUCCESS = 0xD22D,         //pt_arena_reflush_cd_d22d
    PT_SRESP_ARENA_BUY_RESULT = 0xD291,        //pt_arena_buy_result_d291
    PT_SRESP_MAGIC_WEAPONS = 0xD418,           //pt_magic_weapons_d418
    PT_SRESP_MAGIC_STONE = 0xD419,             //pt_magic_stone_d419
    PT_SRESP_SELF_MAGIC_WEAPONS_INFO = 0xD420, //pt_init_magic_weapons_info_d420
}
