/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; the group has its own block (9251-9258), members in order, so no two requests share a number on one message.
/// </summary>
public enum C2SProtoNum
{
    cs_paragon_level_reset = 9251,
    ds_cs_paragon_level_all = 9252,
    cs_paragon_level_up = 9253,
    cs_yuanshen_passive_info = 9254,
    cs_yuanshen_passive_lvup = 9255,
    cs_base_punch_top_info = 9256,
    cs_get_award_punch = 9257,
    cs_open_svr_dayinfo = 9258,
}
