/*
 * Carries a list of present_entourage_scrolls entries, encoded as a ushort count and then each
 * entry. Each entry advances the shared reader or writer past its own bytes, so the entries must
 * be handled strictly in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_national_war_scrolls_d23a : Pt
{
	public List<present_entourage_scrolls> present_scrolls = new List<present_entourage_scrolls>();

	public pt_national_war_scrolls_d23a() { Id = 53818; }
	public override Pt createNew() { return new pt_national_war_scrolls_d23a(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort present_scrolls_count = reader.Read_ushort();
		// A fresh list replaces whatever the field held, so no earlier entries survive a decode.
		present_scrolls = new List<present_entourage_scrolls>();
		for (int i = 0; i < present_scrolls_count; ++i) { present_entourage_scrolls sv_item = new present_entourage_scrolls(); sv_item.fromBinary(reader); present_scrolls.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// With more than 65535 entries, the count wraps and only that many entries are written.
		ushort present_scrolls_count = (ushort)present_scrolls.Count;
		writer.write_short(present_scrolls_count);
		for (int i = 0; i < present_scrolls_count; ++i) present_scrolls[i].toBinary(writer);
		return writer.data;
	}
}
