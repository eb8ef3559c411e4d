/*
 * Fills a dictionary that the caller creates and passes in, mapping integer message codes to one
 * newly built Pt object per message type, so that a code can later be looked up to find its
 * matching object. The class holds no state. All the work happens in the static RegistAllProto,
 * which only writes to the dictionary and never reads or clears it. Keys come from constants on
 * cmd_login_a, cmd_login_b, cmd_scene_c and cmd_action_d, written group by group in that order.
 * Every write uses the dictionary indexer, so a repeated key replaces the earlier value instead of
 * throwing. Keys already present but not named here are left as they were.
 */
using System.Collections.Generic;
using st.net.NetBase;


/// <summary>
/// Has no fields, so nothing carries over between calls. Everything a caller needs is the static
/// RegistAllProto, and an instance is never required to fill a dictionary.
/// </summary>
public class ProtoRegister
{
	/// <summary>
	/// The constructor is empty and has no side effects. Creating a ProtoRegister registers
	/// nothing; only a call to RegistAllProto fills a dictionary.
	/// </summary>
	public ProtoRegister()
	{
	}

	/// <summary>
	/// The result is the changed dictionary itself, since nothing is returned. msgStructDic must
	/// not be null, or the first write throws NullReferenceException before any pair is stored.
	/// Calling this twice on one dictionary keeps the same key set but swaps every value for a new
	/// instance. If a constructor throws partway through, the pairs written before that point stay
	/// in the dictionary and the later ones are never added. Dictionary&lt;TKey,TValue&gt; does not
	/// support a write running alongside other reads or writes, so no other thread should use the
	/// dictionary while this runs.
	/// </summary>
	public static void RegistAllProto(Dictionary<int, Pt> msgStructDic)
	{
		// The cmd_login_a group starts here. The indexer set adds the key when it is absent and
		// overwrites the value when it is present; unlike Add, it never throws on an existing key.
		// This makes the method usable on a dictionary that already has entries. Each right-hand
		// side is a fresh object, so within one call no two keys share an instance.
		msgStructDic[cmd_login_a.pt_login_a001] = new pt_login_a001 ();
		// Each value type must be assignable to Pt for the line to compile, so a type that is not
		// a Pt cannot be registered by mistake. Nothing checks that the constant used as the key
		// goes with the type built on the right. That pairing is only what this line says, so a
		// wrong constant silently maps the code to the wrong object.
		msgStructDic[cmd_login_a.pt_sdk_auth_failed_a005] = new pt_sdk_auth_failed_a005 ();
		msgStructDic[cmd_login_a.pt_usr_list_a102] = new pt_usr_list_a102 ();
		msgStructDic[cmd_login_a.pt_req_net_a003] = new pt_req_net_a003 ();
		msgStructDic[cmd_login_a.pt_queue_info_a104] = new pt_queue_info_a104 ();
		msgStructDic[cmd_login_a.pt_net_info_a105] = new pt_net_info_a105 ();
		// A new message code has to be paired with its type by a line like this one. Any key not
		// written by this method is simply missing from a dictionary that only this method fills.
		msgStructDic[cmd_login_a.pt_req_create_usr_a006] = new pt_req_create_usr_a006 ();
		msgStructDic[cmd_login_a.pt_create_usr_list_a107] = new pt_create_usr_list_a107 ();
		msgStructDic[cmd_login_a.pt_req_delete_usr_a008] = new pt_req_delete_usr_a008 ();
		msgStructDic[cmd_login_a.pt_delete_usr_a109] = new pt_delete_usr_a109 ();
		msgStructDic[cmd_login_a.pt_ping_a10a] = new pt_ping_a10a ();
		// This is the last of the 12 cmd_login_a writes. The blank line after it only separates
		// the groups and does not change the order of writes or the keys they use.
		msgStructDic[cmd_login_a.pt_login_auth_succ_a110] = new pt_login_auth_succ_a110 ();
		
		// The cmd_login_b group starts here. All four constant classes share one int key space
		// inside the dictionary. If a constant here has the same int value as one in an earlier
		// group, this later write replaces the earlier object, and the dictionary keeps only the
		// last one.
		msgStructDic[cmd_login_b.pt_usr_enter_b001] = new pt_usr_enter_b001 ();
		msgStructDic[cmd_login_b.pt_usr_enter_scene_b003] = new pt_usr_enter_scene_b003 ();
		msgStructDic[cmd_login_b.pt_load_scene_finish_b005] = new pt_load_scene_finish_b005 ();
		msgStructDic[cmd_login_b.pt_usr_info_b102] = new pt_usr_info_b102 ();
		msgStructDic[cmd_login_b.pt_req_load_scene_b104] = new pt_req_load_scene_b104 ();
		msgStructDic[cmd_login_b.pt_scene_info_b106] = new pt_scene_info_b106 ();
		
		// The cmd_scene_c group starts here. Order only matters between writes that hit the same
		// int key. Otherwise a lookup returns the same object no matter where its line sits,
		// because the key is the constant's value, not the position of the line.
		msgStructDic[cmd_scene_c.pt_scene_move_c001] = new pt_scene_move_c001 ();
		msgStructDic[cmd_scene_c.pt_scene_add_c002] = new pt_scene_add_c002 ();
		msgStructDic[cmd_scene_c.pt_scene_dec_c003] = new pt_scene_dec_c003 ();
		msgStructDic[cmd_scene_c.pt_scene_skill_effect_c006] = new pt_scene_skill_effect_c006 ();
		msgStructDic[cmd_scene_c.pt_scene_chg_buff_c008] = new pt_scene_chg_buff_c008 ();
		msgStructDic[cmd_scene_c.pt_scene_remove_buff_c009] = new pt_scene_remove_buff_c009 ();
		msgStructDic[cmd_scene_c.pt_scene_drop_c011] = new pt_scene_drop_c011 ();
		msgStructDic[cmd_scene_c.pt_scene_pickup_c012] = new pt_scene_pickup_c012 ();
		msgStructDic[cmd_scene_c.pt_scene_transform_c013] = new pt_scene_transform_c013 ();
		msgStructDic[cmd_scene_c.pt_scene_add_arrow_c014] = new pt_scene_add_arrow_c014 ();
		msgStructDic[cmd_scene_c.pt_scene_add_trap_c015] = new pt_scene_add_trap_c015 ();
		msgStructDic[cmd_scene_c.pt_scene_delete_arrow_c016] = new pt_scene_delete_arrow_c016 ();
		msgStructDic[cmd_scene_c.pt_scene_delete_trap_c017] = new pt_scene_delete_trap_c017 ();
		msgStructDic[cmd_scene_c.pt_scene_usr_team_chg_c018] = new pt_scene_usr_team_chg_c018 ();
		msgStructDic[cmd_scene_c.pt_scene_hide_c020] = new pt_scene_hide_c020 ();
		msgStructDic[cmd_scene_c.pt_scene_skill_aleret_c021] = new pt_scene_skill_aleret_c021 ();
		msgStructDic[cmd_scene_c.pt_scene_skill_aleret_cancel_c022] = new pt_scene_skill_aleret_cancel_c022 ();
		// This line comes after the c022 entry even though its suffix sorts earlier. Lookups are
		// unaffected, since the key is read from cmd_scene_c.pt_req_jump_c01a and not inferred
		// from the line's place in the list.
		msgStructDic[cmd_scene_c.pt_req_jump_c01a] = new pt_req_jump_c01a ();
		// This is the last cmd_scene_c write. From the next group on, every key in the method is
		// read from cmd_action_d.
		msgStructDic[cmd_scene_c.pt_monster_affiliation_c01b] = new pt_monster_affiliation_c01b ();
		
		// The cmd_action_d group is the largest and runs to the end of the method. Entries are not
		// sorted by suffix, so finding whether a code is already registered means searching the
		// whole group rather than a range. A few keys in it are written more than once; for each,
		// the later write is the one the dictionary keeps.
		msgStructDic[cmd_action_d.pt_error_info_d001] = new pt_error_info_d001 ();
		msgStructDic[cmd_action_d.pt_action_d002] = new pt_action_d002 ();
		msgStructDic[cmd_action_d.pt_action_int_d003] = new pt_action_int_d003 ();
		msgStructDic[cmd_action_d.pt_action_string_d004] = new pt_action_string_d004 ();
		msgStructDic[cmd_action_d.pt_item_info_d007] = new pt_item_info_d007 ();
		msgStructDic[cmd_action_d.pt_item_chg_d008] = new pt_item_chg_d008 ();
		msgStructDic[cmd_action_d.pt_lost_item_d009] = new pt_lost_item_d009 ();
		msgStructDic[cmd_action_d.pt_lost_item_get_d01a] = new pt_lost_item_get_d01a ();
		msgStructDic[cmd_action_d.pt_lost_item_lev_d01b] = new pt_lost_item_lev_d01b ();
		msgStructDic[cmd_action_d.pt_lost_item_active_d01e] = new pt_lost_item_active_d01e ();
		msgStructDic[cmd_action_d.pt_mastery_d020] = new pt_mastery_d020 ();
		msgStructDic[cmd_action_d.pt_mastery_update_d021] = new pt_mastery_update_d021 ();
		msgStructDic[cmd_action_d.pt_entourage_create_d01f] = new pt_entourage_create_d01f ();
		msgStructDic[cmd_action_d.pt_entourage_list_d010] = new pt_entourage_list_d010 ();
		msgStructDic[cmd_action_d.pt_entourage_info_d011] = new pt_entourage_info_d011 ();
		msgStructDic[cmd_action_d.pt_action_two_int_d012] = new pt_action_two_int_d012 ();
		msgStructDic[cmd_action_d.pt_req_task_list_d01c] = new pt_req_task_list_d01c ();
		msgStructDic[cmd_action_d.pt_update_base_d01d] = new pt_update_base_d01d ();
		msgStructDic[cmd_action_d.pt_task_list_d013] = new pt_task_list_d013 ();
		msgStructDic[cmd_action_d.pt_update_task_d014] = new pt_update_task_d014 ();
		msgStructDic[cmd_action_d.pt_accept_task_d015] = new pt_accept_task_d015 ();
		msgStructDic[cmd_action_d.pt_finish_task_d016] = new pt_finish_task_d016 ();
		msgStructDic[cmd_action_d.pt_del_task_d017] = new pt_del_task_d017 ();
		msgStructDic[cmd_action_d.pt_accept_task_response_d018] = new pt_accept_task_response_d018 ();
		msgStructDic[cmd_action_d.pt_finish_task_response_d019] = new pt_finish_task_response_d019 ();
		msgStructDic[cmd_action_d.pt_team_info_d022] = new pt_team_info_d022 ();
		msgStructDic[cmd_action_d.pt_team_member_chg_d023] = new pt_team_member_chg_d023 ();
		msgStructDic[cmd_action_d.pt_team_ask_d024] = new pt_team_ask_d024 ();
		msgStructDic[cmd_action_d.pt_team_ans_ask_d025] = new pt_team_ans_ask_d025 ();
		msgStructDic[cmd_action_d.pt_team_req_d026] = new pt_team_req_d026 ();
		msgStructDic[cmd_action_d.pt_team_ans_req_d027] = new pt_team_ans_req_d027 ();
		msgStructDic[cmd_action_d.pt_team_leader_chg_d028] = new pt_team_leader_chg_d028 ();
		msgStructDic[cmd_action_d.pt_team_member_leave_d029] = new pt_team_member_leave_d029 ();
		msgStructDic[cmd_action_d.pt_team_destroy_d030] = new pt_team_destroy_d030 ();
		msgStructDic[cmd_action_d.pt_team_ask_cancle_d031] = new pt_team_ask_cancle_d031 ();
		msgStructDic[cmd_action_d.pt_team_req_cancle_d032] = new pt_team_req_cancle_d032 ();
		msgStructDic[cmd_action_d.pt_store_info_d033] = new pt_store_info_d033 ();
		msgStructDic[cmd_action_d.pt_store_buy_d034] = new pt_store_buy_d034 ();
		msgStructDic[cmd_action_d.pt_all_skill_d100] = new pt_all_skill_d100 ();
		msgStructDic[cmd_action_d.pt_reloading_d101] = new pt_reloading_d101 ();
		msgStructDic[cmd_action_d.pt_return_gem_update_d103] = new pt_return_gem_update_d103 ();
		msgStructDic[cmd_action_d.pt_return_sign_d105] = new pt_return_sign_d105 ();
		msgStructDic[cmd_action_d.pt_activity_info_d106] = new pt_activity_info_d106 ();
		msgStructDic[cmd_action_d.pt_friends_info_d107] = new pt_friends_info_d107 ();
		msgStructDic[cmd_action_d.pt_open_box_get_item_d108] = new pt_open_box_get_item_d108 ();
		msgStructDic[cmd_action_d.pt_recommend_friends_list_d109] = new pt_recommend_friends_list_d109 ();
		msgStructDic[cmd_action_d.pt_get_success_d110] = new pt_get_success_d110 ();
		msgStructDic[cmd_action_d.pt_all_guild_list_info_d111] = new pt_all_guild_list_info_d111 ();
		msgStructDic[cmd_action_d.pt_guild_member_info_d112] = new pt_guild_member_info_d112 ();
		msgStructDic[cmd_action_d.pt_members_entry_d113] = new pt_members_entry_d113 ();
		msgStructDic[cmd_action_d.pt_guild_commonality_d114] = new pt_guild_commonality_d114 ();
		msgStructDic[cmd_action_d.pt_guild_succeed_d115] = new pt_guild_succeed_d115 ();
		msgStructDic[cmd_action_d.pt_invite_join_guild_d119] = new pt_invite_join_guild_d119 ();
		msgStructDic[cmd_action_d.pt_vip_rewards_d149] = new pt_vip_rewards_d149 ();
		msgStructDic[cmd_action_d.pt_vip_succeed_d150] = new pt_vip_succeed_d150 ();
		msgStructDic[cmd_action_d.pt_first_extend_recharge_d151] = new pt_first_extend_recharge_d151 ();
		// The same key, cmd_action_d.pt_update_camp_leader_d15a, is written again further down
		// with a new pt_update_camp_leader_d15a. That later write replaces the object stored here.
		// After the method returns, this instance is no longer held by the dictionary, and the
		// entry count is the same as if only one write existed.
		msgStructDic[cmd_action_d.pt_update_camp_leader_d15a] = new pt_update_camp_leader_d15a ();
		msgStructDic[cmd_action_d.pt_guild_post_d171] = new pt_guild_post_d171 ();
		msgStructDic[cmd_action_d.pt_fortress_task_info_d172] = new pt_fortress_task_info_d172 ();
		msgStructDic[cmd_action_d.pt_copy_rewards_info_d173] = new pt_copy_rewards_info_d173 ();
		msgStructDic[cmd_action_d.pt_usr_info_mount_d176] = new pt_usr_info_mount_d176 ();
		msgStructDic[cmd_action_d.pt_usr_info_pet_d177] = new pt_usr_info_pet_d177 ();
		msgStructDic[cmd_action_d.pt_guild_impeach_president_d180] = new pt_guild_impeach_president_d180 ();
		msgStructDic[cmd_action_d.pt_blacklist_info_d181] = new pt_blacklist_info_d181 ();
		msgStructDic[cmd_action_d.pt_scramble_info_d182] = new pt_scramble_info_d182 ();
		// This line writes the d184 entry before the d183 one on the next line. Since the keys
		// differ, swapping the two lines would change nothing in the resulting map.
		msgStructDic[cmd_action_d.pt_seven_day_target_rewards_info_d184] = new pt_seven_day_target_rewards_info_d184 ();
		msgStructDic[cmd_action_d.pt_seven_day_target_info_d183] = new pt_seven_day_target_info_d183 ();
		msgStructDic[cmd_action_d.pt_seven_day_target_succeed_d185] = new pt_seven_day_target_succeed_d185 ();
		msgStructDic[cmd_action_d.pt_red_packet_surplus_time_d189] = new pt_red_packet_surplus_time_d189 ();
		msgStructDic[cmd_action_d.pt_rev_guild_red_response_d284] = new pt_rev_guild_red_response_d284 ();
		msgStructDic[cmd_action_d.pt_guild_red_tips_d282] = new pt_guild_red_tips_d282 ();
		msgStructDic[cmd_action_d.pt_guild_team_copy_info_d191] = new pt_guild_team_copy_info_d191 ();
		msgStructDic[cmd_action_d.pt_guild_team_info_d192] = new pt_guild_team_info_d192 ();
		msgStructDic[cmd_action_d.pt_guild_call_upon_broadcast_d194] = new pt_guild_call_upon_broadcast_d194 ();
		msgStructDic[cmd_action_d.pt_guild_team_copy_succeed_d195] = new pt_guild_team_copy_succeed_d195 ();
		msgStructDic[cmd_action_d.pt_entourage_mastery_grow_d199] = new pt_entourage_mastery_grow_d199 ();
		msgStructDic[cmd_action_d.pt_guild_building_list_d11a] = new pt_guild_building_list_d11a ();
		msgStructDic[cmd_action_d.pt_donation_record_list_d11b] = new pt_donation_record_list_d11b ();
		msgStructDic[cmd_action_d.pt_guild_copy_list_d11c] = new pt_guild_copy_list_d11c ();
		msgStructDic[cmd_action_d.pt_guild_copy_trophy_d11d] = new pt_guild_copy_trophy_d11d ();
		msgStructDic[cmd_action_d.pt_guild_copy_enter_d11e] = new pt_guild_copy_enter_d11e ();
		msgStructDic[cmd_action_d.pt_guild_copy_damage_ranking_d11f] = new pt_guild_copy_damage_ranking_d11f ();
		msgStructDic[cmd_action_d.pt_entourage_star_rewards_d16a] = new pt_entourage_star_rewards_d16a ();
		msgStructDic[cmd_action_d.pt_equip_rewards_d16b] = new pt_equip_rewards_d16b ();
		msgStructDic[cmd_action_d.pt_equip_and_entourage_succeed_d16c] = new pt_equip_and_entourage_succeed_d16c ();
		msgStructDic[cmd_action_d.pt_item_recoin_return_d117] = new pt_item_recoin_return_d117 ();
		msgStructDic[cmd_action_d.pt_entourage_succeed_d118] = new pt_entourage_succeed_d118 ();
		msgStructDic[cmd_action_d.pt_ranklist_d120] = new pt_ranklist_d120 ();
		msgStructDic[cmd_action_d.pt_receive_rewards_succeed_d121] = new pt_receive_rewards_succeed_d121 ();
		msgStructDic[cmd_action_d.pt_rewards_return_d122] = new pt_rewards_return_d122 ();
		msgStructDic[cmd_action_d.pt_usr_info_equi_d123] = new pt_usr_info_equi_d123 ();
		msgStructDic[cmd_action_d.pt_usr_info_property_d124] = new pt_usr_info_property_d124 ();
		msgStructDic[cmd_action_d.pt_usr_info_entourage_d125] = new pt_usr_info_entourage_d125 ();
		msgStructDic[cmd_action_d.pt_usr_info_lost_item_d126] = new pt_usr_info_lost_item_d126 ();
		msgStructDic[cmd_action_d.pt_draw_d127] = new pt_draw_d127 ();
		msgStructDic[cmd_action_d.pt_draw_times_d128] = new pt_draw_times_d128 ();
		msgStructDic[cmd_action_d.pt_item_info_return_d129] = new pt_item_info_return_d129 ();
		// The d506 entry sits among the d12x and d13x entries. Its key still comes from
		// cmd_action_d.pt_usr_magic_weapons_info_d506, so it is looked up just like its
		// neighbours.
		msgStructDic[cmd_action_d.pt_usr_magic_weapons_info_d506] = new pt_usr_magic_weapons_info_d506 ();
		msgStructDic[cmd_action_d.pt_archaeology_d130] = new pt_archaeology_d130 ();
		msgStructDic[cmd_action_d.pt_archaeology_reward_d131] = new pt_archaeology_reward_d131 ();
		msgStructDic[cmd_action_d.pt_wanted_task_d132] = new pt_wanted_task_d132 ();
		msgStructDic[cmd_action_d.pt_task_rewards_succeed_d133] = new pt_task_rewards_succeed_d133 ();
		msgStructDic[cmd_action_d.pt_camp_task_d135] = new pt_camp_task_d135 ();
		msgStructDic[cmd_action_d.pt_item_model_d136] = new pt_item_model_d136 ();
		msgStructDic[cmd_action_d.pt_guild_name_d137] = new pt_guild_name_d137 ();
		msgStructDic[cmd_action_d.pt_guild_notice_d138] = new pt_guild_notice_d138 ();
		msgStructDic[cmd_action_d.pt_item_model_clothes_d146] = new pt_item_model_clothes_d146 ();
		msgStructDic[cmd_action_d.pt_backpack_upgrade_d140] = new pt_backpack_upgrade_d140 ();
		msgStructDic[cmd_action_d.pt_guild_member_verify_d141] = new pt_guild_member_verify_d141 ();
		msgStructDic[cmd_action_d.pt_ptc_item_compound_succeed_d143] = new pt_ptc_item_compound_succeed_d143 ();
		msgStructDic[cmd_action_d.pt_scene_branching_info_d145] = new pt_scene_branching_info_d145 ();
		msgStructDic[cmd_action_d.pt_paragon_level_d147] = new pt_paragon_level_d147 ();
		msgStructDic[cmd_action_d.pt_unlock_atlas_d148] = new pt_unlock_atlas_d148 ();
		msgStructDic[cmd_action_d.pt_first_recharge_d14b] = new pt_first_recharge_d14b ();
		msgStructDic[cmd_action_d.pt_activity_success_d14a] = new pt_activity_success_d14a ();
		msgStructDic[cmd_action_d.pt_entourage_fetter_info_d14c] = new pt_entourage_fetter_info_d14c ();
		msgStructDic[cmd_action_d.pt_entourage_soul_link_d14d] = new pt_entourage_soul_link_d14d ();
		msgStructDic[cmd_action_d.pt_use_item_groupId_d154] = new pt_use_item_groupId_d154 ();
		msgStructDic[cmd_action_d.pt_return_quick_buy_d160] = new pt_return_quick_buy_d160 ();
		msgStructDic[cmd_action_d.pt_move_sand_buff_d161] = new pt_move_sand_buff_d161 ();
		msgStructDic[cmd_action_d.pt_move_sand_buff_id_d162] = new pt_move_sand_buff_id_d162 ();
		msgStructDic[cmd_action_d.pt_buy_coin_d163] = new pt_buy_coin_d163 ();
		msgStructDic[cmd_action_d.pt_all_star_d164] = new pt_all_star_d164 ();
		msgStructDic[cmd_action_d.pt_task_rewards_info_d165] = new pt_task_rewards_info_d165 ();
		msgStructDic[cmd_action_d.pt_guild_task_d166] = new pt_guild_task_d166 ();
		msgStructDic[cmd_action_d.pt_entourage_star_d167] = new pt_entourage_star_d167 ();
		msgStructDic[cmd_action_d.pt_royal_box_info_d168] = new pt_royal_box_info_d168 ();
		msgStructDic[cmd_action_d.pt_royal_box_succeed_d169] = new pt_royal_box_succeed_d169 ();
		msgStructDic[cmd_action_d.pt_week_rewards_info_d16d] = new pt_week_rewards_info_d16d ();
		msgStructDic[cmd_action_d.pt_growth_bible_info_d178] = new pt_growth_bible_info_d178 ();
		msgStructDic[cmd_action_d.pt_inscription_info_d187] = new pt_inscription_info_d187 ();
		msgStructDic[cmd_action_d.pt_guild_red_info_d283] = new pt_guild_red_info_d283 ();
		msgStructDic[cmd_action_d.pt_call_up_info_d197] = new pt_call_up_info_d197 ();
		msgStructDic[cmd_action_d.pt_abyss_box_d198] = new pt_abyss_box_d198 ();
		msgStructDic[cmd_action_d.pt_flying_shoes_d200] = new pt_flying_shoes_d200 ();
		msgStructDic[cmd_action_d.pt_pet_d201] = new pt_pet_d201 ();
		msgStructDic[cmd_action_d.pt_say_notify_d202] = new pt_say_notify_d202 ();
		msgStructDic[cmd_action_d.pt_progress_bar_begin_d203] = new pt_progress_bar_begin_d203 ();
		msgStructDic[cmd_action_d.pt_progress_bar_end_d204] = new pt_progress_bar_end_d204 ();
		msgStructDic[cmd_action_d.pt_revive_d205] = new pt_revive_d205 ();
		msgStructDic[cmd_action_d.pt_copy_times_d206] = new pt_copy_times_d206 ();
		msgStructDic[cmd_action_d.pt_revive_times_d207] = new pt_revive_times_d207 ();
		msgStructDic[cmd_action_d.pt_chat_d208] = new pt_chat_d208 ();
		msgStructDic[cmd_action_d.pt_update_mail_d211] = new pt_update_mail_d211 ();
		msgStructDic[cmd_action_d.pt_start_timer_d212] = new pt_start_timer_d212 ();
		msgStructDic[cmd_action_d.pt_break_timer_d213] = new pt_break_timer_d213 ();
		msgStructDic[cmd_action_d.pt_stop_match_d215] = new pt_stop_match_d215 ();
		msgStructDic[cmd_action_d.pt_match_ready_cancel_d216] = new pt_match_ready_cancel_d216 ();
		msgStructDic[cmd_action_d.pt_start_match_d217] = new pt_start_match_d217 ();
		msgStructDic[cmd_action_d.pt_match_succ_d218] = new pt_match_succ_d218 ();
		msgStructDic[cmd_action_d.pt_submit_ready_d219] = new pt_submit_ready_d219 ();
		// cmd_action_d.pt_update_scene_usr_data_d222 is assigned a second time much further down.
		// The object built here is replaced by that one, so the dictionary ends up with exactly
		// one entry for this key, holding the later instance.
		msgStructDic[cmd_action_d.pt_update_scene_usr_data_d222] = new pt_update_scene_usr_data_d222 ();
		msgStructDic[cmd_action_d.pt_copy_exist_time_d223] = new pt_copy_exist_time_d223 ();
		msgStructDic[cmd_action_d.pt_crowd_num_d224] = new pt_crowd_num_d224 ();
		msgStructDic[cmd_action_d.pt_boss_info_d227] = new pt_boss_info_d227 ();
		msgStructDic[cmd_action_d.pt_boss_win_d228] = new pt_boss_win_d228 ();
		msgStructDic[cmd_action_d.pt_boss_lose_d229] = new pt_boss_lose_d229 ();
		msgStructDic[cmd_action_d.pt_escort_reward_lev_d27c] = new pt_escort_reward_lev_d27c ();
		msgStructDic[cmd_action_d.pt_escort_reward_d27d] = new pt_escort_reward_d27d ();
		msgStructDic[cmd_action_d.pt_escort_info_d27e] = new pt_escort_info_d27e ();
		msgStructDic[cmd_action_d.pt_escort_car_info_d288] = new pt_escort_car_info_d288 ();
		msgStructDic[cmd_action_d.pt_escort_car_pos_d289] = new pt_escort_car_pos_d289 ();
		msgStructDic[cmd_action_d.pt_relogin_account_nofity_d28b] = new pt_relogin_account_nofity_d28b ();
		msgStructDic[cmd_action_d.pt_arena_start_time_d230] = new pt_arena_start_time_d230 ();
		msgStructDic[cmd_action_d.pt_camp_skill_d234] = new pt_camp_skill_d234 ();
		// cmd_action_d.pt_camp_leader_info_d235 is written again later in this group, and that
		// later pt_camp_leader_info_d235 replaces this one. Both writes build the same type, so a
		// lookup by this key returns an object of this type either way; only the identity of the
		// instance differs.
		msgStructDic[cmd_action_d.pt_camp_leader_info_d235] = new pt_camp_leader_info_d235 ();
		msgStructDic[cmd_action_d.pt_national_war_data_d237] = new pt_national_war_data_d237 ();
		msgStructDic[cmd_action_d.pt_national_war_record_d238] = new pt_national_war_record_d238 ();
		msgStructDic[cmd_action_d.pt_national_war_call_d239] = new pt_national_war_call_d239 ();
		msgStructDic[cmd_action_d.pt_national_war_scrolls_d23a] = new pt_national_war_scrolls_d23a ();
		msgStructDic[cmd_action_d.pt_national_war_call_broadcast_d23b] = new pt_national_war_call_broadcast_d23b ();
		msgStructDic[cmd_action_d.pt_national_war_show_info_d23d] = new pt_national_war_show_info_d23d ();
		msgStructDic[cmd_action_d.pt_national_war_tips_d23e] = new pt_national_war_tips_d23e ();
		msgStructDic[cmd_action_d.pt_national_war_start_time_d23f] = new pt_national_war_start_time_d23f ();
		msgStructDic[cmd_action_d.pt_recharge_succ_d232] = new pt_recharge_succ_d232 ();
		msgStructDic[cmd_action_d.pt_recharge_data_d233] = new pt_recharge_data_d233 ();
		msgStructDic[cmd_action_d.pt_req_mail_d20a] = new pt_req_mail_d20a ();
		msgStructDic[cmd_action_d.pt_scene_jump_d20b] = new pt_scene_jump_d20b ();
		msgStructDic[cmd_action_d.pt_mail_content_d20c] = new pt_mail_content_d20c ();
		msgStructDic[cmd_action_d.pt_del_mail_d20d] = new pt_del_mail_d20d ();
		msgStructDic[cmd_action_d.pt_military_prize_d220] = new pt_military_prize_d220 ();
		msgStructDic[cmd_action_d.pt_camp_activity_d221] = new pt_camp_activity_d221 ();
		msgStructDic[cmd_action_d.pt_pwd_red_info_d259] = new pt_pwd_red_info_d259 ();
		msgStructDic[cmd_action_d.pt_arena_info_d22a] = new pt_arena_info_d22a ();
		msgStructDic[cmd_action_d.pt_challenger_reflush_d22b] = new pt_challenger_reflush_d22b ();
		msgStructDic[cmd_action_d.pt_arena_record_info_d22c] = new pt_arena_record_info_d22c ();
		msgStructDic[cmd_action_d.pt_arena_reflush_cd_d22d] = new pt_arena_reflush_cd_d22d ();
		msgStructDic[cmd_action_d.pt_copy_win_d20e] = new pt_copy_win_d20e ();
		msgStructDic[cmd_action_d.pt_camp_vote_data_d21a] = new pt_camp_vote_data_d21a ();
		msgStructDic[cmd_action_d.pt_join_camp_d21c] = new pt_join_camp_d21c ();
		msgStructDic[cmd_action_d.pt_update_camp_d21d] = new pt_update_camp_d21d ();
		msgStructDic[cmd_action_d.pt_can_worship_d21e] = new pt_can_worship_d21e ();
		msgStructDic[cmd_action_d.pt_worship_response_d21f] = new pt_worship_response_d21f ();
		msgStructDic[cmd_action_d.pt_arena_result_d22e] = new pt_arena_result_d22e ();
		msgStructDic[cmd_action_d.pt_camp_flag_result_d28d] = new pt_camp_flag_result_d28d ();
		msgStructDic[cmd_action_d.pt_camp_flag_report_d28e] = new pt_camp_flag_report_d28e ();
		msgStructDic[cmd_action_d.pt_camp_flag_state_d28f] = new pt_camp_flag_state_d28f ();
		msgStructDic[cmd_action_d.pt_system_time_d236] = new pt_system_time_d236 ();
		msgStructDic[cmd_action_d.pt_scene_full_tips_d240] = new pt_scene_full_tips_d240 ();
		msgStructDic[cmd_action_d.pt_war_damage_rank_d241] = new pt_war_damage_rank_d241 ();
		msgStructDic[cmd_action_d.pt_copy_notice_revive_d242] = new pt_copy_notice_revive_d242 ();
		msgStructDic[cmd_action_d.pt_team_war_seq_d243] = new pt_team_war_seq_d243 ();
		msgStructDic[cmd_action_d.pt_war_ready_notify_d244] = new pt_war_ready_notify_d244 ();
		msgStructDic[cmd_action_d.pt_war_ready_finish_d245] = new pt_war_ready_finish_d245 ();
		msgStructDic[cmd_action_d.pt_hide_boss_data_d246] = new pt_hide_boss_data_d246 ();
		msgStructDic[cmd_action_d.pt_hide_boss_response_d247] = new pt_hide_boss_response_d247 ();
		msgStructDic[cmd_action_d.pt_boss_born_and_die_d248] = new pt_boss_born_and_die_d248 ();
		msgStructDic[cmd_action_d.pt_rent_entourage_d24d] = new pt_rent_entourage_d24d ();
		msgStructDic[cmd_action_d.pt_doing_exped_task_d24e] = new pt_doing_exped_task_d24e ();
		msgStructDic[cmd_action_d.pt_exped_task_d24f] = new pt_exped_task_d24f ();
		msgStructDic[cmd_action_d.pt_rent_entourage_info_d250] = new pt_rent_entourage_info_d250 ();
		msgStructDic[cmd_action_d.pt_update_dungeons_step_d269] = new pt_update_dungeons_step_d269 ();
		msgStructDic[cmd_action_d.pt_entourage_expedition_reward_d256] = new pt_entourage_expedition_reward_d256 ();
		msgStructDic[cmd_action_d.pt_open_svr_time_limit_d257] = new pt_open_svr_time_limit_d257 ();
		msgStructDic[cmd_action_d.pt_rev_red_response_d25a] = new pt_rev_red_response_d25a ();
		msgStructDic[cmd_action_d.pt_give_red_tips_d25b] = new pt_give_red_tips_d25b ();
		msgStructDic[cmd_action_d.pt_gm_continu_recharge_d25c] = new pt_gm_continu_recharge_d25c ();
		msgStructDic[cmd_action_d.pt_gm_continu_recharge_close_d25d] = new pt_gm_continu_recharge_close_d25d ();
		msgStructDic[cmd_action_d.pt_turning_wheel_config_d25f] = new pt_turning_wheel_config_d25f ();
		msgStructDic[cmd_action_d.pt_turning_wheel_hide_d260] = new pt_turning_wheel_hide_d260 ();
		msgStructDic[cmd_action_d.pt_recharge_package_data_d261] = new pt_recharge_package_data_d261 ();
		msgStructDic[cmd_action_d.pt_sky_ladder_info_d266] = new pt_sky_ladder_info_d266 ();
		msgStructDic[cmd_action_d.pt_sky_ladder_reward_d267] = new pt_sky_ladder_reward_d267 ();
		msgStructDic[cmd_action_d.pt_sky_ladder_scene_result_d268] = new pt_sky_ladder_scene_result_d268 ();
		msgStructDic[cmd_action_d.pt_lost_item_skill_d272] = new pt_lost_item_skill_d272 ();
		msgStructDic[cmd_action_d.pt_pet_book_compose_result_d275] = new pt_pet_book_compose_result_d275 ();
		msgStructDic[cmd_action_d.pt_auto_open_pet_info_d27b] = new pt_auto_open_pet_info_d27b ();
		msgStructDic[cmd_action_d.pt_update_war_grade_d28a] = new pt_update_war_grade_d28a ();
		msgStructDic[cmd_action_d.pt_city_box_data_d28c] = new pt_city_box_data_d28c ();
		msgStructDic[cmd_action_d.pt_buy_diamond88_result_d290] = new pt_buy_diamond88_result_d290 ();
		msgStructDic[cmd_action_d.pt_arena_buy_result_d291] = new pt_arena_buy_result_d291 ();
		msgStructDic[cmd_action_d.pt_passive_skill_effect_d292] = new pt_passive_skill_effect_d292 ();
		msgStructDic[cmd_action_d.pt_activity_time_com_d293] = new pt_activity_time_com_d293 ();
		msgStructDic[cmd_action_d.pt_act_firework_happy_d294] = new pt_act_firework_happy_d294 ();
		msgStructDic[cmd_action_d.pt_act_firework_happy_result_d295] = new pt_act_firework_happy_result_d295 ();
		msgStructDic[cmd_action_d.pt_act_diamond_sky_wheel_d296] = new pt_act_diamond_sky_wheel_d296 ();
		msgStructDic[cmd_action_d.pt_act_diamond_sky_wheel_response_d297] = new pt_act_diamond_sky_wheel_response_d297 ();
		msgStructDic[cmd_action_d.pt_act_limited_purchase_d298] = new pt_act_limited_purchase_d298 ();
		msgStructDic[cmd_action_d.pt_act_accumulate_consume_d299] = new pt_act_accumulate_consume_d299 ();
		msgStructDic[cmd_action_d.pt_act_accumulate_consume_reward_d29a] = new pt_act_accumulate_consume_reward_d29a ();
		msgStructDic[cmd_action_d.pt_act_accumulate_consume_update_d29b] = new pt_act_accumulate_consume_update_d29b ();
		msgStructDic[cmd_action_d.pt_demage_broadcast_d29d] = new pt_demage_broadcast_d29d ();
		msgStructDic[cmd_action_d.pt_comment_d29e] = new pt_comment_d29e ();
		msgStructDic[cmd_action_d.pt_match_finish_d301] = new pt_match_finish_d301 ();
		msgStructDic[cmd_action_d.pt_single_recharge_info_d302] = new pt_single_recharge_info_d302 ();
		msgStructDic[cmd_action_d.pt_repeat_recharge_info_d303] = new pt_repeat_recharge_info_d303 ();
		msgStructDic[cmd_action_d.pt_gift_recharge_info_d304] = new pt_gift_recharge_info_d304 ();
		msgStructDic[cmd_action_d.pt_picked_single_recharge_d307] = new pt_picked_single_recharge_d307 ();
		msgStructDic[cmd_action_d.pt_picked_repeat_recharge_d308] = new pt_picked_repeat_recharge_d308 ();
		msgStructDic[cmd_action_d.pt_picked_gift_recharge_d309] = new pt_picked_gift_recharge_d309 ();
		msgStructDic[cmd_action_d.pt_exchange_info_d30a] = new pt_exchange_info_d30a ();
		msgStructDic[cmd_action_d.pt_picked_exchange_d30b] = new pt_picked_exchange_d30b ();
		msgStructDic[cmd_action_d.pt_loginact_info_d30c] = new pt_loginact_info_d30c ();
		msgStructDic[cmd_action_d.pt_picked_loginact_d30d] = new pt_picked_loginact_d30d ();
		msgStructDic[cmd_action_d.pt_flag_count_d305] = new pt_flag_count_d305 ();
		msgStructDic[cmd_action_d.pt_flag_status_d306] = new pt_flag_status_d306 ();
		msgStructDic[cmd_action_d.pt_other_usr_skill_info_d401] = new pt_other_usr_skill_info_d401 ();
		msgStructDic[cmd_action_d.pt_all_people_info_d403] = new pt_all_people_info_d403 ();
		msgStructDic[cmd_action_d.pt_treasure_activity_time_d404] = new pt_treasure_activity_time_d404 ();
		msgStructDic[cmd_action_d.pt_treasure_rewards_d405] = new pt_treasure_rewards_d405 ();
		msgStructDic[cmd_action_d.pt_extreme_luxury_gift_d406] = new pt_extreme_luxury_gift_d406 ();
		msgStructDic[cmd_action_d.pt_treasure_all_rewards_d407] = new pt_treasure_all_rewards_d407 ();
		msgStructDic[cmd_action_d.pt_treasure_times_d408] = new pt_treasure_times_d408 ();
		msgStructDic[cmd_action_d.pt_consume_rank_info_d409] = new pt_consume_rank_info_d409 ();
		msgStructDic[cmd_action_d.pt_recharge_rank_info_d40a] = new pt_recharge_rank_info_d40a ();
		msgStructDic[cmd_action_d.pt_rank_consume_activity_time_d40b] = new pt_rank_consume_activity_time_d40b ();
		msgStructDic[cmd_action_d.pt_rank_recharge_activity_time_d40c] = new pt_rank_recharge_activity_time_d40c ();
		msgStructDic[cmd_action_d.pt_stamina_time_d412] = new pt_stamina_time_d412 ();
		msgStructDic[cmd_action_d.pt_mystery_store_data_d413] = new pt_mystery_store_data_d413 ();
		msgStructDic[cmd_action_d.pt_artifact_forging_d417] = new pt_artifact_forging_d417 ();
		msgStructDic[cmd_action_d.pt_magic_weapons_d418] = new pt_magic_weapons_d418 ();
		msgStructDic[cmd_action_d.pt_magic_stone_d419] = new pt_magic_stone_d419 ();
		msgStructDic[cmd_action_d.pt_init_magic_weapons_info_d420] = new pt_init_magic_weapons_info_d420 ();
		msgStructDic[cmd_action_d.pt_select_speediness_team_d421] = new pt_select_speediness_team_d421 ();
		msgStructDic[cmd_action_d.pt_sign_info_d422] = new pt_sign_info_d422 ();
		msgStructDic[cmd_action_d.pt_part_info_d423] = new pt_part_info_d423 ();
		msgStructDic[cmd_action_d.pt_crusade_task_d424] = new pt_crusade_task_d424 ();
		msgStructDic[cmd_action_d.pt_auction_shop_d429] = new pt_auction_shop_d429 ();
		msgStructDic[cmd_action_d.pt_putaway_data_d42a] = new pt_putaway_data_d42a ();
		msgStructDic[cmd_action_d.pt_recharge_red_packet_d42d] = new pt_recharge_red_packet_d42d ();
		msgStructDic[cmd_action_d.pt_devil_team_info_d42f] = new pt_devil_team_info_d42f ();
		msgStructDic[cmd_action_d.pt_devil_team_d430] = new pt_devil_team_d430 ();
		msgStructDic[cmd_action_d.pt_devil_time_d432] = new pt_devil_time_d432 ();
		msgStructDic[cmd_action_d.pt_invite_devil_kill_team_d433] = new pt_invite_devil_kill_team_d433 ();
		msgStructDic[cmd_action_d.pt_devil_team_hp_info_d434] = new pt_devil_team_hp_info_d434 ();
		msgStructDic[cmd_action_d.pt_other_wing_info_d435] = new pt_other_wing_info_d435 ();
		msgStructDic[cmd_action_d.pt_other_usr_magic_update_d436] = new pt_other_usr_magic_update_d436 ();
		msgStructDic[cmd_action_d.pt_trial_target_d508] = new pt_trial_target_d508 ();
		msgStructDic[cmd_action_d.pt_prepare_online_reward_d509] = new pt_prepare_online_reward_d509 ();
		msgStructDic[cmd_action_d.pt_equ_gem_info_d511] = new pt_equ_gem_info_d511 ();
		msgStructDic[cmd_action_d.pt_way_finding_fly_state_d514] = new pt_way_finding_fly_state_d514 ();
		msgStructDic[cmd_action_d.pt_usr_promotion_config_d515] = new pt_usr_promotion_config_d515 ();
		msgStructDic[cmd_action_d.pt_usr_promotion_lev_d516] = new pt_usr_promotion_lev_d516 ();
		msgStructDic[cmd_action_d.pt_anger_skill_lev_d517] = new pt_anger_skill_lev_d517 ();
		msgStructDic[cmd_action_d.pt_invest_info_d518] = new pt_invest_info_d518 ();
		msgStructDic[cmd_action_d.pt_open_svr_recharge_act_d519] = new pt_open_svr_recharge_act_d519 ();
		msgStructDic[cmd_action_d.pt_everyday_recharge_d520] = new pt_everyday_recharge_d520 ();
		msgStructDic[cmd_action_d.pt_vip_endtime_state_d521] = new pt_vip_endtime_state_d521 ();
		msgStructDic[cmd_action_d.pt_opensvr_charge_num_d522] = new pt_opensvr_charge_num_d522 ();
		msgStructDic[cmd_action_d.pt_open_svr_punch_top_d523] = new pt_open_svr_punch_top_d523 ();
		msgStructDic[cmd_action_d.pt_open_svr_dayinfo_d524] = new pt_open_svr_dayinfo_d524 ();
		msgStructDic[cmd_action_d.pt_update_punch_num_d525] = new pt_update_punch_num_d525 ();
		msgStructDic[cmd_action_d.pt_set_word_info_d526] = new pt_set_word_info_d526 ();
		msgStructDic[cmd_action_d.pt_guild_invasion_time_d528] = new pt_guild_invasion_time_d528 ();
		msgStructDic[cmd_action_d.pt_guild_invasion_monster_d529] = new pt_guild_invasion_monster_d529 ();
		msgStructDic[cmd_action_d.pt_vip_out_time_or_popup_d530] = new pt_vip_out_time_or_popup_d530 ();
		msgStructDic[cmd_action_d.pt_trials_hongdian_d531] = new pt_trials_hongdian_d531 ();
		msgStructDic[cmd_action_d.pt_equ_inherit_state_d532] = new pt_equ_inherit_state_d532 ();
		msgStructDic[cmd_action_d.pt_other_stone_update_d534] = new pt_other_stone_update_d534 ();
		msgStructDic[cmd_action_d.pt_flash_gift_bag_info_d535] = new pt_flash_gift_bag_info_d535 ();
		msgStructDic[cmd_action_d.pt_flash_gift_bag_time_d536] = new pt_flash_gift_bag_time_d536 ();
		msgStructDic[cmd_action_d.pt_store_house_item_chg_d601] = new pt_store_house_item_chg_d601 ();
		msgStructDic[cmd_action_d.pt_store_house_info_d602] = new pt_store_house_info_d602 ();
		msgStructDic[cmd_action_d.pt_store_house_lv_update_d603] = new pt_store_house_lv_update_d603 ();
		msgStructDic[cmd_action_d.pt_del_title_d605] = new pt_del_title_d605 ();
		// From here on, several type names end in an e-prefixed suffix, yet their keys are still
		// read from cmd_action_d. The dictionary treats them exactly like the d-suffixed entries
		// around them.
		msgStructDic[cmd_action_d.pt_acquire_new_title_e10a] = new pt_acquire_new_title_e10a ();
		msgStructDic[cmd_action_d.pt_ret_titles_e10b] = new pt_ret_titles_e10b ();
		msgStructDic[cmd_action_d.pt_use_someone_title_e10c] = new pt_use_someone_title_e10c ();
		msgStructDic[cmd_action_d.pt_update_usr_discrib_e10d] = new pt_update_usr_discrib_e10d ();
		msgStructDic[cmd_action_d.pt_ret_scene_teams_e110] = new pt_ret_scene_teams_e110 ();
		msgStructDic[cmd_action_d.pt_ret_ride_info_e111] = new pt_ret_ride_info_e111 ();
		msgStructDic[cmd_action_d.pt_ret_ride_prop_e112] = new pt_ret_ride_prop_e112 ();
		msgStructDic[cmd_action_d.pt_ret_skin_list_e113] = new pt_ret_skin_list_e113 ();
		msgStructDic[cmd_action_d.pt_broadcast_ride_info_e114] = new pt_broadcast_ride_info_e114 ();
		msgStructDic[cmd_action_d.pt_ret_trials_info_e115] = new pt_ret_trials_info_e115 ();
		msgStructDic[cmd_action_d.pt_ret_hero_challenge_e117] = new pt_ret_hero_challenge_e117 ();
		msgStructDic[cmd_action_d.pt_req_continue_hc_e118] = new pt_req_continue_hc_e118 ();
		msgStructDic[cmd_action_d.pt_ret_fast_trials_e119] = new pt_ret_fast_trials_e119 ();
		msgStructDic[cmd_action_d.pt_ret_gs_rewards_e123] = new pt_ret_gs_rewards_e123 ();
		msgStructDic[cmd_action_d.pt_ret_fast_copy_e127] = new pt_ret_fast_copy_e127 ();
		msgStructDic[cmd_action_d.pt_ret_guide_tag_point_e129] = new pt_ret_guide_tag_point_e129 ();
		msgStructDic[cmd_action_d.pt_ret_achieves_e11a] = new pt_ret_achieves_e11a ();
		msgStructDic[cmd_action_d.pt_ret_total_achieve_e11b] = new pt_ret_total_achieve_e11b ();
		msgStructDic[cmd_action_d.pt_ret_charge_active_e11c] = new pt_ret_charge_active_e11c ();
		msgStructDic[cmd_action_d.pt_update_charge_active_e11d] = new pt_update_charge_active_e11d ();
		msgStructDic[cmd_action_d.pt_gen_order_e11e] = new pt_gen_order_e11e ();
		// The d507 entry is placed among the e-suffixed entries. Placement has no effect, since
		// the key is cmd_action_d.pt_recharge_orderid_d507 wherever the line sits.
		msgStructDic[cmd_action_d.pt_recharge_orderid_d507] = new pt_recharge_orderid_d507 ();
		msgStructDic[cmd_action_d.pt_ret_war_times_e11f] = new pt_ret_war_times_e11f ();
		msgStructDic[cmd_action_d.pt_ret_war_report_e120] = new pt_ret_war_report_e120 ();
		msgStructDic[cmd_action_d.pt_war_over_e121] = new pt_war_over_e121 ();
		msgStructDic[cmd_action_d.pt_ret_gamble_info_e124] = new pt_ret_gamble_info_e124 ();
		msgStructDic[cmd_action_d.pt_ret_gamble_price_e125] = new pt_ret_gamble_price_e125 ();
		msgStructDic[cmd_action_d.pt_ret_items_buffer_e126] = new pt_ret_items_buffer_e126 ();
		msgStructDic[cmd_action_d.pt_ret_wheel_info_e128] = new pt_ret_wheel_info_e128 ();
		msgStructDic[cmd_action_d.pt_ret_gamble_record_e12a] = new pt_ret_gamble_record_e12a ();
		msgStructDic[cmd_action_d.pt_ret_war_usr_area_e12b] = new pt_ret_war_usr_area_e12b ();
		msgStructDic[cmd_action_d.pt_off_line_exp_d158] = new pt_off_line_exp_d158 ();
		msgStructDic[cmd_action_d.pt_off_line_succeed_d159] = new pt_off_line_succeed_d159 ();
		msgStructDic[cmd_action_d.pt_retrueve_info_d15b] = new pt_retrueve_info_d15b ();
		msgStructDic[cmd_action_d.pt_wechat_rewards_d170] = new pt_wechat_rewards_d170 ();
		msgStructDic[cmd_action_d.pt_update_name_succeed_d175] = new pt_update_name_succeed_d175 ();
		msgStructDic[cmd_action_d.pt_atlas_team_info_d179] = new pt_atlas_team_info_d179 ();
		msgStructDic[cmd_action_d.pt_strength_oven_info_d186] = new pt_strength_oven_info_d186 ();
		// This is the second write for cmd_action_d.pt_update_scene_usr_data_d222 in this call.
		// The indexer replaces the object stored by the earlier write with this new one, and Count
		// does not grow. For example, if the dictionary holds N entries just before this line, it
		// still holds N just after.
		msgStructDic[cmd_action_d.pt_update_scene_usr_data_d222] = new pt_update_scene_usr_data_d222 ();
		msgStructDic[cmd_action_d.pt_climb_tower_data_d252] = new pt_climb_tower_data_d252 ();
		msgStructDic[cmd_action_d.pt_climb_tower_reset_d253] = new pt_climb_tower_reset_d253 ();
		msgStructDic[cmd_action_d.pt_climb_tower_fast_d254] = new pt_climb_tower_fast_d254 ();
		msgStructDic[cmd_action_d.pt_climb_tower_first_reward_d255] = new pt_climb_tower_first_reward_d255 ();
		msgStructDic[cmd_action_d.pt_dress_suit_data_d262] = new pt_dress_suit_data_d262 ();
		msgStructDic[cmd_action_d.pt_lost_item_recover_d263] = new pt_lost_item_recover_d263 ();
		msgStructDic[cmd_action_d.pt_pet_book_d264] = new pt_pet_book_d264 ();
		msgStructDic[cmd_action_d.pt_pet_collect_d265] = new pt_pet_collect_d265 ();
		msgStructDic[cmd_action_d.pt_glory_sword_d40d] = new pt_glory_sword_d40d ();
		msgStructDic[cmd_action_d.pt_who_thump_up_by_me_d332] = new pt_who_thump_up_by_me_d332 ();
		msgStructDic[cmd_action_d.pt_camp_angle_info_d26a] = new pt_camp_angle_info_d26a ();
		msgStructDic[cmd_action_d.pt_camp_daily_reward_succ_d26b] = new pt_camp_daily_reward_succ_d26b ();
		msgStructDic[cmd_action_d.pt_camp_daily_target_reward_succ_d26c] = new pt_camp_daily_target_reward_succ_d26c ();
		// This repeats the key cmd_action_d.pt_camp_leader_info_d235 from earlier in the group.
		// Because it comes later, this instance is the one the dictionary keeps and the earlier
		// one is dropped.
		msgStructDic[cmd_action_d.pt_camp_leader_info_d235] = new pt_camp_leader_info_d235 ();
		msgStructDic[cmd_action_d.pt_camp_action_succ_d270] = new pt_camp_action_succ_d270 ();
		// This repeats the key cmd_action_d.pt_update_camp_leader_d15a from earlier in the group.
		// This later write wins, so the dictionary holds this pt_update_camp_leader_d15a instance
		// for that code.
		msgStructDic[cmd_action_d.pt_update_camp_leader_d15a] = new pt_update_camp_leader_d15a ();
		msgStructDic[cmd_action_d.pt_camp_leader_power_d26f] = new pt_camp_leader_power_d26f ();
		msgStructDic[cmd_action_d.pt_camp_call_d26d] = new pt_camp_call_d26d ();
		msgStructDic[cmd_action_d.pt_camp_call_broadcast_d26e] = new pt_camp_call_broadcast_d26e ();
		msgStructDic[cmd_action_d.pt_guild_sign_info_d425] = new pt_guild_sign_info_d425 ();
		msgStructDic[cmd_action_d.pt_guild_storehouse_info_d426] = new pt_guild_storehouse_info_d426 ();
		msgStructDic[cmd_action_d.pt_wing_info_d42c] = new pt_wing_info_d42c ();
		msgStructDic[cmd_action_d.pt_chapter_info_d502] = new pt_chapter_info_d502 ();
		msgStructDic[cmd_action_d.pt_magic_ring_info_d503] = new pt_magic_ring_info_d503 ();
		msgStructDic[cmd_action_d.pt_magic_ring_challenge_d504] = new pt_magic_ring_challenge_d504 ();
		// Writes the d415 entry well after the other d41x entries. The key comes from
		// cmd_action_d.pt_hero_challenge_info_d415, so it lands in the same dictionary entry it
		// would get anywhere else in the method.
		msgStructDic[cmd_action_d.pt_hero_challenge_info_d415] = new pt_hero_challenge_info_d415 ();
		msgStructDic[cmd_action_d.pt_guildpoint_reward_d510] = new pt_guildpoint_reward_d510 ();
		msgStructDic[cmd_action_d.pt_trials_buff_num_d513] = new pt_trials_buff_num_d513 ();
		msgStructDic[cmd_action_d.pt_guild_angel_d42e] = new pt_guild_angel_d42e ();
		msgStructDic[cmd_action_d.pt_guild_ex_copy_list_d431] = new pt_guild_ex_copy_list_d431 ();
		msgStructDic[cmd_action_d.pt_hang_up_gains_d273] = new pt_hang_up_gains_d273 ();
		msgStructDic[cmd_action_d.pt_tiger_machine_result_d276] = new pt_tiger_machine_result_d276 ();
		msgStructDic[cmd_action_d.pt_open_star_stone_hole_d277] = new pt_open_star_stone_hole_d277 ();
		msgStructDic[cmd_action_d.pt_star_stone_embed_result_d279] = new pt_star_stone_embed_result_d279 ();
		msgStructDic[cmd_action_d.pt_star_stone_up_result_d278] = new pt_star_stone_up_result_d278 ();
		msgStructDic[cmd_action_d.pt_tiger_machine_free_d281] = new pt_tiger_machine_free_d281 ();
		msgStructDic[cmd_action_d.pt_battle_front_boss_stat_d280] = new pt_battle_front_boss_stat_d280 ();
		msgStructDic[cmd_action_d.pt_battle_front_d27f] = new pt_battle_front_d27f ();
		msgStructDic[cmd_action_d.pt_national_war_start_tips_d285] = new pt_national_war_start_tips_d285 ();
		msgStructDic[cmd_action_d.pt_get_monster_pos_d286] = new pt_get_monster_pos_d286 ();
		msgStructDic[cmd_action_d.pt_world_lev_info_d533] = new pt_world_lev_info_d533 ();
		msgStructDic[cmd_action_d.pt_happy_buy_data_d538] = new pt_happy_buy_data_d538 ();
		msgStructDic[cmd_action_d.pt_happy_buy_info_d537] = new pt_happy_buy_info_d537 ();
		msgStructDic[cmd_action_d.pt_secret_team_info_d539] = new pt_secret_team_info_d539 ();
		msgStructDic[cmd_action_d.pt_secret_usr_info_d540] = new pt_secret_usr_info_d540 ();
		msgStructDic[cmd_action_d.pt_secret_usr_scene_d541] = new pt_secret_usr_scene_d541 ();
		// This is the final write. If no exception occurred, every key named in the method is now
		// present in msgStructDic, each mapped to the object from its last write. Keys that were
		// already in the dictionary and are not named anywhere here keep their earlier values,
		// because nothing in this method removes or clears entries.
		msgStructDic[cmd_action_d.pt_yuanshen_info_d604] = new pt_yuanshen_info_d604 ();
	}
}
