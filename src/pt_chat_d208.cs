/*
 * Message 53768 (0xD208) carries one chat entry. It holds the channel, sender pid and name,
 * sender_military, sender_camp, sender_prof and is_camp_leader, VIP state and level, and the
 * receiver name. A ushort-counted list of content strings ends it.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_chat_d208 : Pt
{
	public uint chanle;
	public ulong pid;
	public string name;
	public int sender_military;
	public uint sender_camp;
	public int sender_prof;
	public int is_camp_leader;
	public byte vip_stat;
	public int vip_lev;
	public string rec_name;
	public List<string> content = new List<string>();

	public pt_chat_d208() { Id = 53768; }
	public override Pt createNew() { return new pt_chat_d208(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		chanle = reader.Read_uint();
		pid = reader.Read_ulong();
		name = reader.Read_str();
		sender_military = reader.Read_int();
		sender_camp = reader.Read_uint();
		sender_prof = reader.Read_int();
		is_camp_leader = reader.Read_int();
		// vip_stat is read as a byte between Read_int calls. If its width differed from the
		// sender's, vip_lev and every later field would shift.
		vip_stat = reader.Read_byte();
		vip_lev = reader.Read_int();
		rec_name = reader.Read_str();
		// Content comes last as a ushort count of strings; a count of 0 gives an empty content
		// list.
		ushort content_n = reader.Read_ushort();
		content = new List<string>();
		for (int i = 0; i < content_n; ++i) content.Add(reader.Read_str());
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(chanle);
		writer.write_long(pid);
		writer.write_str(name);
		writer.write_int(sender_military);
		writer.write_int(sender_camp);
		writer.write_int(sender_prof);
		writer.write_int(is_camp_leader);
		writer.write_byte(vip_stat);
		writer.write_int(vip_lev);
		writer.write_str(rec_name);
		ushort content_n = (ushort)content.Count;
		writer.write_short(content_n);
		for (int i = 0; i < content_n; ++i) writer.write_str(content[i]);
		return writer.data;
	}
}
