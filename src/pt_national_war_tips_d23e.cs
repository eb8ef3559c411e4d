/*
 * Carries a list of boss_info entries as a ushort count followed by each entry's encoding.
 * fromBinary rebuilds the list from scratch, and toBinary writes it back in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_national_war_tips_d23e : Pt
{
	public List<boss_info> bosslist = new List<boss_info>();

	public pt_national_war_tips_d23e() { Id = 53822; }
	public override Pt createNew() { return new pt_national_war_tips_d23e(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort bosslist_count = reader.Read_ushort();
		bosslist = new List<boss_info>();
		for (int i = 0; i < bosslist_count; ++i) { boss_info sv_item = new boss_info(); sv_item.fromBinary(reader); bosslist.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Lists longer than 65535 wrap in this cast, so the written count and loop length drop to
		// the low 16 bits.
		ushort bosslist_count = (ushort)bosslist.Count;
		writer.write_short(bosslist_count);
		for (int i = 0; i < bosslist_count; ++i) bosslist[i].toBinary(writer);
		return writer.data;
	}
}
