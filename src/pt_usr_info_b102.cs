/*
 * Carries a large flat record of unsigned numbers and two strings, with two counted lists placed
 * in the middle of it. fromBinary and toBinary walk the fields in one fixed sequence that differs
 * from the declaration order: equip_id_list comes right after binding_coin, and camp, guide_code
 * and resource_list come before guild_name. Any field that is added or moved must be placed at the
 * same point in both methods, or every later field would be read from the wrong bytes.
 */
using st.net.NetBase;
using System.Collections.Generic;
public class pt_usr_info_b102 : Pt
{
	public ulong id;
	public string name;
	public ushort level;
	public ulong exp;
	public uint gold;
	public uint money;
	public byte prof;
	public uint cur_hp;
	public uint limit_hp;
	public uint honor;
	public uint exploit;
	public ushort military_lev;
	public uint str;
	public uint agi;
	public uint sta;
	public uint wis;
	public uint spi;
	public uint atk;
	public uint def;
	public uint defIgnore;
	public uint cri;
	public uint criDmg;
	public uint tough;
	public uint hit;
	public uint dod;
	public uint cd;
	public uint dmgRate;
	public uint dmgDownRate;
	public uint blockRate;
	public uint blockDownRate;
	public uint realDmg;
	public uint stifle;
	public uint longSuffering;
	public uint moveSpd;
	public uint fighting;
	public uint binding_coin;
	public byte camp;
	public uint guide_code;
	public string guild_name;
	public ushort model_clothes;
	public ushort paragon_level;
	public byte vip_lev;
	public uint vip_exp;
	public uint fatigue;
	public uint justice;
	public byte camp_leader;
	public uint create_time;
	public ushort sum_star;
	public ushort wing_id;
	public ushort wing_skin_id;
	public ushort magic_lev;
	public byte vip_state;
	public byte diamond88;
	/// <summary>
	/// Both lists start empty, so toBinary on a fresh instance writes a count of 0 for each;
	/// fromBinary replaces them with new lists rather than appending to them.
	/// </summary>
	public List<equip_id_list> equip_id_list = new List<equip_id_list>();
	public List<resource_list> resource_list = new List<resource_list>();

    public pt_usr_info_b102()
    {
        this.Id = 0xB102;
    }

	public override Pt createNew()
	{
		return new pt_usr_info_b102();
	}

	/// <summary>
	/// Reads strictly in sequence from one ByteReader. The width of each read (byte, ushort, uint,
	/// ulong or string) sets where the next field starts, so a wrong width shifts every field after
	/// it.
	/// </summary>
	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		id = reader.Read_ulong();
		// name is read with Read_str, so the position of level depends on how many bytes the
		// reader takes for the string.
		name = reader.Read_str();
		level = reader.Read_ushort();
		exp = reader.Read_ulong();
		gold = reader.Read_uint();
		money = reader.Read_uint();
		prof = reader.Read_byte();
		cur_hp = reader.Read_uint();
		limit_hp = reader.Read_uint();
		honor = reader.Read_uint();
		exploit = reader.Read_uint();
		military_lev = reader.Read_ushort();
		str = reader.Read_uint();
		agi = reader.Read_uint();
		sta = reader.Read_uint();
		wis = reader.Read_uint();
		spi = reader.Read_uint();
		atk = reader.Read_uint();
		def = reader.Read_uint();
		defIgnore = reader.Read_uint();
		cri = reader.Read_uint();
		criDmg = reader.Read_uint();
		tough = reader.Read_uint();
		hit = reader.Read_uint();
		dod = reader.Read_uint();
		cd = reader.Read_uint();
		dmgRate = reader.Read_uint();
		dmgDownRate = reader.Read_uint();
		blockRate = reader.Read_uint();
		blockDownRate = reader.Read_uint();
		realDmg = reader.Read_uint();
		stifle = reader.Read_uint();
		longSuffering = reader.Read_uint();
		moveSpd = reader.Read_uint();
		fighting = reader.Read_uint();
		binding_coin = reader.Read_uint();
		// The equipment list sits between binding_coin and camp: a ushort count, then that many
		// equip_id_list entries, each reading its own fields from the same reader.
		ushort equip_id_list_count = reader.Read_ushort();
		equip_id_list = new List<equip_id_list>();
		for(int i=0;i<equip_id_list_count;i++){
			equip_id_list obj = new equip_id_list();
			obj.fromBinary(reader);
			equip_id_list.Add(obj);
		}
		camp = reader.Read_byte();
		guide_code = reader.Read_uint();
		// The resource list follows guide_code and is read the same way, count first; guild_name
		// is read only after all of its entries have been consumed.
		ushort resource_list_count = reader.Read_ushort();
		resource_list = new List<resource_list>();
		for(int i=0;i<resource_list_count;i++){
			resource_list obj = new resource_list();
			obj.fromBinary(reader);
			resource_list.Add(obj);
		}
		guild_name = reader.Read_str();
		model_clothes = reader.Read_ushort();
		paragon_level = reader.Read_ushort();
		vip_lev = reader.Read_byte();
		vip_exp = reader.Read_uint();
		fatigue = reader.Read_uint();
		justice = reader.Read_uint();
		camp_leader = reader.Read_byte();
		create_time = reader.Read_uint();
		sum_star = reader.Read_ushort();
		wing_id = reader.Read_ushort();
		wing_skin_id = reader.Read_ushort();
		magic_lev = reader.Read_ushort();
		vip_state = reader.Read_byte();
		diamond88 = reader.Read_byte();
    }

    /// <summary>
    /// Mirrors fromBinary step for step, using the writer method that matches each field's width:
    /// write_long for ulong, write_short for ushort, write_int for uint and write_byte for byte.
    /// </summary>
    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		writer.write_long(id);
		writer.write_str(name);
		writer.write_short(level);
		writer.write_long(exp);
		writer.write_int(gold);
		writer.write_int(money);
		writer.write_byte(prof);
		writer.write_int(cur_hp);
		writer.write_int(limit_hp);
		writer.write_int(honor);
		writer.write_int(exploit);
		writer.write_short(military_lev);
		writer.write_int(str);
		writer.write_int(agi);
		writer.write_int(sta);
		writer.write_int(wis);
		writer.write_int(spi);
		writer.write_int(atk);
		writer.write_int(def);
		writer.write_int(defIgnore);
		writer.write_int(cri);
		writer.write_int(criDmg);
		writer.write_int(tough);
		writer.write_int(hit);
		writer.write_int(dod);
		writer.write_int(cd);
		writer.write_int(dmgRate);
		writer.write_int(dmgDownRate);
		writer.write_int(blockRate);
		writer.write_int(blockDownRate);
		writer.write_int(realDmg);
		writer.write_int(stifle);
		writer.write_int(longSuffering);
		writer.write_int(moveSpd);
		writer.write_int(fighting);
		writer.write_int(binding_coin);
		// The ushort cast keeps only the low 16 bits of Count. For example, 65,540 entries would
		// write a count of 4, and the loop, bounded by that value, would emit only the first four.
		ushort equip_id_list_count = (ushort)equip_id_list.Count;
		writer.write_short(equip_id_list_count);
		for(int i=0;i<equip_id_list_count;i++){
			var obj = equip_id_list[i];
			obj.toBinary(writer);
		}
		writer.write_byte(camp);
		writer.write_int(guide_code);
		// Written after camp and guide_code, at the same point where fromBinary reads this count.
		ushort resource_list_count = (ushort)resource_list.Count;
		writer.write_short(resource_list_count);
		for(int i=0;i<resource_list_count;i++){
			var obj = resource_list[i];
			obj.toBinary(writer);
		}
		writer.write_str(guild_name);
		writer.write_short(model_clothes);
		writer.write_short(paragon_level);
		writer.write_byte(vip_lev);
		writer.write_int(vip_exp);
		writer.write_int(fatigue);
		writer.write_int(justice);
		writer.write_byte(camp_leader);
		writer.write_int(create_time);
		writer.write_short(sum_star);
		writer.write_short(wing_id);
		writer.write_short(wing_skin_id);
		writer.write_short(magic_lev);
		writer.write_byte(vip_state);
		writer.write_byte(diamond88);
		return writer.data;
    }
}
