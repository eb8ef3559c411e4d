using System.Collections.Generic;
using st.net.NetBase;

public class pt_usr_info_entourage_d125 : Pt
{
	public List<entourage_info_list> entourage_info_list = new List<entourage_info_list>();

	public pt_usr_info_entourage_d125() { Id = 53541; }
	public override Pt createNew() { return new pt_usr_info_entourage_d125(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// A 2-byte item count comes first; the items follow back to back, each read by its own
		// fromBinary.
		ushort entourage_info_list_count = reader.Read_ushort();
		entourage_info_list = new List<entourage_info_list>();
		for (int i = 0; i < entourage_info_list_count; ++i) { entourage_info_list sv_item = new entourage_info_list(); sv_item.fromBinary(reader); entourage_info_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The same cast value drives the loop, so the count written always matches the items
		// written.
		ushort entourage_info_list_count = (ushort)entourage_info_list.Count;
		writer.write_short(entourage_info_list_count);
		for (int i = 0; i < entourage_info_list_count; ++i) entourage_info_list[i].toBinary(writer);
		return writer.data;
	}
}
