/*
 * Sends every mastery entry as a ushort count followed by mastery_list records. Decoding builds a
 * new list in arrival order, and encoding writes the records back in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_mastery_d020 : Pt
{
	public List<mastery_list> masterys = new List<mastery_list>();

	public pt_mastery_d020() { Id = 53280; }
	public override Pt createNew() { return new pt_mastery_d020(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort masterys_count = reader.Read_ushort();
		masterys = new List<mastery_list>();
		for (int i = 0; i < masterys_count; ++i) { mastery_list sv_item = new mastery_list(); sv_item.fromBinary(reader); masterys.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Counts over 65535 wrap, so the count on the wire would not match the list.
		ushort masterys_count = (ushort)masterys.Count;
		writer.write_short(masterys_count);
		for (int i = 0; i < masterys_count; ++i) masterys[i].toBinary(writer);
		return writer.data;
	}
}
