/*
 * Defines network messages that each derive from st.net.NetBase.Pt, with a fixed message id set in
 * the constructor. Each class maps a byte array to public fields and back. fromBinary wraps the
 * bytes in a new ByteReader and reads the fields in a fixed order, and toBinary fills a new
 * ByteWriter in that same order and returns its data. A list travels as a ushort count followed by
 * its elements, and each element reads from or writes to the shared reader or writer, so the
 * cursor has moved past it before the next field. The wire carries no field names or tags, so the
 * read and write sequences must stay in step with each other and with the peer.
 */
using System.Collections.Generic;

using UnityEngine;
using st.net.NetBase;

/// <summary>
/// Message carrying one cd_time value, id 0xd22d.
/// </summary>
public class pt_arena_reflush_cd_d22d : st.net.NetBase.Pt
{
    public pt_arena_reflush_cd_d22d()
    {
        // The id is set only here, so every instance, including those from createNew, carries the
        // same id.
        Id = 0xd22d;
    }
    
    /// <summary>
    /// Returns a fresh, empty instance of the same type whose constructor has already set the id,
    /// ready for fromBinary to fill.
    /// </summary>
    public override Pt createNew()
    {
        return new pt_arena_reflush_cd_d22d();
    }
    #region arg
    public uint cd_time;
    #endregion

    /// <summary>
    /// Replaces the inherited reader with one over this byte array, then reads cd_time as the first
    /// and only field.
    /// </summary>
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        cd_time = reader.Read_uint();
        #endregion

    }

    /// <summary>
    /// Builds a new writer on each call, so calling it twice gives two separate arrays and no state
    /// carries over between them.
    /// </summary>
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        // A uint field goes out through write_int, and fromBinary reads it back with Read_uint.
        writer.write_int(cd_time);
        #endregion
        // The returned array holds exactly what was written since the writer was created above.
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd22e with result, rank, diamond and two sets of prof, lev, name and fighting
/// values, one plain and one with the challed_ prefix.
/// </summary>
public class pt_arena_result_d22e : st.net.NetBase.Pt
{
    public pt_arena_result_d22e()
    {
        Id = 0xd22e;
    }
    
    public override Pt createNew()
    {
        return new pt_arena_result_d22e();
    }
    #region arg
    /// <summary>
    /// The declaration order below matches the order on the wire in both fromBinary and toBinary.
    /// </summary>
    public byte result;
    public ushort curr_rank;
    public ushort to_rank;
    public ushort up_rank;
    public uint diamond;
    public byte prof;
    public ushort lev;
    public string name;
    public uint fighting;
    public byte challed_prof;
    public ushort challed_lev;
    public string challed_name;
    public uint challed_fighting;
    #endregion

    /// <summary>
    /// Reads thirteen fields in sequence, and each read starts where the one before it ended.
    /// </summary>
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // The byte fields, result, prof and challed_prof, are read with Read_byte. The ushort
        // fields are read with Read_ushort.
        result = reader.Read_byte();
        curr_rank = reader.Read_ushort();
        to_rank = reader.Read_ushort();
        up_rank = reader.Read_ushort();
        diamond = reader.Read_uint();
        prof = reader.Read_byte();
        lev = reader.Read_ushort();
        // A string has no fixed size, so the fields after name are located only by reading name
        // first. Reordering this line would shift every later field.
        name = reader.Read_str();
        fighting = reader.Read_uint();
        challed_prof = reader.Read_byte();
        challed_lev = reader.Read_ushort();
        challed_name = reader.Read_str();
        challed_fighting = reader.Read_uint();
        #endregion

    }

    /// <summary>
    /// Writes in the same order fromBinary reads. ushort values go through write_short and uint
    /// values through write_int.
    /// </summary>
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_byte(result);
        writer.write_short(curr_rank);
        writer.write_short(to_rank);
        writer.write_short(up_rank);
        writer.write_int(diamond);
        writer.write_byte(prof);
        writer.write_short(lev);
        // The second string, challed_name, is written further down between challed_lev and
        // challed_fighting, matching the read side.
        writer.write_str(name);
        writer.write_int(fighting);
        writer.write_byte(challed_prof);
        writer.write_short(challed_lev);
        writer.write_str(challed_name);
        writer.write_int(challed_fighting);
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd179 holding one list of atlas_team_list entries. The field has the same name as
/// its element type.
/// </summary>
public class pt_atlas_team_info_d179 : st.net.NetBase.Pt
{
    public pt_atlas_team_info_d179()
    {
        Id = 0xd179;
    }
    
    public override Pt createNew()
    {
        return new pt_atlas_team_info_d179();
    }
    #region arg
    /// <summary>
    /// Starts as an empty list, so toBinary on a new instance writes a count of 0 and no elements.
    /// </summary>
    public List<atlas_team_list> atlas_team_list = new List<atlas_team_list>();
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // The count comes first. A count of 0 leaves the list empty and reads nothing more.
        ushort atlasteamlistLen = reader.Read_ushort();
        // Replaces any earlier list, so entries from a previous fromBinary call do not carry over.
        atlas_team_list = new List<atlas_team_list>();
        for(int atlasteamlistIndex =0;atlasteamlistIndex < atlasteamlistLen;atlasteamlistIndex++)
        {
          atlas_team_list _temp = new atlas_team_list();
            // The element reads from the shared reader, so the next element starts right where
            // this one stops.
            _temp.fromBinary(reader);
            atlas_team_list.Add(_temp);
        }
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        // The cast to ushort keeps only the low 16 bits in an unchecked context. For example,
        // 65,537 entries give a count of 1, and the loop below then writes just the first entry,
        // so the prefix and the body still agree.
        ushort atlasteamlistLen = (ushort)atlas_team_list.Count;
        writer.write_short(atlasteamlistLen);
        for(int atlasteamlistIndex =0;atlasteamlistIndex < atlasteamlistLen;atlasteamlistIndex++)
        {
          atlas_team_list temp = atlas_team_list[atlasteamlistIndex];
          // Each element appends to the same writer, so its bytes follow the count or the previous
          // element directly.
          temp.toBinary(writer);
            }
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd429 holding a count-prefixed list of auction_shop_list entries, built the same way
/// as the list messages above.
/// </summary>
public class pt_auction_shop_d429 : st.net.NetBase.Pt
{
    public pt_auction_shop_d429()
    {
        Id = 0xd429;
    }
    
    public override Pt createNew()
    {
        return new pt_auction_shop_d429();
    }
    #region arg
    public List<auction_shop_list> auction_shop_list = new List<auction_shop_list>();
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // The list is rebuilt from scratch: the ushort count is read first, then that many
        // elements are read in order.
        ushort auctionshoplistLen = reader.Read_ushort();
        auction_shop_list = new List<auction_shop_list>();
        for(int auctionshoplistIndex =0;auctionshoplistIndex < auctionshoplistLen;auctionshoplistIndex++)
        {
          auction_shop_list _temp = new auction_shop_list();
            _temp.fromBinary(reader);
            auction_shop_list.Add(_temp);
        }
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        // Counts above 65,535 are reduced by the ushort cast in the same way as in the other list
        // messages.
        ushort auctionshoplistLen = (ushort)auction_shop_list.Count;
        writer.write_short(auctionshoplistLen);
        for(int auctionshoplistIndex =0;auctionshoplistIndex < auctionshoplistLen;auctionshoplistIndex++)
        {
          auction_shop_list temp = auction_shop_list[auctionshoplistIndex];
          temp.toBinary(writer);
            }
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd27b holding a list of id_list elements in the pets field.
/// </summary>
public class pt_auto_open_pet_info_d27b : st.net.NetBase.Pt
{
    public pt_auto_open_pet_info_d27b()
    {
        Id = 0xd27b;
    }
    
    public override Pt createNew()
    {
        return new pt_auto_open_pet_info_d27b();
    }
    #region arg
    public List<id_list> pets = new List<id_list>();
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // With a count of N, N id_list elements are read back to back from the same reader.
        ushort petsLen = reader.Read_ushort();
        pets = new List<id_list>();
        for(int petsIndex =0;petsIndex < petsLen;petsIndex++)
        {
          id_list _temp = new id_list();
            _temp.fromBinary(reader);
            pets.Add(_temp);
        }
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        // pets must not be null here. It starts as an empty list and fromBinary always assigns a
        // new one.
        ushort petsLen = (ushort)pets.Count;
        writer.write_short(petsLen);
        for(int petsIndex =0;petsIndex < petsLen;petsIndex++)
        {
          id_list temp = pets[petsIndex];
          temp.toBinary(writer);
            }
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd140 with a single ushort, backpack_lev.
/// </summary>
public class pt_backpack_upgrade_d140 : st.net.NetBase.Pt
{
    public pt_backpack_upgrade_d140()
    {
        Id = 0xd140;
    }
    
    public override Pt createNew()
    {
        return new pt_backpack_upgrade_d140();
    }
    #region arg
    public ushort backpack_lev;
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // The only field, read with Read_ushort and written back with write_short.
        backpack_lev = reader.Read_ushort();
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_short(backpack_lev);
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd280 holding a list of battle_front_boss_stat entries in infos.
/// </summary>
public class pt_battle_front_boss_stat_d280 : st.net.NetBase.Pt
{
    public pt_battle_front_boss_stat_d280()
    {
        Id = 0xd280;
    }
    
    public override Pt createNew()
    {
        return new pt_battle_front_boss_stat_d280();
    }
    #region arg
    public List<battle_front_boss_stat> infos = new List<battle_front_boss_stat>();
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // Elements are read in wire order and added in that order, so infos[0] is the first one
        // sent.
        ushort infosLen = reader.Read_ushort();
        infos = new List<battle_front_boss_stat>();
        for(int infosIndex =0;infosIndex < infosLen;infosIndex++)
        {
          battle_front_boss_stat _temp = new battle_front_boss_stat();
            _temp.fromBinary(reader);
            infos.Add(_temp);
        }
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        ushort infosLen = (ushort)infos.Count;
        writer.write_short(infosLen);
        for(int infosIndex =0;infosIndex < infosLen;infosIndex++)
        {
          battle_front_boss_stat temp = infos[infosIndex];
          temp.toBinary(writer);
            }
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd181 holding a list of blacklist_list entries. The field has the same name as its
/// element type.
/// </summary>
public class pt_blacklist_info_d181 : st.net.NetBase.Pt
{
    public pt_blacklist_info_d181()
    {
        Id = 0xd181;
    }
    
    public override Pt createNew()
    {
        return new pt_blacklist_info_d181();
    }
    #region arg
    public List<blacklist_list> blacklist_list = new List<blacklist_list>();
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // Read the same way as the other list messages: a count, then the elements each consuming
        // their own bytes.
        ushort blacklistlistLen = reader.Read_ushort();
        blacklist_list = new List<blacklist_list>();
        for(int blacklistlistIndex =0;blacklistlistIndex < blacklistlistLen;blacklistlistIndex++)
        {
          blacklist_list _temp = new blacklist_list();
            _temp.fromBinary(reader);
            blacklist_list.Add(_temp);
        }
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        ushort blacklistlistLen = (ushort)blacklist_list.Count;
        writer.write_short(blacklistlistLen);
        for(int blacklistlistIndex =0;blacklistlistIndex < blacklistlistLen;blacklistlistIndex++)
        {
          blacklist_list temp = blacklist_list[blacklistlistIndex];
          temp.toBinary(writer);
            }
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd227 with a boss list followed by a boss_time value.
/// </summary>
public class pt_boss_info_d227 : st.net.NetBase.Pt
{
    public pt_boss_info_d227()
    {
        Id = 0xd227;
    }
    
    public override Pt createNew()
    {
        return new pt_boss_info_d227();
    }
    #region arg
    /// <summary>
    /// boss_time is declared before the list but comes after it on the wire.
    /// </summary>
    public uint boss_time;
    public List<boss_ex_info> boss_list = new List<boss_ex_info>();
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // The list comes first in both directions, so boss_time can only be found once every
        // boss_ex_info element has been read.
        ushort bosslistLen = reader.Read_ushort();
        boss_list = new List<boss_ex_info>();
        for(int bosslistIndex =0;bosslistIndex < bosslistLen;bosslistIndex++)
        {
          boss_ex_info _temp = new boss_ex_info();
            _temp.fromBinary(reader);
            boss_list.Add(_temp);
        }
        // Read only after the loop. Moving this line above the list would read the count bytes as
        // boss_time.
        boss_time = reader.Read_uint();
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        ushort bosslistLen = (ushort)boss_list.Count;
        writer.write_short(bosslistLen);
        for(int bosslistIndex =0;bosslistIndex < bosslistLen;bosslistIndex++)
        {
          boss_ex_info temp = boss_list[bosslistIndex];
          temp.toBinary(writer);
            }
        // Written after all elements, matching where fromBinary reads it.
        writer.write_int(boss_time);
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd228 with boss_id, demage, rank and a trailing list of item_list entries.
/// </summary>
public class pt_boss_win_d228 : st.net.NetBase.Pt
{
    public pt_boss_win_d228()
    {
        Id = 0xd228;
    }
    
    public override Pt createNew()
    {
        return new pt_boss_win_d228();
    }
    #region arg
    public uint boss_id;
    public uint demage;
    public byte rank;
    public List<item_list> items = new List<item_list>();
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        boss_id = reader.Read_uint();
        demage = reader.Read_uint();
        rank = reader.Read_byte();
        // The item count comes right after the one-byte rank, and the list closes the message.
        ushort itemsLen = reader.Read_ushort();
        items = new List<item_list>();
        for(int itemsIndex =0;itemsIndex < itemsLen;itemsIndex++)
        {
          item_list _temp = new item_list();
            _temp.fromBinary(reader);
            items.Add(_temp);
        }
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_int(boss_id);
        writer.write_int(demage);
        writer.write_byte(rank);
        // The fixed fields are written first and the count last before the items, the same layout
        // fromBinary expects.
        ushort itemsLen = (ushort)items.Count;
        writer.write_short(itemsLen);
        for(int itemsIndex =0;itemsIndex < itemsLen;itemsIndex++)
        {
          item_list temp = items[itemsIndex];
          temp.toBinary(writer);
            }
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd163 with four uint values, read and written in the same order: buy_coin_num,
/// coin_freetime, buy_exp_num, exp_freetime.
/// </summary>
public class pt_buy_coin_d163 : st.net.NetBase.Pt
{
    public pt_buy_coin_d163()
    {
        Id = 0xd163;
    }
    
    public override Pt createNew()
    {
        return new pt_buy_coin_d163();
    }
    #region arg
    public uint buy_coin_num;
    public uint coin_freetime;
    public uint buy_exp_num;
    public uint exp_freetime;
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        buy_coin_num = reader.Read_uint();
        coin_freetime = reader.Read_uint();
        buy_exp_num = reader.Read_uint();
        exp_freetime = reader.Read_uint();
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_int(buy_coin_num);
        writer.write_int(coin_freetime);
        writer.write_int(buy_exp_num);
        writer.write_int(exp_freetime);
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd197 with call_up_id, a ulong uid, a name string and sceneid.
/// </summary>
public class pt_call_up_info_d197 : st.net.NetBase.Pt
{
    public pt_call_up_info_d197()
    {
        Id = 0xd197;
    }
    
    public override Pt createNew()
    {
        return new pt_call_up_info_d197();
    }
    #region arg
    public uint call_up_id;
    public ulong uid;
    public string name;
    public uint sceneid;
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        call_up_id = reader.Read_uint();
        // uid is the only ulong here. It is read with Read_ulong and written with write_long.
        uid = reader.Read_ulong();
        name = reader.Read_str();
        sceneid = reader.Read_uint();
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_int(call_up_id);
        // name follows uid and precedes sceneid, so sceneid's position depends on the length of
        // name.
        writer.write_long(uid);
        writer.write_str(name);
        writer.write_int(sceneid);
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd26a with four uint counters followed by two byte values.
/// </summary>
public class pt_camp_angle_info_d26a : st.net.NetBase.Pt
{
    public pt_camp_angle_info_d26a()
    {
        Id = 0xd26a;
    }
    
    public override Pt createNew()
    {
        return new pt_camp_angle_info_d26a();
    }
    #region arg
    public uint curr_honor;
    public uint kill_num;
    public uint daily_honor;
    public uint max_honor;
    public byte daily_stat;
    public byte daily_target_stat;
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        curr_honor = reader.Read_uint();
        kill_num = reader.Read_uint();
        daily_honor = reader.Read_uint();
        max_honor = reader.Read_uint();
        // The two byte fields come last, after the four uint reads.
        daily_stat = reader.Read_byte();
        daily_target_stat = reader.Read_byte();
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_int(curr_honor);
        writer.write_int(kill_num);
        writer.write_int(daily_honor);
        writer.write_int(max_honor);
        writer.write_byte(daily_stat);
        writer.write_byte(daily_target_stat);
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd26d with one cd_time value.
/// </summary>
public class pt_camp_call_d26d : st.net.NetBase.Pt
{
    public pt_camp_call_d26d()
    {
        Id = 0xd26d;
    }
    
    public override Pt createNew()
    {
        return new pt_camp_call_d26d();
    }
    #region arg
    /// <summary>
    /// Unlike cd_time in the 0xd22d message, this one is a signed int and is read with Read_int.
    /// </summary>
    public int cd_time;
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // This signed value pairs with write_int in toBinary.
        cd_time = reader.Read_int();
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_int(cd_time);
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd28e with score2, score3, flag2 and flag3, read and written in that order.
/// </summary>
public class pt_camp_flag_report_d28e : st.net.NetBase.Pt
{
    public pt_camp_flag_report_d28e()
    {
        Id = 0xd28e;
    }
    
    public override Pt createNew()
    {
        return new pt_camp_flag_report_d28e();
    }
    #region arg
    public uint score2;
    public uint score3;
    public uint flag2;
    public uint flag3;
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        score2 = reader.Read_uint();
        score3 = reader.Read_uint();
        flag2 = reader.Read_uint();
        flag3 = reader.Read_uint();
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_int(score2);
        writer.write_int(score3);
        writer.write_int(flag2);
        writer.write_int(flag3);
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd28f holding a list of reward_info elements in flags_info.
/// </summary>
public class pt_camp_flag_state_d28f : st.net.NetBase.Pt
{
    public pt_camp_flag_state_d28f()
    {
        Id = 0xd28f;
    }
    
    public override Pt createNew()
    {
        return new pt_camp_flag_state_d28f();
    }
    #region arg
    public List<reward_info> flags_info = new List<reward_info>();
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        // The count and the reward_info elements follow the same layout as the other list
        // messages.
        ushort flagsinfoLen = reader.Read_ushort();
        flags_info = new List<reward_info>();
        for(int flagsinfoIndex =0;flagsinfoIndex < flagsinfoLen;flagsinfoIndex++)
        {
          reward_info _temp = new reward_info();
            _temp.fromBinary(reader);
            flags_info.Add(_temp);
        }
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        ushort flagsinfoLen = (ushort)flags_info.Count;
        writer.write_short(flagsinfoLen);
        for(int flagsinfoIndex =0;flagsinfoIndex < flagsinfoLen;flagsinfoIndex++)
        {
          reward_info temp = flags_info[flagsinfoIndex];
          temp.toBinary(writer);
            }
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd22f with one uint, killed_military.
/// </summary>
public class pt_camp_killed_military_d22f : st.net.NetBase.Pt
{
    public pt_camp_killed_military_d22f()
    {
        Id = 0xd22f;
    }
    
    public override Pt createNew()
    {
        return new pt_camp_killed_military_d22f();
    }
    #region arg
    public uint killed_military;
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        killed_military = reader.Read_uint();
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_int(killed_military);
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd235 with uid, name, a run of byte and ushort fields, and a trailing deputys list.
/// </summary>
public class pt_camp_leader_info_d235 : st.net.NetBase.Pt
{
    public pt_camp_leader_info_d235()
    {
        Id = 0xd235;
    }
    
    public override Pt createNew()
    {
        return new pt_camp_leader_info_d235();
    }
    #region arg
    public ulong uid;
    public string name;
    public byte prof;
    public ushort military_lev;
    public ushort lev;
    public ushort limit_lev;
    public byte can_worship;
    /// <summary>
    /// The list is the last field, so its count is read only after can_worship.
    /// </summary>
    public List<deputy_list> deputys = new List<deputy_list>();
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        uid = reader.Read_ulong();
        name = reader.Read_str();
        prof = reader.Read_byte();
        military_lev = reader.Read_ushort();
        lev = reader.Read_ushort();
        limit_lev = reader.Read_ushort();
        can_worship = reader.Read_byte();
        // Everything before this line is fixed-size apart from name. This count is where the
        // deputy_list elements begin.
        ushort deputysLen = reader.Read_ushort();
        deputys = new List<deputy_list>();
        for(int deputysIndex =0;deputysIndex < deputysLen;deputysIndex++)
        {
          deputy_list _temp = new deputy_list();
            _temp.fromBinary(reader);
            deputys.Add(_temp);
        }
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_long(uid);
        writer.write_str(name);
        writer.write_byte(prof);
        writer.write_short(military_lev);
        writer.write_short(lev);
        writer.write_short(limit_lev);
        writer.write_byte(can_worship);
        // Written after can_worship to match the read order, followed directly by each deputy_list
        // element.
        ushort deputysLen = (ushort)deputys.Count;
        writer.write_short(deputysLen);
        for(int deputysIndex =0;deputysIndex < deputysLen;deputysIndex++)
        {
          deputy_list temp = deputys[deputysIndex];
          temp.toBinary(writer);
            }
        #endregion
        return writer.data;
    }

}

/// <summary>
/// Message id 0xd26f with three byte fields followed by a uint, call_cd.
/// </summary>
public class pt_camp_leader_power_d26f : st.net.NetBase.Pt
{
    public pt_camp_leader_power_d26f()
    {
        Id = 0xd26f;
    }
    
    public override Pt createNew()
    {
        return new pt_camp_leader_power_d26f();
    }
    #region arg
    public byte can_get_reward;
    public byte gag_num;
    public byte can_open_war;
    public uint call_cd;
    #endregion

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        #region code
        can_get_reward = reader.Read_byte();
        gag_num = reader.Read_byte();
        can_open_war = reader.Read_byte();
        // call_cd is read last, after the three single bytes.
        call_cd = reader.Read_uint();
        #endregion

    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        #region code
        writer.write_byte(can_get_reward);
        writer.write_byte(gag_num);
        writer.write_byte(can_open_war);
        writer.write_int(call_cd);
        #endregion
        return writer.data;
    }

}
