/*
 * Serialises gem_list, a list of other_gem_list entries, as a 16-bit count followed by each
 * entry's own encoding.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_return_gem_update_d103 : Pt
{
	public List<other_gem_list> gem_list = new List<other_gem_list>();

	public pt_return_gem_update_d103() { Id = 53507; }
	public override Pt createNew() { return new pt_return_gem_update_d103(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort gem_list_count = reader.Read_ushort();
		// Each decode starts from a new list, so entries from an earlier packet do not survive.
		gem_list = new List<other_gem_list>();
		for (int i = 0; i < gem_list_count; ++i) { other_gem_list sv_item = new other_gem_list(); sv_item.fromBinary(reader); gem_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort gem_list_count = (ushort)gem_list.Count;
		// An empty list writes only the count 0.
		writer.write_short(gem_list_count);
		for (int i = 0; i < gem_list_count; ++i) gem_list[i].toBinary(writer);
		return writer.data;
	}
}
