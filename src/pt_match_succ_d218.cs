/*
 * Reports a match result as two uints, sort and id, followed by a member list. The member list is
 * a ushort count and then that many match_succ_list records, decoded and encoded through the same
 * reader or writer. The field is named memebers, and the wire order is sort, id, count, then
 * members.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_match_succ_d218 : Pt
{
	public uint sort;
	public uint id;
	public List<match_succ_list> memebers = new List<match_succ_list>();

	public pt_match_succ_d218() { Id = 53784; }
	public override Pt createNew() { return new pt_match_succ_d218(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		sort = reader.Read_uint();
		id = reader.Read_uint();
		ushort memebers_count = reader.Read_ushort();
		memebers = new List<match_succ_list>();
		for (int i = 0; i < memebers_count; ++i) { match_succ_list sv_item = new match_succ_list(); sv_item.fromBinary(reader); memebers.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(sort);
		writer.write_int(id);
		// The cast wraps for 65536 or more members, and the loop then writes only that many.
		ushort memebers_count = (ushort)memebers.Count;
		writer.write_short(memebers_count);
		for (int i = 0; i < memebers_count; ++i) memebers[i].toBinary(writer);
		return writer.data;
	}
}
