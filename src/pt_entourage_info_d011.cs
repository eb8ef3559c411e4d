/*
 * Message 53265 (0xD011) describes one entourage member: eight scalar fields, then four
 * ushort-counted lists of equip_list, skill_list, property_list and entourage_fetter_info records.
 * fromBinary reads each count and lets each record decode itself from the shared reader; toBinary
 * writes the same sequence. The lists must stay in this order, since nothing marks where one ends
 * and the next begins.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_entourage_info_d011 : Pt
{
	public uint eType;
	public byte fightType;
	public uint fighting;
	public uint itemVal;
	public int eStar;
	public uint played;
	public uint lev;
	public uint exp;
	public List<equip_list> equip_list = new List<equip_list>();
	public List<skill_list> skill_list = new List<skill_list>();
	public List<property_list> property_list = new List<property_list>();
	public List<entourage_fetter_info> entourage_fetter_info = new List<entourage_fetter_info>();

	public pt_entourage_info_d011() { Id = 53265; }
	public override Pt createNew() { return new pt_entourage_info_d011(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		eType = reader.Read_uint();
		// fightType is the only byte among the scalars, and eStar is the only signed one, read
		// with Read_int.
		fightType = reader.Read_byte();
		fighting = reader.Read_uint();
		itemVal = reader.Read_uint();
		eStar = reader.Read_int();
		played = reader.Read_uint();
		lev = reader.Read_uint();
		exp = reader.Read_uint();
		// Each list is rebuilt from scratch, so decoding into a reused instance replaces the
		// previous lists rather than extending them.
		ushort equip_list_n = reader.Read_ushort();
		equip_list = new List<equip_list>();
		for (int i = 0; i < equip_list_n; ++i) { equip_list item = new equip_list(); item.fromBinary(reader); equip_list.Add(item); }
		ushort skill_list_n = reader.Read_ushort();
		skill_list = new List<skill_list>();
		for (int i = 0; i < skill_list_n; ++i) { skill_list item = new skill_list(); item.fromBinary(reader); skill_list.Add(item); }
		ushort property_list_n = reader.Read_ushort();
		property_list = new List<property_list>();
		for (int i = 0; i < property_list_n; ++i) { property_list item = new property_list(); item.fromBinary(reader); property_list.Add(item); }
		ushort entourage_fetter_info_n = reader.Read_ushort();
		entourage_fetter_info = new List<entourage_fetter_info>();
		for (int i = 0; i < entourage_fetter_info_n; ++i) { entourage_fetter_info item = new entourage_fetter_info(); item.fromBinary(reader); entourage_fetter_info.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(eType);
		writer.write_byte(fightType);
		writer.write_int(fighting);
		writer.write_int(itemVal);
		writer.write_int(eStar);
		writer.write_int(played);
		writer.write_int(lev);
		writer.write_int(exp);
		// Each count is cast to ushort. A list of 65,540 entries is sent as count 4 with only its
		// first four records, and the next list follows right after.
		ushort equip_list_n = (ushort)equip_list.Count;
		writer.write_short(equip_list_n);
		for (int i = 0; i < equip_list_n; ++i) equip_list[i].toBinary(writer);
		ushort skill_list_n = (ushort)skill_list.Count;
		writer.write_short(skill_list_n);
		for (int i = 0; i < skill_list_n; ++i) skill_list[i].toBinary(writer);
		ushort property_list_n = (ushort)property_list.Count;
		writer.write_short(property_list_n);
		for (int i = 0; i < property_list_n; ++i) property_list[i].toBinary(writer);
		ushort entourage_fetter_info_n = (ushort)entourage_fetter_info.Count;
		writer.write_short(entourage_fetter_info_n);
		for (int i = 0; i < entourage_fetter_info_n; ++i) entourage_fetter_info[i].toBinary(writer);
		return writer.data;
	}
}
