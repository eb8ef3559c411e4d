/*
 * Encodes a list of title_obj entries followed by used, so used is read only after every title has
 * used up its bytes, and its position depends on the title layout.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_titles_e10b : Pt
{
	public List<title_obj> titles = new List<title_obj>();
	public uint used;

	public pt_ret_titles_e10b() { Id = 57611; }
	public override Pt createNew() { return new pt_ret_titles_e10b(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort titles_count = reader.Read_ushort();
		titles = new List<title_obj>();
		for (int i = 0; i < titles_count; ++i) { title_obj sv_item = new title_obj(); sv_item.fromBinary(reader); titles.Add(sv_item); }
		used = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort titles_count = (ushort)titles.Count;
		// Example: two titles give a count of 2, the bytes of both titles, then used.
		writer.write_short(titles_count);
		for (int i = 0; i < titles_count; ++i) titles[i].toBinary(writer);
		writer.write_int(used);
		return writer.data;
	}
}
