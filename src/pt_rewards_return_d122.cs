/*
 * Encodes a reward reply: rewards_type, a signed rewards_state, then a length-prefixed list of
 * rewards_receive entries. The element type is nested here, and each entry holds one unsigned
 * rewards_id, so the list body is one field per entry.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_rewards_return_d122 : Pt
{
	public uint rewards_type;
	public int rewards_state;
	public List<rewards_receive> rewards_receive_list = new List<rewards_receive>();

	public pt_rewards_return_d122() { Id = 53538; }
	public override Pt createNew() { return new pt_rewards_return_d122(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		rewards_type = reader.Read_uint();
		rewards_state = reader.Read_int();
		ushort rewards_receive_list_count = reader.Read_ushort();
		rewards_receive_list = new List<rewards_receive>();
		for (int i = 0; i < rewards_receive_list_count; ++i) { rewards_receive sv_item = new rewards_receive(); sv_item.fromBinary(reader); rewards_receive_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(rewards_type);
		writer.write_int(rewards_state);
		// Example: three ids give a count of 3 followed by three rewards_id values.
		ushort rewards_receive_list_count = (ushort)rewards_receive_list.Count;
		writer.write_short(rewards_receive_list_count);
		for (int i = 0; i < rewards_receive_list_count; ++i) rewards_receive_list[i].toBinary(writer);
		return writer.data;
	}

	/// <summary>
	/// Reads and writes through the parent's reader and writer passed in, so each entry continues
	/// where the previous one stopped.
	/// </summary>
	public class rewards_receive
	{
		public uint rewards_id;
		public void fromBinary(ByteReader reader)
		{
			rewards_id = reader.Read_uint();
		}
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(rewards_id);
		}
	}
}
