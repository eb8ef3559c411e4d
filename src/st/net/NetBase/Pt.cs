/*
 * Converts network messages between object fields and a binary stream, in two layers. The entry
 * types inside the namespace read and write their fields in place on a ByteReader or ByteWriter
 * supplied by the caller, so several entries can be laid end to end in one stream. The message
 * types below derive from Pt, set a numeric Id in their constructor and offer createNew to produce
 * a fresh empty instance. Each message owns a whole buffer: fromBinary wraps the given byte array
 * in a new reader, and toBinary returns the data of a new writer. Lists travel as a ushort count
 * followed by that many entries, each encoded by the entry's own fromBinary and toBinary.
 */
using System.Collections.Generic;


namespace st.net.NetBase
{
/// <summary>
/// Team row of six fields. No length is read here before a string, so whatever framing a string
/// needs is handled inside Read_str and write_str.
/// </summary>
public class devil_team_list
{
    public uint		team_id;//ID
    public byte		team_state;//状态1:未开始 2:已开始
    public byte		team_num;//人数
    public string		team_leader_name;//队长名称
    public ushort		team_leader_lev;//队长等级
    public string		team_scene;//目标场景

    public devil_team_list() { }

    /// <summary>
    /// Fills the fields by taking uint, byte, byte, string, ushort and string in that order. The
    /// calls take no offsets, so each read continues where the previous one stopped. Moving any
    /// line shifts every later field, and the caller's reader is left just past team_scene for
    /// whatever follows.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        team_id = reader.Read_uint();
        team_state = reader.Read_byte();
        team_num = reader.Read_byte();
        team_leader_name = reader.Read_str();
        team_leader_lev = reader.Read_ushort();
        team_scene = reader.Read_str();
    }

    /// <summary>
    /// Writes the fields in the same order fromBinary reads them. If the two orders drifted apart,
    /// a record written here would be read back with every later field misaligned.
    /// </summary>
    public void toBinary(ByteWriter writer)
    {
        writer.write_int(team_id);
        writer.write_byte(team_state);
        writer.write_byte(team_num);
        writer.write_str(team_leader_name);
        writer.write_short(team_leader_lev);
        writer.write_str(team_scene);
    }

}

/// <summary>
/// Member details keyed by a 64-bit uid. hp and hp_limit are stored as two separate uints, and
/// neither method relates one to the other.
/// </summary>
public class devil_team_des
{
    public ulong		uid;//玩家uid
    public string		name;//名称
    public ushort		lev;//等级
    public uint		hp_limit;//气血上限
    public uint		hp;//当前气血
    public byte		prof;//职业：1刚勇 2灵动 3仙术 4魂能

    public devil_team_des() { }

    /// <summary>
    /// Reads ulong, string, ushort, two uints and a byte. hp_limit comes before hp on the wire, so
    /// these two lines must keep their order even though both have the same type.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        uid = reader.Read_ulong();
        name = reader.Read_str();
        lev = reader.Read_ushort();
        hp_limit = reader.Read_uint();
        hp = reader.Read_uint();
        prof = reader.Read_byte();
    }

    /// <summary>
    /// Same field order as fromBinary. uid goes through write_long to match its Read_ulong
    /// counterpart.
    /// </summary>
    public void toBinary(ByteWriter writer)
    {
        writer.write_long(uid);
        writer.write_str(name);
        writer.write_short(lev);
        writer.write_int(hp_limit);
        writer.write_int(hp);
        writer.write_byte(prof);
    }

}

/// <summary>
/// Three uints with no strings or lists, so a reader consumes the same three calls for every record
/// whatever the values are.
/// </summary>
public class guild_copy_info
{
    public uint		guild_copy_id;//根据副本id和等级显示场景id
    public uint		guild_copy_state;//0：未开始，1：进行中
    public uint		guild_copy_time;//副本结束时间

    public guild_copy_info() { }

    public void fromBinary(ByteReader reader)
    {
        guild_copy_id = reader.Read_uint();
        guild_copy_state = reader.Read_uint();
        guild_copy_time = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(guild_copy_id);
        writer.write_int(guild_copy_state);
        writer.write_int(guild_copy_time);
    }

}

/// <summary>
/// Per-player health update keyed by uid. It carries only the two health values, without the name,
/// level or profession fields of devil_team_des.
/// </summary>
public class devil_team_hp_list
{
    public ulong		uid;//玩家ID
    public uint		current_hp;//当前气血值
    public uint		max_hp;//当前气血上限

    public devil_team_hp_list() { }

    /// <summary>
    /// uid is read first as a ulong, then current_hp and max_hp. The order is current before max,
    /// the reverse of the hp_limit-then-hp order in devil_team_des.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        uid = reader.Read_ulong();
        current_hp = reader.Read_uint();
        max_hp = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_long(uid);
        writer.write_int(current_hp);
        writer.write_int(max_hp);
    }

}

/// <summary>
/// Two-uint pair read and written as id, then state. The state values noted beside it fit in far
/// fewer bits, but the full uint is still carried.
/// </summary>
public class target_list
{
    public uint		id;//id
    public uint		state;//0未领取 1已领取

    public target_list() { }

    public void fromBinary(ByteReader reader)
    {
        id = reader.Read_uint();
        state = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(id);
        writer.write_int(state);
    }

}

/// <summary>
/// Same two-uint layout as target_list and skin_list_info. Only the field meanings differ, so a
/// byte stream alone cannot tell these entries apart.
/// </summary>
public class sword_list
{
    public uint		sword_id;//宝具ID
    public uint		star;//星数

    public sword_list() { }

    public void fromBinary(ByteReader reader)
    {
        sword_id = reader.Read_uint();
        star = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(sword_id);
        writer.write_int(star);
    }

}

/// <summary>
/// type is read before hp_rate. Both are uints, even though type only distinguishes the two kinds
/// noted beside it.
/// </summary>
public class hp_info_list
{
    public uint		type;//1佣兵 2主角
    public uint		hp_rate;//当前气血

    public hp_info_list() { }

    public void fromBinary(ByteReader reader)
    {
        type = reader.Read_uint();
        hp_rate = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(type);
        writer.write_int(hp_rate);
    }

}

/// <summary>
/// Three uints giving a slot, a gem and a position within that slot. The order equ_part, gemid,
/// seat must match in both methods.
/// </summary>
public class equ_gem_list
{
    public uint		equ_part;//部位
    public uint		gemid;//宝石ID
    public uint		seat;//对应部位第几个空位
    public equ_gem_list() { }

    public void fromBinary(ByteReader reader)
    {
        equ_part = reader.Read_uint();
        gemid = reader.Read_uint();
        seat = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(equ_part);
        writer.write_int(gemid);
        writer.write_int(seat);
    }

}

/// <summary>
/// sort identifies the item and num holds the remaining count. Both are uints, so num can range
/// from 0 to 4294967295.
/// </summary>
public class promotion_count_list
{
    public uint		sort;//项目ID
    public uint		num;//剩余次数

    public promotion_count_list() { }

    public void fromBinary(ByteReader reader)
    {
        sort = reader.Read_uint();
        num = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(sort);
        writer.write_int(num);
    }

}

/// <summary>
/// Unlike target_list, state here selects one of the categories noted beside it rather than a claim
/// flag. The wire layout is still two uints, read as id, then state.
/// </summary>
public class finish_list
{
    public uint		id;//ID
    public uint		state;//类型：0通天塔次数，1通天塔高度，2水晶秘境难度，3圣域争霸排名，4武魂秘境难度，5资源秘境难度

    public finish_list() { }

    public void fromBinary(ByteReader reader)
    {
        id = reader.Read_uint();
        state = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(id);
        writer.write_int(state);
    }

}

/// <summary>
/// Four uints in the order index, state, monster, time. A new field must go into both methods at
/// the same position, or every later value shifts.
/// </summary>
public class battle_front_boss_stat
{
    public uint		index;//ID
    public uint		state;//0未开启  1开启未结算 2开启已结算 
    public uint		monster;//怪物ID
    public uint		time;//怪物结束时间

    public battle_front_boss_stat() { }

    public void fromBinary(ByteReader reader)
    {
        index = reader.Read_uint();
        state = reader.Read_uint();
        monster = reader.Read_uint();
        time = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(index);
        writer.write_int(state);
        writer.write_int(monster);
        writer.write_int(time);
    }

}

/// <summary>
/// Three uints: id, then state, then a timestamp. state uses a three-value progression (not
/// reached, reached, claimed) rather than the two values of target_list.
/// </summary>
public class tiger_machine_free
{
    public uint		id;//活动ID
    public uint		state;//状态0未达成 1已达成未领取 2已领取
    public uint		time;//时间戳

    public tiger_machine_free() { }

    public void fromBinary(ByteReader reader)
    {
        id = reader.Read_uint();
        state = reader.Read_uint();
        time = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(id);
        writer.write_int(state);
        writer.write_int(time);
    }

}

/// <summary>
/// Reward line for an activity. item and num follow id, so one activity can be repeated across
/// several entries with different items.
/// </summary>
public class tiger_machine_reward
{
    public uint		id;//活动ID
    public uint		item;//奖励ID
    public uint		num;//奖励数量

    public tiger_machine_reward() { }

    public void fromBinary(ByteReader reader)
    {
        id = reader.Read_uint();
        item = reader.Read_uint();
        num = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(id);
        writer.write_int(item);
        writer.write_int(num);
    }

}

/// <summary>
/// Two uints, skin then lev. The layout is identical to sword_list.
/// </summary>
public class skin_list_info
{
    public uint		skin;//皮肤ID
    public uint		lev;//皮肤等级

    public skin_list_info() { }

    public void fromBinary(ByteReader reader)
    {
        skin = reader.Read_uint();
        lev = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(skin);
        writer.write_int(lev);
    }

}

/// <summary>
/// Mixes widths: equ_pos is a ushort (0 to 65535) and state is a single byte. That makes this one
/// of the few entries that is not built only from uints.
/// </summary>
public class inherit_state
{
    public ushort		equ_pos;//装备部位
    public byte		state;//1:精炼继承 2:突破继承 3:强化继承

    public inherit_state() { }

    /// <summary>
    /// The ushort is read before the byte. Swapping these reads would take part of equ_pos as
    /// state.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        equ_pos = reader.Read_ushort();
        state = reader.Read_byte();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_short(equ_pos);
        writer.write_byte(state);
    }

}

/// <summary>
/// Gift-bag entry whose item list sits in the middle of the record. The three uints after it can
/// only be reached once every item has been consumed.
/// </summary>
public class flash_gift_bag_list
{
    public uint		gift_bag_id;//礼包ID
    public List<item_list> items = new List<item_list>();//物品
    public uint		gift_bag_time;//出现时间戳
    public uint		gift_bag_already_time;//已经出现时间
    public uint		cost_diamond;//钻石价格

    public flash_gift_bag_list() { }

    public void fromBinary(ByteReader reader)
    {
        gift_bag_id = reader.Read_uint();
        // The count comes right after gift_bag_id. A count of 0 yields an empty list, and the
        // reader moves straight on to gift_bag_time.
        ushort items_len = reader.Read_ushort();
        // A new list replaces any previous contents, so calling fromBinary twice on one object
        // does not accumulate items.
        items = new List<item_list>();
        for (int items_index = 0; items_index < items_len; items_index++)
        {
        item_list data = new item_list();
        // Each item decodes itself from the shared reader and leaves it positioned at the next
        // item, or at gift_bag_time after the last one.
        data.fromBinary(reader);
        items.Add(data);
        }
        gift_bag_time = reader.Read_uint();
        gift_bag_already_time = reader.Read_uint();
        cost_diamond = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(gift_bag_id);
        // Count is cast to ushort. In the default unchecked context, 70000 items give a prefix of
        // 4464 (70000 − 65536). The loop bound uses that same value, so exactly 4464 items follow
        // and the prefix and body still agree.
        ushort items_len = (ushort)items.Count;
        writer.write_short(items_len);
        for (int items_index = 0; items_index < items_len; items_index++)
        {
        // Items are written by index in list order, and fromBinary restores that order by adding
        // them one by one.
        item_list data = items[items_index];
        data.toBinary(writer);
        }
        // The trailing uints are written only after the whole list, matching where fromBinary
        // reads them.
        writer.write_int(gift_bag_time);
        writer.write_int(gift_bag_already_time);
        writer.write_int(cost_diamond);
    }

}

/// <summary>
/// A uid and a name, in that order. The uid is 64-bit, like the other player ids in this namespace.
/// </summary>
public class happy_buy_list
{
    public ulong		uid;//UID
    public string		name;//玩家名

    public happy_buy_list() { }

    public void fromBinary(ByteReader reader)
    {
        uid = reader.Read_ulong();
        name = reader.Read_str();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_long(uid);
        writer.write_str(name);
    }

}

/// <summary>
/// The string comes first here, before the numeric fields. time is a 64-bit value, unlike the uint
/// timestamps in tiger_machine_free and battle_front_boss_stat.
/// </summary>
public class luck_winner
{
    public string		name;//玩家名字
    public uint		lucktype;//幸运号
    public ulong		time;//时间戳

    public luck_winner() { }

    public void fromBinary(ByteReader reader)
    {
        name = reader.Read_str();
        lucktype = reader.Read_uint();
        time = reader.Read_ulong();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_str(name);
        writer.write_int(lucktype);
        writer.write_long(time);
    }

}

/// <summary>
/// leader_id is a ulong while teamid and the counters are uints. lev is a uint here but a ushort in
/// devil_team_list, so the two team records do not share a layout.
/// </summary>
public class secret_team_info
{
    public uint		teamid;//队伍ID
    public ulong		leader_id;//队长ID
    public string		leader_name;//队长名字
    public uint		lev;//队长等级
    public uint		gs;//战力
    public uint		target;//目标ID
    public uint		member_num;//队伍人数

    public secret_team_info() { }

    /// <summary>
    /// Order: uint, ulong, string, then four uints. The string sits between fixed-width fields, so
    /// everything after it depends on Read_str consuming exactly its own bytes.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        teamid = reader.Read_uint();
        leader_id = reader.Read_ulong();
        leader_name = reader.Read_str();
        lev = reader.Read_uint();
        gs = reader.Read_uint();
        target = reader.Read_uint();
        member_num = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(teamid);
        writer.write_long(leader_id);
        writer.write_str(leader_name);
        writer.write_int(lev);
        writer.write_int(gs);
        writer.write_int(target);
        writer.write_int(member_num);
    }

}

/// <summary>
/// Mixes widths: item_num, discount and buy_num are bytes capped at 255, and the two prices are
/// ushorts capped at 65535. Neither method relates pres_price to orig_price or buy_num to item_num.
/// </summary>
public class limited_purchase
{
    public uint		item_type;//道具类型
    public byte		item_num;//道具个数
    public ushort		orig_price;//原价
    public ushort		pres_price;//现价
    public byte		discount;//折扣
    public byte		buy_num;//已经购买的数量

    public limited_purchase() { }

    /// <summary>
    /// Reads uint, byte, two ushorts and two bytes. Changing the type of any one field changes how
    /// many bytes it takes and shifts the rest.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        item_type = reader.Read_uint();
        item_num = reader.Read_byte();
        orig_price = reader.Read_ushort();
        pres_price = reader.Read_ushort();
        discount = reader.Read_byte();
        buy_num = reader.Read_byte();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(item_type);
        writer.write_byte(item_num);
        writer.write_short(orig_price);
        writer.write_short(pres_price);
        writer.write_byte(discount);
        writer.write_byte(buy_num);
    }

}

/// <summary>
/// The list is the last field, so the record ends right after its final item.
/// </summary>
public class accumulate_consume_list
{
    public uint		sort;//档次
    public byte		stat;//状态
    public List<item_list> items = new List<item_list>();//奖励

    public accumulate_consume_list() { }

    public void fromBinary(ByteReader reader)
    {
        // stat is read as a single byte before the ushort count. Swapping these two reads would
        // take one byte of the count as the state.
        sort = reader.Read_uint();
        stat = reader.Read_byte();
        ushort items_len = reader.Read_ushort();
        items = new List<item_list>();
        for (int items_index = 0; items_index < items_len; items_index++)
        {
        item_list data = new item_list();
        data.fromBinary(reader);
        items.Add(data);
        }
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(sort);
        writer.write_byte(stat);
        // Same ushort cast as in flash_gift_bag_list. The loop bound reuses the cast value, so the
        // count written always matches the number of items that follow.
        ushort items_len = (ushort)items.Count;
        writer.write_short(items_len);
        for (int items_index = 0; items_index < items_len; items_index++)
        {
        item_list data = items[items_index];
        data.toBinary(writer);
        }
    }

}

/// <summary>
/// Damage row keyed by a 64-bit player id. The damage is a uint, so values above 4294967295 cannot
/// be carried.
/// </summary>
public class demage_list
{
    public ulong		id;//玩家ID
    public uint		demage;//玩家伤害

    public demage_list() { }

    public void fromBinary(ByteReader reader)
    {
        id = reader.Read_ulong();
        demage = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_long(id);
        writer.write_int(demage);
    }

}
}

/// <summary>
/// Message whose whole body is one counted list. It is declared after the namespace closes, so it
/// names Pt and the entry types by their full st.net.NetBase path. Its Id, 54314, equals 0xD42A,
/// the class-name suffix read as hex, and the same holds for every message class here.
/// </summary>
public class pt_putaway_data_d42a : st.net.NetBase.Pt 
{
    public List<st.net.NetBase.putaway_data_list> putaway_data_info = new List<st.net.NetBase.putaway_data_list>();

    public pt_putaway_data_d42a() 
    {
        Id = 54314;
    }

    /// <summary>
    /// Returns a fresh, empty instance rather than a copy, so values set on this object are not
    /// carried over.
    /// </summary>
    public override st.net.NetBase.Pt createNew()
    {
        return new pt_putaway_data_d42a();
    }

    /// <summary>
    /// Wraps the whole buffer in a new reader, kept in the inherited reader field. The buffer must
    /// start with the list count, since nothing is read before it.
    /// </summary>
    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        ushort putaway_data_info_len = reader.Read_ushort();
        putaway_data_info = new List<st.net.NetBase.putaway_data_list>();
        for (int putaway_data_info_index = 0; putaway_data_info_index < putaway_data_info_len; putaway_data_info_index++)
        {
        // Elements are laid end to end with no per-element length, so each one must consume
        // exactly its own bytes for the next to decode.
        st.net.NetBase.putaway_data_list data = new st.net.NetBase.putaway_data_list();
        data.fromBinary(reader);
        putaway_data_info.Add(data);
        }
    }

    /// <summary>
    /// Starts a new writer on every call, so repeated calls do not append to earlier output. The
    /// result is the writer's data after the last element.
    /// </summary>
    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        ushort putaway_data_info_len = (ushort)putaway_data_info.Count;
        writer.write_short(putaway_data_info_len);
        for (int putaway_data_info_index = 0; putaway_data_info_index < putaway_data_info_len; putaway_data_info_index++)
        {
        st.net.NetBase.putaway_data_list data = putaway_data_info[putaway_data_info_index];
        data.toBinary(writer);
        }
        return writer.data;
    }

} 

/// <summary>
/// num is read before the count of reds and is a separate value. Nothing here ties it to
/// reds.Count.
/// </summary>
public class pt_pwd_red_info_d259 : st.net.NetBase.Pt 
{
    public uint	num;
    public List<st.net.NetBase.pwd_red_list> reds = new List<st.net.NetBase.pwd_red_list>();

    public pt_pwd_red_info_d259() 
    {
        Id = 53849;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_pwd_red_info_d259();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        // num must come first. Reading the ushort count first would take part of num as the list
        // length.
        num = reader.Read_uint();
        ushort reds_len = reader.Read_ushort();
        reds = new List<st.net.NetBase.pwd_red_list>();
        for (int reds_index = 0; reds_index < reds_len; reds_index++)
        {
        st.net.NetBase.pwd_red_list data = new st.net.NetBase.pwd_red_list();
        data.fromBinary(reader);
        reds.Add(data);
        }
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(num);
        ushort reds_len = (ushort)reds.Count;
        writer.write_short(reds_len);
        for (int reds_index = 0; reds_index < reds_len; reds_index++)
        {
        st.net.NetBase.pwd_red_list data = reds[reds_index];
        data.toBinary(writer);
        }
        return writer.data;
    }

} 

/// <summary>
/// Two uints, max_num then cur_num, carried as they are. No relation between them is enforced here.
/// </summary>
public class pt_queue_info_a104 : st.net.NetBase.Pt 
{
    public uint	max_num;
    public uint	cur_num;

    public pt_queue_info_a104() 
    {
        Id = 41220;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_queue_info_a104();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        max_num = reader.Read_uint();
        cur_num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(max_num);
        writer.write_int(cur_num);
        return writer.data;
    }

} 

/// <summary>
/// Same layout as pt_rank_recharge_activity_time_d40c: two uints, start then end. Only Id
/// distinguishes the two messages.
/// </summary>
public class pt_rank_consume_activity_time_d40b : st.net.NetBase.Pt 
{
    public uint	start_time;
    public uint	end_time;

    public pt_rank_consume_activity_time_d40b() 
    {
        Id = 54283;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_rank_consume_activity_time_d40b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        start_time = reader.Read_uint();
        end_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(start_time);
        writer.write_int(end_time);
        return writer.data;
    }

} 

/// <summary>
/// Identical body to pt_rank_consume_activity_time_d40b. The different Id is the only thing
/// separating them.
/// </summary>
public class pt_rank_recharge_activity_time_d40c : st.net.NetBase.Pt 
{
    public uint	start_time;//活动开始时间
    public uint	end_time;//活动结束时间

    public pt_rank_recharge_activity_time_d40c() 
    {
        Id = 54284;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_rank_recharge_activity_time_d40c();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        start_time = reader.Read_uint();
        end_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(start_time);
        writer.write_int(end_time);
        return writer.data;
    }

} 

/// <summary>
/// Carries only a counted list of id_list entries. An empty list encodes as just the count.
/// </summary>
public class pt_read_mail_item_d210 : st.net.NetBase.Pt 
{
    public List<st.net.NetBase.id_list> mails = new List<st.net.NetBase.id_list>();

    public pt_read_mail_item_d210() 
    {
        Id = 53776;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_read_mail_item_d210();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        ushort mails_len = reader.Read_ushort();
        mails = new List<st.net.NetBase.id_list>();
        for (int mails_index = 0; mails_index < mails_len; mails_index++)
        {
        st.net.NetBase.id_list data = new st.net.NetBase.id_list();
        data.fromBinary(reader);
        mails.Add(data);
        }
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        ushort mails_len = (ushort)mails.Count;
        writer.write_short(mails_len);
        for (int mails_index = 0; mails_index < mails_len; mails_index++)
        {
        st.net.NetBase.id_list data = mails[mails_index];
        data.toBinary(writer);
        }
        return writer.data;
    }

} 

/// <summary>
/// Field and element type share the name get_success_list. Every use of the type in this class is
/// spelled with its full st.net.NetBase path, so the bare name here refers to the field.
/// </summary>
public class pt_receive_rewards_succeed_d121 : st.net.NetBase.Pt 
{
    public List<st.net.NetBase.get_success_list> get_success_list = new List<st.net.NetBase.get_success_list>();

    public pt_receive_rewards_succeed_d121() 
    {
        Id = 53537;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_receive_rewards_succeed_d121();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        ushort get_success_list_len = reader.Read_ushort();
        get_success_list = new List<st.net.NetBase.get_success_list>();
        for (int get_success_list_index = 0; get_success_list_index < get_success_list_len; get_success_list_index++)
        {
        st.net.NetBase.get_success_list data = new st.net.NetBase.get_success_list();
        data.fromBinary(reader);
        get_success_list.Add(data);
        }
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        ushort get_success_list_len = (ushort)get_success_list.Count;
        writer.write_short(get_success_list_len);
        for (int get_success_list_index = 0; get_success_list_index < get_success_list_len; get_success_list_index++)
        {
        st.net.NetBase.get_success_list data = get_success_list[get_success_list_index];
        data.toBinary(writer);
        }
        return writer.data;
    }

} 

/// <summary>
/// The single byte mutiple_prize precedes the count, so the list count starts at the second byte of
/// the buffer.
/// </summary>
public class pt_recharge_data_d233 : st.net.NetBase.Pt 
{
    public byte	mutiple_prize;
    public List<st.net.NetBase.recharge_list> datas = new List<st.net.NetBase.recharge_list>();

    public pt_recharge_data_d233() 
    {
        Id = 53811;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_recharge_data_d233();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        mutiple_prize = reader.Read_byte();
        // From here the layout matches the list-only messages: a ushort count, then the entries
        // back to back.
        ushort datas_len = reader.Read_ushort();
        datas = new List<st.net.NetBase.recharge_list>();
        for (int datas_index = 0; datas_index < datas_len; datas_index++)
        {
        st.net.NetBase.recharge_list data = new st.net.NetBase.recharge_list();
        data.fromBinary(reader);
        datas.Add(data);
        }
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_byte(mutiple_prize);
        ushort datas_len = (ushort)datas.Count;
        writer.write_short(datas_len);
        for (int datas_index = 0; datas_index < datas_len; datas_index++)
        {
        st.net.NetBase.recharge_list data = datas[datas_index];
        data.toBinary(writer);
        }
        return writer.data;
    }

} 

/// <summary>
/// The body is a single string, with no other fields. Its framing is whatever Read_str and
/// write_str use.
/// </summary>
public class pt_recharge_orderid_d507 : st.net.NetBase.Pt 
{
    public string	orderid;

    public pt_recharge_orderid_d507() 
    {
        Id = 54535;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_recharge_orderid_d507();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        orderid = reader.Read_str();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_str(orderid);
        return writer.data;
    }

} 

/// <summary>
/// Two uints, num then recharge_id. The order is the reverse of how the names might be paired, so
/// keep it as written.
/// </summary>
public class pt_recharge_package_data_d261 : st.net.NetBase.Pt 
{
    public uint	num;
    public uint	recharge_id;

    public pt_recharge_package_data_d261() 
    {
        Id = 53857;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_recharge_package_data_d261();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        num = reader.Read_uint();
        recharge_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(num);
        writer.write_int(recharge_id);
        return writer.data;
    }

} 

/// <summary>
/// rank is a standalone uint read before the list. It is not computed from the list's contents in
/// these methods.
/// </summary>
public class pt_recharge_rank_info_d40a : st.net.NetBase.Pt 
{
    public uint	rank;
    public List<st.net.NetBase.recharge_rank_list> recharge_rank_list = new List<st.net.NetBase.recharge_rank_list>();

    public pt_recharge_rank_info_d40a() 
    {
        Id = 54282;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_recharge_rank_info_d40a();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        rank = reader.Read_uint();
        ushort recharge_rank_list_len = reader.Read_ushort();
        recharge_rank_list = new List<st.net.NetBase.recharge_rank_list>();
        for (int recharge_rank_list_index = 0; recharge_rank_list_index < recharge_rank_list_len; recharge_rank_list_index++)
        {
        st.net.NetBase.recharge_rank_list data = new st.net.NetBase.recharge_rank_list();
        data.fromBinary(reader);
        recharge_rank_list.Add(data);
        }
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(rank);
        ushort recharge_rank_list_len = (ushort)recharge_rank_list.Count;
        writer.write_short(recharge_rank_list_len);
        for (int recharge_rank_list_index = 0; recharge_rank_list_index < recharge_rank_list_len; recharge_rank_list_index++)
        {
        st.net.NetBase.recharge_rank_list data = recharge_rank_list[recharge_rank_list_index];
        data.toBinary(writer);
        }
        return writer.data;
    }

} 

/// <summary>
/// A uint id followed by a string name. The string is last, so nothing after it depends on its
/// length.
/// </summary>
public class pt_recharge_red_packet_d42d : st.net.NetBase.Pt 
{
    public uint	recharge_red_id;
    public string	recharge_red_name;

    public pt_recharge_red_packet_d42d() 
    {
        Id = 54317;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_recharge_red_packet_d42d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        recharge_red_id = reader.Read_uint();
        recharge_red_name = reader.Read_str();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(recharge_red_id);
        writer.write_str(recharge_red_name);
        return writer.data;
    }

} 

/// <summary>
/// Unlike most messages here, recharge_id is a signed int read with Read_int, so decoded values may
/// be negative.
/// </summary>
public class pt_recharge_succ_d232 : st.net.NetBase.Pt 
{
    public int	recharge_id;

    public pt_recharge_succ_d232() 
    {
        Id = 53810;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_recharge_succ_d232();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        recharge_id = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(recharge_id);
        return writer.data;
    }

} 

/// <summary>
/// As in pt_receive_rewards_succeed_d121, the field shares its element type's name. The type is
/// always written with its full path.
/// </summary>
public class pt_recommend_friends_list_d109 : st.net.NetBase.Pt 
{
    public List<st.net.NetBase.relation_info> relation_info = new List<st.net.NetBase.relation_info>();

    public pt_recommend_friends_list_d109() 
    {
        Id = 53513;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_recommend_friends_list_d109();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        ushort relation_info_len = reader.Read_ushort();
        relation_info = new List<st.net.NetBase.relation_info>();
        for (int relation_info_index = 0; relation_info_index < relation_info_len; relation_info_index++)
        {
        st.net.NetBase.relation_info data = new st.net.NetBase.relation_info();
        data.fromBinary(reader);
        relation_info.Add(data);
        }
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        ushort relation_info_len = (ushort)relation_info.Count;
        writer.write_short(relation_info_len);
        for (int relation_info_index = 0; relation_info_index < relation_info_len; relation_info_index++)
        {
        st.net.NetBase.relation_info data = relation_info[relation_info_index];
        data.toBinary(writer);
        }
        return writer.data;
    }

} 

/// <summary>
/// Body is one uint and nothing else.
/// </summary>
public class pt_red_packet_rewards_d190 : st.net.NetBase.Pt 
{
    public uint	packet_rewards_num;

    public pt_red_packet_rewards_d190() 
    {
        Id = 53648;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_red_packet_rewards_d190();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        packet_rewards_num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(packet_rewards_num);
        return writer.data;
    }

} 

/// <summary>
/// Five uints in a fixed order: the surplus time, the packet state, then three guild values. Any
/// reordering would hand each value to the wrong field.
/// </summary>
public class pt_red_packet_surplus_time_d189 : st.net.NetBase.Pt 
{
    public uint	surplus_time;
    public uint	red_packet_state;
    public uint	guild_rank;
    public uint	guild_ranklist_state;
    public uint	guild_payoff_state;

    public pt_red_packet_surplus_time_d189() 
    {
        Id = 53641;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_red_packet_surplus_time_d189();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        surplus_time = reader.Read_uint();
        red_packet_state = reader.Read_uint();
        guild_rank = reader.Read_uint();
        guild_ranklist_state = reader.Read_uint();
        guild_payoff_state = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(surplus_time);
        writer.write_int(red_packet_state);
        writer.write_int(guild_rank);
        writer.write_int(guild_ranklist_state);
        writer.write_int(guild_payoff_state);
        return writer.data;
    }

} 

/// <summary>
/// Message with an empty body, so the Id alone carries its meaning. fromBinary still replaces the
/// reader but reads nothing, and toBinary returns the new writer's data with nothing written.
/// </summary>
public class pt_ref_queue_a10d : st.net.NetBase.Pt 
{

    public pt_ref_queue_a10d() 
    {
        Id = 41229;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_ref_queue_a10d();
    }

    public override void fromBinary(byte[] binary)
    {
        // No field is read, so any bytes in the received buffer are left untouched.
        reader = new st.net.NetBase.ByteReader(binary);
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        return writer.data;
    }

} 

/// <summary>
/// Another empty-body message, handled the same way as pt_ref_queue_a10d: a new reader or writer is
/// created and nothing is read or written.
/// </summary>
public class pt_relogin_account_nofity_d28b : st.net.NetBase.Pt 
{

    public pt_relogin_account_nofity_d28b() 
    {
        Id = 53899;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_relogin_account_nofity_d28b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        return writer.data;
    }

} 

/// <summary>
/// Two signed ints, type then time, read with Read_int, so either may decode as negative.
/// </summary>
public class pt_rent_entourage_d24d : st.net.NetBase.Pt 
{
    public int	type;
    public int	time;

    public pt_rent_entourage_d24d() 
    {
        Id = 53837;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_rent_entourage_d24d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        type = reader.Read_int();
        time = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(type);
        writer.write_int(time);
        return writer.data;
    }

} 

/// <summary>
/// Body is one counted list of rent_entourage_list entries. On each fromBinary call the list is
/// rebuilt from scratch.
/// </summary>
public class pt_rent_entourage_info_d250 : st.net.NetBase.Pt 
{
    public List<st.net.NetBase.rent_entourage_list> datas = new List<st.net.NetBase.rent_entourage_list>();

    public pt_rent_entourage_info_d250() 
    {
        Id = 53840;
    }

    public override st.net.NetBase.Pt createNew()
    {
        return new pt_rent_entourage_info_d250();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new st.net.NetBase.ByteReader(binary);
        ushort datas_len = reader.Read_ushort();
        datas = new List<st.net.NetBase.rent_entourage_list>();
        for (int datas_index = 0; datas_index < datas_len; datas_index++)
        {
        st.net.NetBase.rent_entourage_list data = new st.net.NetBase.rent_entourage_list();
        data.fromBinary(reader);
        datas.Add(data);
        }
    }

    public override byte[] toBinary()
    {
        writer = new st.net.NetBase.ByteWriter();
        // Cast and loop follow the same pattern as the other list messages. The prefix and the
        // number of entries written always agree.
        ushort datas_len = (ushort)datas.Count;
        writer.write_short(datas_len);
        for (int datas_index = 0; datas_index < datas_len; datas_index++)
        {
        st.net.NetBase.rent_entourage_list data = datas[datas_index];
        data.toBinary(writer);
        }
        return writer.data;
    }

} 
