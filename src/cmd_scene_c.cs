/// <summary>
/// 场景消息号 (0xcxxx). A message number is the hex suffix of its class name.
/// </summary>
public static class cmd_scene_c
{
    /// <summary>
    /// Each value is a const int, so it can be used as a switch case label or passed wherever a
    /// message number is taken.
    /// </summary>
    public const int pt_scene_move_c001 = 0xc001;
    public const int pt_scene_add_c002 = 0xc002;
    public const int pt_scene_dec_c003 = 0xc003;
    public const int pt_scene_skill_effect_c006 = 0xc006;
    public const int pt_scene_chg_buff_c008 = 0xc008;
    public const int pt_scene_remove_buff_c009 = 0xc009;
    public const int pt_scene_drop_c011 = 0xc011;
    public const int pt_scene_pickup_c012 = 0xc012;
    public const int pt_scene_transform_c013 = 0xc013;
    public const int pt_scene_add_arrow_c014 = 0xc014;
    public const int pt_scene_add_trap_c015 = 0xc015;
    public const int pt_scene_delete_arrow_c016 = 0xc016;
    public const int pt_scene_delete_trap_c017 = 0xc017;
    public const int pt_scene_usr_team_chg_c018 = 0xc018;
    public const int pt_scene_hide_c020 = 0xc020;
    public const int pt_scene_skill_aleret_c021 = 0xc021;
    public const int pt_scene_skill_aleret_cancel_c022 = 0xc022;
    /// <summary>
    /// The list is not sorted by value: 0xc01a and 0xc01b come after 0xc022, and the order of
    /// declaration has no effect on the values.
    /// </summary>
    public const int pt_req_jump_c01a = 0xc01a;
    public const int pt_monster_affiliation_c01b = 0xc01b;
}
