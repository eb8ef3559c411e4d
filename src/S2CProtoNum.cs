/// <summary>
/// Server message numbers; each is the hex suffix of the message class its handler reads.
/// </summary>
public enum S2CProtoNum
{
    sc_push_paragon_level = 0xd147,
    sc_open_svr_punch_top_info = 0xd523,
    sc_open_svr_dayinfo = 0xd524,
    sc_update_punch_num = 0xd525,
    sc_yuanshen_passive_info = 0xd604,
}
