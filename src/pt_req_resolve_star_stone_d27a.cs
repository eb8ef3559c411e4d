/*
 * Carries a list of id_list entries as a ushort count followed by each entry's own encoding.
 * fromBinary rebuilds the list, and toBinary writes the count and entries in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_req_resolve_star_stone_d27a : Pt
{
	public List<id_list> ids = new List<id_list>();

	public pt_req_resolve_star_stone_d27a() { Id = 53882; }
	public override Pt createNew() { return new pt_req_resolve_star_stone_d27a(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort ids_count = reader.Read_ushort();
		// A fresh list is assigned, so a count of 0 leaves ids empty rather than holding old
		// entries.
		ids = new List<id_list>();
		for (int i = 0; i < ids_count; ++i) { id_list sv_item = new id_list(); sv_item.fromBinary(reader); ids.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort ids_count = (ushort)ids.Count;
		writer.write_short(ids_count);
		for (int i = 0; i < ids_count; ++i) ids[i].toBinary(writer);
		return writer.data;
	}
}
