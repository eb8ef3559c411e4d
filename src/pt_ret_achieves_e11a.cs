/*
 * Carries a list of achieve entries as a ushort count followed by each entry. fromBinary fills a
 * new list from the shared reader, and toBinary writes the count and every entry in order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_achieves_e11a : Pt
{
	public List<achieve> achieves = new List<achieve>();

	public pt_ret_achieves_e11a() { Id = 57626; }
	public override Pt createNew() { return new pt_ret_achieves_e11a(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort achieves_count = reader.Read_ushort();
		achieves = new List<achieve>();
		for (int i = 0; i < achieves_count; ++i) { achieve sv_item = new achieve(); sv_item.fromBinary(reader); achieves.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort achieves_count = (ushort)achieves.Count;
		writer.write_short(achieves_count);
		for (int i = 0; i < achieves_count; ++i) achieves[i].toBinary(writer);
		return writer.data;
	}
}
