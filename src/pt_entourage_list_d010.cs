/*
 * Sends or receives the whole entourage summary as one list. fromBinary reads a ushort count and
 * then that many entourage_list records, each decoding itself from the same ByteReader; toBinary
 * writes the count and the records in the same order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_entourage_list_d010 : Pt
{
	public List<entourage_list> entourage_list = new List<entourage_list>();	//所有随从的概要

	public pt_entourage_list_d010() { Id = 53264; }
	public override Pt createNew() { return new pt_entourage_list_d010(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort entourage_list_count = reader.Read_ushort();
		// A fresh list replaces the old one, so earlier contents never survive a second decode.
		entourage_list = new List<entourage_list>();
		for (int i = 0; i < entourage_list_count; ++i) { entourage_list sv_item = new entourage_list(); sv_item.fromBinary(reader); entourage_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The cast wraps above 65535: with 65536 entries the count written is 0 and the loop,
		// bounded by that value, writes no records.
		ushort entourage_list_count = (ushort)entourage_list.Count;
		writer.write_short(entourage_list_count);
		for (int i = 0; i < entourage_list_count; ++i) entourage_list[i].toBinary(writer);
		return writer.data;
	}
}
