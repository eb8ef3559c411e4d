/*
 * Defines the fixed binary records that the network layer reads and writes. Each class holds
 * public fields. Its fromBinary fills them by reading values from a ByteReader in a set order, and
 * its toBinary sends the same fields to a ByteWriter in the same order. No field names or type
 * tags are written, so the order of calls in the two methods is the whole format and must match
 * the other side exactly. create_usr_info and pet_info each carry a list: they write a ushort
 * count, then hand each entry to that entry class's own fromBinary or toBinary on the same reader
 * or writer. Because of this, the records are consumed one after another, and reading one field
 * too many or too few shifts everything read after it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

namespace st.net.NetBase {
    /// <summary>
    ///创建角色
	/// </summary>
	public class create_usr_info
    {
        /// <summary>
        /// Character id, read first as a ulong. It is written with write_long, the writer method
        /// this file pairs with every ulong field.
        /// </summary>
        public ulong id;

        /// <summary>
        /// Character name, decoded with Read_str right after id. It is the only string field in
        /// this record.
        /// </summary>
        public string name;

        /// <summary>
        /// Read and written as a ushort, third on the wire after id and name.
        /// </summary>
        public ushort level;

        /// <summary>
        /// Single byte read just before camp. The two bytes sit together between level and the
        /// equipment count.
        /// </summary>
        public byte prof;

        /// <summary>
        /// Single byte. It is the last scalar before the equipment list's count.
        /// </summary>
        public byte camp;

        /// <summary>
        ///装备列表
        /// </summary>
        public List<equip_id_list> equip_id_list = new List<equip_id_list>();

        /// <summary>
        ///最后一次登陆时间点
        /// </summary>
        public uint last_login_time;

        /// <summary>
        ///时装id
        /// </summary>
        public ushort model_clothes;

        /// <summary>
        /// Ushort that sits on the wire between model_clothes and vip_lev. Both methods reach it
        /// through this., which does not change its order.
        /// </summary>
        public ushort paragon_level;

        /// <summary>
        ///vip等级
        /// </summary>
        public byte vip_lev;

        /// <summary>
        ///创建时间点
        /// </summary>
        public uint create_time;

        /// <summary>
        ///总星星数
        /// </summary>
        public ushort sum_star;

        /// <summary>
        ///翅膀ID
        /// </summary>
        public ushort wing_id;

        /// <summary>
        ///翅膀皮肤ID
        /// </summary>
        public ushort wing_skin_id;

        /// <summary>
        ///魔晶奖励等级
        /// </summary>
        public ushort magic_lev;

        /// <summary>
        ///元素方块ID
        /// </summary>
        public uint stone_id;
        /// <summary>
        /// Overwrites every field in wire order: five scalars, a ushort count, that many
        /// equip_id_list entries, then ten more scalars. Nothing is merged with earlier values, so
        /// decoding twice into one object leaves only the second read.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_ulong();
            name = reader.Read_str();
            level = reader.Read_ushort();
            prof = reader.Read_byte();
            camp = reader.Read_byte();
            // The count is a ushort, so at most 65535 entries can arrive. A count of 0 skips the
            // loop and leaves an empty list.
            ushort equip_id_list_count = reader.Read_ushort();
            // A fresh list replaces the one from the field initializer, so entries from an earlier
            // decode don't survive a second call.
            this.equip_id_list = new List<equip_id_list>();
            for(int i = 0; i < equip_id_list_count; i++)
            {
                    // Each entry reads its own fields from the shared reader. All entries must be
                    // consumed before last_login_time can be read, because it follows the last
                    // entry on the wire.
                    equip_id_list temp_vi = new equip_id_list();
                    temp_vi.fromBinary(reader);
                    this.equip_id_list.Add(temp_vi);
                }            last_login_time = reader.Read_uint();
            model_clothes = reader.Read_ushort();
            this.paragon_level = reader.Read_ushort();
            vip_lev = reader.Read_byte();
            create_time = reader.Read_uint();
            sum_star = reader.Read_ushort();
            wing_id = reader.Read_ushort();
            wing_skin_id = reader.Read_ushort();
            magic_lev = reader.Read_ushort();
            stone_id = reader.Read_uint();
        }

        /// <summary>
        /// Writes the same sequence fromBinary reads. equip_id_list must not be null here, or
        /// reading Count throws before anything past camp is written.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(id);
            writer.write_str(name);
            writer.write_short(level);
            writer.write_byte(prof);
            writer.write_byte(camp);
            // The cast keeps only the low 16 bits in C#'s default unchecked context. For example,
            // 65537 entries give a count of 1.
            ushort equip_id_list_count = (ushort)(this.equip_id_list.Count);
            writer.write_short(equip_id_list_count);
            // The loop runs to the cast count, not to Count, so the number of entries written
            // always equals the prefix. In the 65537 example, only the first entry goes out.
            for(int i = 0; i < equip_id_list_count; i++)
            {
                equip_id_list temp_vi = this.equip_id_list[i];
                temp_vi.toBinary(writer);
            }
            // uint fields go through write_int and ushort fields through write_short, in the same
            // order as the reads above.
            writer.write_int(last_login_time);
            writer.write_short(model_clothes);
            writer.write_short(this.paragon_level);
            writer.write_byte(vip_lev);
            writer.write_int(create_time);
            writer.write_short(sum_star);
            writer.write_short(wing_id);
            writer.write_short(wing_skin_id);
            writer.write_short(magic_lev);
            writer.write_int(stone_id);
        }
    }
}
namespace st.net.NetBase
{
    /// <summary>
    ///属性
	/// </summary>
	public class property
    {
        /// <summary>
        ///属性类型sort
        /// </summary>
        public uint sort;

        /// <summary>
        ///属性类型type
        /// </summary>
        public uint type;

        /// <summary>
        ///属性类型data
        /// </summary>
        public uint data;

        /// <summary>
        ///属性类型exp
        /// </summary>
        public ulong exp;
        /// <summary>
        /// Reads sort, type and data as three uints, then exp as a ulong. toBinary must keep this
        /// order.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            sort = reader.Read_uint();
            type = reader.Read_uint();
            data = reader.Read_uint();
            exp = reader.Read_ulong();
        }

        /// <summary>
        /// Writes the three uints with write_int and exp with write_long, mirroring fromBinary.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(sort);
            writer.write_int(type);
            writer.write_int(data);
            writer.write_long(exp);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///物品数据
	/// </summary>
	public class item_des
    {
        /// <summary>
        ///物品id
        /// </summary>
        public uint id;

        /// <summary>
        ///物品类型
        /// </summary>
        public uint type;

        /// <summary>
        ///物品数目
        /// </summary>
        public ushort num;

        /// <summary>
        ///物品位置
        /// </summary>
        public ushort pos;

        /// <summary>
        ///是否绑定(1,是;0,否)
        /// </summary>
        public byte bind;

        /// <summary>
        /// First of four ushorts read back to back right after bind. Their order equOne to equFour
        /// is part of the format.
        /// </summary>
        public ushort equOne;

        /// <summary>
        /// Second of the four ushorts after bind.
        /// </summary>
        public ushort equTwo;

        /// <summary>
        /// Third of the four ushorts after bind.
        /// </summary>
        public ushort equThree;

        /// <summary>
        /// Fourth of the four ushorts. get_time follows it on the wire.
        /// </summary>
        public ushort equFour;

        /// <summary>
        ///获得时间
        /// </summary>
        public uint get_time;

        /// <summary>
        ///装备已强化到的星星等级
        /// </summary>
        public ushort star;

        /// <summary>
        ///装备已强化到的等级
        /// </summary>
        public ushort lev;

        /// <summary>
        ///突破状态(0为可突破，1为已突破)
        /// </summary>
        public byte break_state;
        /// <summary>
        /// Reads thirteen fields in declaration order. Widths change between uint, ushort and byte,
        /// so each Read call must match the declared type of its field or every later field is
        /// misaligned.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            type = reader.Read_uint();
            num = reader.Read_ushort();
            pos = reader.Read_ushort();
            bind = reader.Read_byte();
            equOne = reader.Read_ushort();
            equTwo = reader.Read_ushort();
            equThree = reader.Read_ushort();
            equFour = reader.Read_ushort();
            get_time = reader.Read_uint();
            star = reader.Read_ushort();
            lev = reader.Read_ushort();
            break_state = reader.Read_byte();
        }

        /// <summary>
        /// Writes the same thirteen fields in the order fromBinary reads them, choosing write_int,
        /// write_short or write_byte by the field's declared width.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(type);
            writer.write_short(num);
            writer.write_short(pos);
            writer.write_byte(bind);
            writer.write_short(equOne);
            writer.write_short(equTwo);
            writer.write_short(equThree);
            writer.write_short(equFour);
            writer.write_int(get_time);
            writer.write_short(star);
            writer.write_short(lev);
            writer.write_byte(break_state);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///掉落物品
	/// </summary>
	public class drop_des
    {
        /// <summary>
        ///物品id
        /// </summary>
        public uint id;

        /// <summary>
        ///拥有者的uid
        /// </summary>
        public ulong owner;

        /// <summary>
        ///物品类型
        /// </summary>
        public uint type;

        /// <summary>
        ///物品数目
        /// </summary>
        public uint num;

        /// <summary>
        /// First of three floats read after num, in x, y, z order.
        /// </summary>
        public float x;

        /// <summary>
        /// Second float, read between x and z.
        /// </summary>
        public float y;

        /// <summary>
        /// Third float and the last field of the record.
        /// </summary>
        public float z;
        /// <summary>
        /// Reads id, owner as a ulong, type and num as uints, then the three floats.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            owner = reader.Read_ulong();
            type = reader.Read_uint();
            num = reader.Read_uint();
            x = reader.Read_float();
            y = reader.Read_float();
            z = reader.Read_float();
        }

        /// <summary>
        /// Mirrors fromBinary. owner goes through write_long and the floats through write_float.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_long(owner);
            writer.write_int(type);
            writer.write_int(num);
            writer.write_float(x);
            writer.write_float(y);
            writer.write_float(z);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///迷失遗忘列表
	/// </summary>
	public class lost_list
    {
        /// <summary>
        ///迷失ID
        /// </summary>
        public uint lost_id;

        /// <summary>
        ///山海经ID
        /// </summary>
        public uint skill_id;

        /// <summary>
        ///山海经等级
        /// </summary>
        public uint skill_lev;

        /// <summary>
        ///山海经该批次保存等级
        /// </summary>
        public uint lev;

        /// <summary>
        ///山海经碎片数
        /// </summary>
        public uint debris_num;

        /// <summary>
        ///山海经恢复花费石
        /// </summary>
        public uint recover_lev;
        /// <summary>
        /// Reads six uints in declaration order. Every field is the same width, so only their order
        /// tells them apart on the wire.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            lost_id = reader.Read_uint();
            skill_id = reader.Read_uint();
            skill_lev = reader.Read_uint();
            lev = reader.Read_uint();
            debris_num = reader.Read_uint();
            recover_lev = reader.Read_uint();
        }

        /// <summary>
        /// Writes the six uints through write_int in the same order fromBinary reads them.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(lost_id);
            writer.write_int(skill_id);
            writer.write_int(skill_lev);
            writer.write_int(lev);
            writer.write_int(debris_num);
            writer.write_int(recover_lev);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///山海经技能数据
	/// </summary>
	public class skill_list
    {
        /// <summary>
        ///技能id
        /// </summary>
        public uint skillId;

        /// <summary>
        ///激活类型
        /// </summary>
        public uint activateType;

        /// <summary>
        ///技能等级(下标从0开始)
        /// </summary>
        public ushort skillLev;

        /// <summary>
        ///符文id
        /// </summary>
        public uint runeId;
        /// <summary>
        /// Reads three uints with the ushort skillLev between activateType and runeId. That
        /// narrower field in the middle must be read with Read_ushort for runeId to line up.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            skillId = reader.Read_uint();
            activateType = reader.Read_uint();
            skillLev = reader.Read_ushort();
            runeId = reader.Read_uint();
        }

        /// <summary>
        /// Mirrors fromBinary, writing skillLev with write_short between the write_int calls.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(skillId);
            writer.write_int(activateType);
            writer.write_short(skillLev);
            writer.write_int(runeId);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///属性列表
	/// </summary>
	public class property_list
    {
        /// <summary>
        ///属性ID
        /// </summary>
        public uint propertyId;

        /// <summary>
        ///属性值
        /// </summary>
        public uint propertyVal;
        /// <summary>
        /// Reads propertyId, then propertyVal, both as uints.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            propertyId = reader.Read_uint();
            propertyVal = reader.Read_uint();
        }

        /// <summary>
        /// Writes propertyId, then propertyVal, in the order fromBinary expects.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(propertyId);
            writer.write_int(propertyVal);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///侍妖列表
	/// </summary>
	public class entourage_list
    {
        /// <summary>
        ///配表ID
        /// </summary>
        public ushort etype;

        /// <summary>
        ///战力
        /// </summary>
        public uint fighting;

        /// <summary>
        ///等级
        /// </summary>
        public ushort lev;

        /// <summary>
        ///食物id
        /// </summary>
        public uint itemType;

        /// <summary>
        ///食物数量
        /// </summary>
        public uint itemVal;

        /// <summary>
        ///星级(0代表普通，大于0代表灵兽)
        /// </summary>
        public ushort estar;

        /// <summary>
        ///出战状态(0为存根，1为出战)
        /// </summary>
        public byte fightType;

        /// <summary>
        ///喂食后的经验值
        /// </summary>
        public uint exp;
        /// <summary>
        /// Reads eight fields. etype, lev and estar are ushorts, fightType is a byte, and the rest
        /// are uints, all in declaration order.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            etype = reader.Read_ushort();
            fighting = reader.Read_uint();
            lev = reader.Read_ushort();
            itemType = reader.Read_uint();
            itemVal = reader.Read_uint();
            estar = reader.Read_ushort();
            fightType = reader.Read_byte();
            exp = reader.Read_uint();
        }

        /// <summary>
        /// Mirrors fromBinary field for field, matching each writer call to the field's width.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_short(etype);
            writer.write_int(fighting);
            writer.write_short(lev);
            writer.write_int(itemType);
            writer.write_int(itemVal);
            writer.write_short(estar);
            writer.write_byte(fightType);
            writer.write_int(exp);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///任务列表
	/// </summary>
	public class task_list_info
    {
        /// <summary>
        ///任务ID
        /// </summary>
        public ushort taskid;

        /// <summary>
        ///任务步骤
        /// </summary>
        public ushort taskstep;

        /// <summary>
        ///任务状态
        /// </summary>
        public byte state;

        /// <summary>
        ///任务数量
        /// </summary>
        public ushort c1_num;

        /// <summary>
        ///任务数量
        /// </summary>
        public ushort c2_num;

        /// <summary>
        ///任务数量
        /// </summary>
        public ushort c3_num;
        /// <summary>
        /// Reads taskid and taskstep as ushorts, state as one byte, then the three c*_num counters
        /// as ushorts.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            taskid = reader.Read_ushort();
            taskstep = reader.Read_ushort();
            state = reader.Read_byte();
            c1_num = reader.Read_ushort();
            c2_num = reader.Read_ushort();
            c3_num = reader.Read_ushort();
        }

        /// <summary>
        /// Writes the same six fields in the order fromBinary reads them.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_short(taskid);
            writer.write_short(taskstep);
            writer.write_byte(state);
            writer.write_short(c1_num);
            writer.write_short(c2_num);
            writer.write_short(c3_num);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///一般技能列表
	/// </summary>
	public class normal_skill_list
    {
        /// <summary>
        ///技能ID
        /// </summary>
        public uint skill_id;

        /// <summary>
        ///技能等级
        /// </summary>
        public uint skill_lev;

        /// <summary>
        ///符文一
        /// </summary>
        public uint rune_one;

        /// <summary>
        ///符文二
        /// </summary>
        public uint rune_two;

        /// <summary>
        ///符文三
        /// </summary>
        public uint rune_three;

        /// <summary>
        ///符文四
        /// </summary>
        public uint rune_four;

        /// <summary>
        ///符文五
        /// </summary>
        public uint rune_five;

        /// <summary>
        ///符文六
        /// </summary>
        public uint rune_six;

        /// <summary>
        ///使用1为主动技能，0为被动技能
        /// </summary>
        public uint rune_use;
        /// <summary>
        /// Reads nine uints: skill id and level, the six rune slots from one to six, then rune_use.
        /// The rune slots are told apart only by position.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            skill_id = reader.Read_uint();
            skill_lev = reader.Read_uint();
            rune_one = reader.Read_uint();
            rune_two = reader.Read_uint();
            rune_three = reader.Read_uint();
            rune_four = reader.Read_uint();
            rune_five = reader.Read_uint();
            rune_six = reader.Read_uint();
            rune_use = reader.Read_uint();
        }

        /// <summary>
        /// Writes the nine uints through write_int in the order fromBinary expects.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(skill_id);
            writer.write_int(skill_lev);
            writer.write_int(rune_one);
            writer.write_int(rune_two);
            writer.write_int(rune_three);
            writer.write_int(rune_four);
            writer.write_int(rune_five);
            writer.write_int(rune_six);
            writer.write_int(rune_use);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///场景侍妖
	/// </summary>
	public class scene_entourage
    {
        /// <summary>
        ///侍妖ID
        /// </summary>
        public uint eid;

        /// <summary>
        ///类型
        /// </summary>
        public ushort type;

        /// <summary>
        ///当前等级
        /// </summary>
        public ushort level;

        /// <summary>
        ///当前星级
        /// </summary>
        public byte star;

        /// <summary>
        /// Float read right after star and before the three coordinates.
        /// </summary>
        public float dir;

        /// <summary>
        /// First of the three floats following dir.
        /// </summary>
        public float x;

        /// <summary>
        /// Second of the three floats following dir.
        /// </summary>
        public float y;

        /// <summary>
        /// Third float. owner follows it on the wire.
        /// </summary>
        public float z;

        /// <summary>
        ///主人uid
        /// </summary>
        public ulong owner;

        /// <summary>
        ///主人的名字
        /// </summary>
        public string owner_name;

        /// <summary>
        ///阵营
        /// </summary>
        public byte camp;

        /// <summary>
        ///当前血量值
        /// </summary>
        public uint hp;

        /// <summary>
        ///最大血量
        /// </summary>
        public uint max_hp;
        /// <summary>
        /// Reads thirteen fields: id, type, level, star, four floats, owner uid and name, camp,
        /// then hp and max_hp. owner_name is the only variable-length field.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            eid = reader.Read_uint();
            type = reader.Read_ushort();
            level = reader.Read_ushort();
            star = reader.Read_byte();
            dir = reader.Read_float();
            x = reader.Read_float();
            y = reader.Read_float();
            z = reader.Read_float();
            owner = reader.Read_ulong();
            owner_name = reader.Read_str();
            camp = reader.Read_byte();
            hp = reader.Read_uint();
            max_hp = reader.Read_uint();
        }

        /// <summary>
        /// Mirrors fromBinary. The string owner_name goes through write_str between owner and camp.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(eid);
            writer.write_short(type);
            writer.write_short(level);
            writer.write_byte(star);
            writer.write_float(dir);
            writer.write_float(x);
            writer.write_float(y);
            writer.write_float(z);
            writer.write_long(owner);
            writer.write_str(owner_name);
            writer.write_byte(camp);
            writer.write_int(hp);
            writer.write_int(max_hp);
        }

    }

}
namespace st.net.NetBase {
	/// <summary>
	/// Record of two uints with no other members beyond the pair of binary methods.
	/// </summary>
	public class mastery_list
    {
        /// <summary>
        /// First uint on the wire.
        /// </summary>
        public uint mastery_id;

        /// <summary>
        /// Second uint on the wire.
        /// </summary>
        public uint mastery_lev;
        /// <summary>
        /// Reads mastery_id, then mastery_lev.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            mastery_id = reader.Read_uint();
            mastery_lev = reader.Read_uint();
        }

        /// <summary>
        /// Writes mastery_id, then mastery_lev.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(mastery_id);
            writer.write_int(mastery_lev);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///玩家装备列表
	/// </summary>
	public class usr_equip_list
    {
        /// <summary>
        ///用户UID
        /// </summary>
        public ulong uid;

        /// <summary>
        ///装备ID
        /// </summary>
        public uint equip_id;
        /// <summary>
        /// Reads uid as a ulong, then equip_id as a uint.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            equip_id = reader.Read_uint();
        }

        /// <summary>
        /// Writes uid with write_long, then equip_id with write_int.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_int(equip_id);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///通用id列表
	/// </summary>
	public class equip_id_list
    {
        /// <summary>
        ///装备ID
        /// </summary>
        public uint equip_id;
        /// <summary>
        /// Reads a single uint. create_usr_info calls this once per list entry, on the same reader,
        /// during its own decode.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            equip_id = reader.Read_uint();
        }

        /// <summary>
        /// Writes the single uint. create_usr_info calls this for each list entry after writing the
        /// count.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(equip_id);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///通用装备列表
	/// </summary>
	public class equip_id_state_list
    {
        /// <summary>
        ///装备ID
        /// </summary>
        public uint equip_id;

        /// <summary>
        ///装备洗练状态(0为可洗练，1为已洗练)
        /// </summary>
        public uint equip_state;
        /// <summary>
        /// Reads equip_id, then equip_state, both uints.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            equip_id = reader.Read_uint();
            equip_state = reader.Read_uint();
        }

        /// <summary>
        /// Writes equip_id, then equip_state, in the order fromBinary reads them.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(equip_id);
            writer.write_int(equip_state);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///玩家宠物相关信息
	/// </summary>
	public class pet_info
    {
        /// <summary>
        ///配表ID
        /// </summary>
        public uint config_id;

        /// <summary>
        ///技能书列表
        /// </summary>
        public List<pet_skill_books> books = new List<pet_skill_books>();
        /// <summary>
        /// Reads config_id, a ushort count, then that many pet_skill_books entries, which are the
        /// last thing in this record.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            config_id = reader.Read_uint();
            // The count is a ushort. A value of 0 skips the loop and leaves books empty.
            ushort books_count = reader.Read_ushort();
            // Replaces the initializer's list, so a second decode into the same object does not
            // append to the first one's books.
            books = new List<pet_skill_books>();
            for(int i = 0; i < books_count; i++)
            {
                    // Each book reads its two uints from the shared reader in turn.
                    pet_skill_books temp_vi = new pet_skill_books();
                    temp_vi.fromBinary(reader);
                    books.Add(temp_vi);
                }        }

        /// <summary>
        /// Writes config_id, then the count, then each book. books must not be null, or Count
        /// throws after config_id is already written.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(config_id);
            // The cast keeps the low 16 bits of Count. For example, 65536 books give a count of 0.
            ushort books_count = (ushort)(books.Count);
            writer.write_short(books_count);
            // The loop runs to the cast count, so the number of books written equals the prefix
            // even when Count exceeds 65535.
            for(int i = 0; i < books_count; i++)
            {
                pet_skill_books temp_vi = books[i];
                temp_vi.toBinary(writer);
            }        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///宠物技能书数据
	/// </summary>
	public class pet_skill_books
    {
        /// <summary>
        ///communal_id
        /// </summary>
        public uint id;

        /// <summary>
        ///是否开启
        /// </summary>
        public uint book;
        /// <summary>
        /// Reads id, then book, both as uints. pet_info calls this once per entry.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            book = reader.Read_uint();
        }

        /// <summary>
        /// Writes id, then book, in the order fromBinary reads them.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(book);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///宠物图鉴信息
	/// </summary>
	public class pet_coll_info
    {
        /// <summary>
        ///配表ID
        /// </summary>
        public uint config_id;

        /// <summary>
        ///收集数量
        /// </summary>
        public uint coll_num;
        /// <summary>
        /// Reads config_id, then coll_num, both uints.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            config_id = reader.Read_uint();
            coll_num = reader.Read_uint();
        }

        /// <summary>
        /// Writes config_id, then coll_num, mirroring fromBinary.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(config_id);
            writer.write_int(coll_num);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///宠物列表
	/// </summary>
	public class pet_list
    {
        /// <summary>
        ///唯一ID
        /// </summary>
        public ulong uid;

        /// <summary>
        ///宠物配表id
        /// </summary>
        public uint pet_id;

        /// <summary>
        ///战斗类型
        /// </summary>
        public uint pet_type;
        /// <summary>
        /// Reads uid as a ulong, then pet_id and pet_type as uints.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            pet_id = reader.Read_uint();
            pet_type = reader.Read_uint();
        }

        /// <summary>
        /// Writes uid with write_long, then the two uints with write_int.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_int(pet_id);
            writer.write_int(pet_type);
        }
    }
}
namespace st.net.NetBase
{
    /// <summary>
    ///回收列表
	/// </summary>
	public class recycle_list
    {
        /// <summary>
        ///物品ID
        /// </summary>
        public uint item_id;

        /// <summary>
        ///物品数量
        /// </summary>
        public uint item_num;

        /// <summary>
        /// Reads item_id, then item_num, as uints. This is the same layout item_list uses.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            item_id = reader.Read_uint();
            item_num = reader.Read_uint();
        }

        /// <summary>
        /// Writes item_id, then item_num, mirroring fromBinary.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(item_id);
            writer.write_int(item_num);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///日常列表
	/// </summary>
	public class activity_info {
        /// <summary>
        ///正在进行的日常ID
        /// </summary>
        public uint activity_id;

        /// <summary>
        ///这个日常的结束时间
        /// </summary>
        public uint activity_time;
        /// <summary>
        /// Reads activity_id, then activity_time, both uints.
        /// </summary>
        public void fromBinary(ByteReader reader) {
            activity_id = reader.Read_uint();
            activity_time = reader.Read_uint();
        }

        /// <summary>
        /// Writes activity_id, then activity_time, in the same order.
        /// </summary>
        public void toBinary(ByteWriter writer) {
            writer.write_int(activity_id);
            writer.write_int(activity_time);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///好友数据结构
	/// </summary>
	public class friends_info
    {
        /// <summary>
        ///玩家UID
        /// </summary>
        public ulong uid;

        /// <summary>
        ///玩家等级
        /// </summary>
        public ushort lev;

        /// <summary>
        ///玩家阵营
        /// </summary>
        public byte camp;

        /// <summary>
        ///玩家职业
        /// </summary>
        public byte prof;

        /// <summary>
        ///玩家
        /// </summary>
        public string name;

        /// <summary>
        ///玩家是否在线
        /// </summary>
        public byte state;

        /// <summary>
        ///被点赞数
        /// </summary>
        public ushort by_thumb_up;

        /// <summary>
        ///点赞数
        /// </summary>
        public ushort thumb_up;

        /// <summary>
        ///当前场景的ID
        /// </summary>
        public uint scene_id;

        /// <summary>
        ///VIP星级
        /// </summary>
        public byte vip;

        /// <summary>
        ///战斗力
        /// </summary>
        public uint fighting;

        /// <summary>
        /// Reads eleven fields, with the name string between prof and state. The two thumb-up
        /// ushorts come right after state. Their presence is what separates this layout from
        /// enemy_info, whose fields otherwise match, so the two records cannot decode each other's
        /// bytes.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            lev = reader.Read_ushort();
            camp = reader.Read_byte();
            prof = reader.Read_byte();
            name = reader.Read_str();
            state = reader.Read_byte();
            by_thumb_up = reader.Read_ushort();
            thumb_up = reader.Read_ushort();
            scene_id = reader.Read_uint();
            vip = reader.Read_byte();
            fighting = reader.Read_uint();
        }

        /// <summary>
        /// Writes the eleven fields in the order fromBinary reads them, including by_thumb_up
        /// before thumb_up.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_short(lev);
            writer.write_byte(camp);
            writer.write_byte(prof);
            writer.write_str(name);
            writer.write_byte(state);
            writer.write_short(by_thumb_up);
            writer.write_short(thumb_up);
            writer.write_int(scene_id);
            writer.write_byte(vip);
            writer.write_int(fighting);
        }
    }
}
namespace st.net.NetBase
{
    /// <summary>
    ///物品列表对象
	/// </summary>
	public class item_list
    {
        /// <summary>
        ///物品ID
        /// </summary>
        public uint item_id;

        /// <summary>
        ///物品数量
        /// </summary>
        public uint item_num;

        /// <summary>
        /// Reads item_id, then item_num, as uints. The layout is identical to recycle_list.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            item_id = reader.Read_uint();
            item_num = reader.Read_uint();
        }

        /// <summary>
        /// Writes item_id, then item_num, mirroring fromBinary.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(item_id);
            writer.write_int(item_num);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///最近联系人
	/// </summary>
	public class history_info_list
    {
        /// <summary>
        ///玩家唯一标识
        /// </summary>
        public ulong uid;

        /// <summary>
        ///玩家的名字
        /// </summary>
        public string object_name;

        /// <summary>
        ///玩家等级
        /// </summary>
        public ushort lev;

        /// <summary>
        ///vip 星级
        /// </summary>
        public byte vip;

        /// <summary>
        ///玩家职业
        /// </summary>
        public byte prof;

        /// <summary>
        ///是否是好友（1：是，0：不是）
        /// </summary>
        public byte friend_state;

        /// <summary>
        /// Reads uid, the name string, lev as a ushort, then vip, prof and friend_state as single
        /// bytes.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            object_name = reader.Read_str();
            lev = reader.Read_ushort();
            vip = reader.Read_byte();
            prof = reader.Read_byte();
            friend_state = reader.Read_byte();
        }

        /// <summary>
        /// Writes the same six fields in order. The string goes through write_str right after uid.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_str(object_name);
            writer.write_short(lev);
            writer.write_byte(vip);
            writer.write_byte(prof);
            writer.write_byte(friend_state);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///被复仇列表
	/// </summary>
	public class enemy_info
    {
        /// <summary>
        ///玩家UID
        /// </summary>
        public ulong uid;

        /// <summary>
        ///玩家等级
        /// </summary>
        public ushort lev;

        /// <summary>
        ///玩家阵营
        /// </summary>
        public byte camp;

        /// <summary>
        ///玩家职业
        /// </summary>
        public byte prof;

        /// <summary>
        ///玩家
        /// </summary>
        public string name;

        /// <summary>
        ///玩家是否在线
        /// </summary>
        public byte state;

        /// <summary>
        ///当前场景的ID
        /// </summary>
        public uint scene_id;

        /// <summary>
        ///VIP星级
        /// </summary>
        public byte vip;

        /// <summary>
        ///战斗力
        /// </summary>
        public uint fighting;

        /// <summary>
        /// Reads nine fields in the friends_info order but without the two thumb-up counters, so
        /// scene_id follows state directly.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            lev = reader.Read_ushort();
            camp = reader.Read_byte();
            prof = reader.Read_byte();
            name = reader.Read_str();
            state = reader.Read_byte();
            scene_id = reader.Read_uint();
            vip = reader.Read_byte();
            fighting = reader.Read_uint();
        }

        /// <summary>
        /// Writes the nine fields in the order fromBinary reads them. No thumb-up values are
        /// written between state and scene_id.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_short(lev);
            writer.write_byte(camp);
            writer.write_byte(prof);
            writer.write_str(name);
            writer.write_byte(state);
            writer.write_int(scene_id);
            writer.write_byte(vip);
            writer.write_int(fighting);
        }
    }
}
namespace st.net.NetBase
{
    /// <summary>
    ///副本进入次数
	/// </summary>
	public class copy_times
    {
        /// <summary>
        /// Ushort read before times.
        /// </summary>
        public ushort group_id;

        /// <summary>
        ///用户已经进入过的次数
        /// </summary>
        public byte times;

        /// <summary>
        /// Reads group_id as a ushort, then times as one byte.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            group_id = reader.Read_ushort();
            times = reader.Read_byte();
        }

        /// <summary>
        /// Writes group_id with write_short, then times with write_byte.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_short(group_id);
            writer.write_byte(times);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///获取成功事件列表
	/// </summary>
	public class get_success_list
    {
        /// <summary>
        ///事件类型，见alg_action中的global_trigger_id定义
        /// </summary>
        public ulong success_action;

        /// <summary>
        ///VIP的配置ID，自定义的VIP1-8的ID，1到8级
        /// </summary>
        public ulong success_data;
        /// <summary>
        /// Reads success_action, then success_data, each as a ulong.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            success_action = reader.Read_ulong();
            success_data = reader.Read_ulong();
        }

        /// <summary>
        /// Writes both ulongs through write_long, success_action first.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(success_action);
            writer.write_long(success_data);
        }

    }

}
namespace st.net.NetBase {
    /// <summary>
    ///好友信息
	/// </summary>
	public class relation_info
    {
        /// <summary>
        ///玩家角色的UID
        /// </summary>
        public ulong uid;

        /// <summary>
        ///玩家角色的级别
        /// </summary>
        public uint lev;

        /// <summary>
        ///玩家角色的阵营
        /// </summary>
        public uint camp;

        /// <summary>
        ///玩家角色的职业
        /// </summary>
        public uint prof;

        /// <summary>
        ///玩家角色的VIP星级
        /// </summary>
        public uint vip;

        /// <summary>
        ///玩家角色的战力
        /// </summary>
        public uint fighting;

        /// <summary>
        ///玩家角色的所在仙盟
        /// </summary>
        public uint gs;

        /// <summary>
        ///玩家角色的名字，3.0后重载
        /// </summary>
        public string name;

        /// <summary>
        /// Reads uid, six uints, then name last. Unlike friends_info, lev, camp, prof and vip are
        /// uints here, so the same values take different widths in the two records.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            lev = reader.Read_uint();
            camp = reader.Read_uint();
            prof = reader.Read_uint();
            vip = reader.Read_uint();
            fighting = reader.Read_uint();
            gs = reader.Read_uint();
            name = reader.Read_str();
        }

        /// <summary>
        /// Writes uid, the six uints, then name, in the order fromBinary reads them.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_int(lev);
            writer.write_int(camp);
            writer.write_int(prof);
            writer.write_int(vip);
            writer.write_int(fighting);
            writer.write_int(gs);
            writer.write_str(name);
        }
    }
}
namespace st.net.NetBase {
    /// <summary>
    ///公会信息列表
	/// </summary>
	public class guild_info_list
    {
        /// <summary>
        ///公会排名
        /// </summary>
        public byte guild_ranking;

        /// <summary>
        ///公会ID
        /// </summary>
        public uint guild_id;

        /// <summary>
        ///公会名称
        /// </summary>
        public string guild_name;

        /// <summary>
        ///公会阵营
        /// </summary>
        public byte guild_camp;

        /// <summary>
        ///会长名称
        /// </summary>
        public string president_name;

        /// <summary>
        ///公会当前人数
        /// </summary>
        public uint member_amount;

        /// <summary>
        ///公会等级
        /// </summary>
        public byte guild_level;

        /// <summary>
        ///请求状态（是否已经请求过，0：没有请求过，1：已经请求）
        /// </summary>
        public byte req_state;

        /// <summary>
        ///总战功
        /// </summary>
        public uint total_honor;

        /// <summary>
        ///仙盟状态(0正常)
        /// </summary>
        public byte guild_state;

        /// <summary>
        /// Reads ten fields starting with the one-byte guild_ranking. The two strings guild_name
        /// and president_name are separated by the guild_camp byte.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            guild_ranking = reader.Read_byte();
            guild_id = reader.Read_uint();
            guild_name = reader.Read_str();
            guild_camp = reader.Read_byte();
            president_name = reader.Read_str();
            member_amount = reader.Read_uint();
            guild_level = reader.Read_byte();
            req_state = reader.Read_byte();
            total_honor = reader.Read_uint();
            guild_state = reader.Read_byte();
        }

        /// <summary>
        /// Writes the ten fields in the order fromBinary reads them, using write_str for the two
        /// names and each other writer call matched to its field's width.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_byte(guild_ranking);
            writer.write_int(guild_id);
            writer.write_str(guild_name);
            writer.write_byte(guild_camp);
            writer.write_str(president_name);
            writer.write_int(member_amount);
            writer.write_byte(guild_level);
            writer.write_byte(req_state);
            writer.write_int(total_honor);
            writer.write_byte(guild_state);
        }
        }
        }
