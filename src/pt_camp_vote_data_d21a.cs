/*
 * Message 53786 (0xD21A) holds a can_vote byte followed by a ushort-counted list of camp_vote_list
 * records.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_camp_vote_data_d21a : Pt
{
	public byte can_vote;
	public List<camp_vote_list> campvotes = new List<camp_vote_list>();

	public pt_camp_vote_data_d21a() { Id = 53786; }
	public override Pt createNew() { return new pt_camp_vote_data_d21a(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		can_vote = reader.Read_byte();
		// fromBinary makes a new list on every call, so entries from an earlier decode on the same
		// instance are dropped rather than appended.
		ushort campvotes_n = reader.Read_ushort();
		campvotes = new List<camp_vote_list>();
		for (int i = 0; i < campvotes_n; ++i) { camp_vote_list item = new camp_vote_list(); item.fromBinary(reader); campvotes.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(can_vote);
		ushort campvotes_n = (ushort)campvotes.Count;
		writer.write_short(campvotes_n);
		for (int i = 0; i < campvotes_n; ++i) campvotes[i].toBinary(writer);
		return writer.data;
	}
}
