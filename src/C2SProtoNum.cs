/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; they are numbered in order.
/// </summary>
public enum C2SProtoNum
{
    cs_paragon_level_reset = 1,
    ds_cs_paragon_level_all = 2,
    cs_paragon_level_up = 3,
    cs_yuanshen_passive_info = 4,
    cs_yuanshen_passive_lvup = 5,
    cs_base_punch_top_info = 6,
    cs_get_award_punch = 7,
    cs_open_svr_dayinfo = 8,
}
