/*
 * Carries a pet_id followed by a counted list of equip_id_list entries. fromBinary reads the uint,
 * the ushort count and then that many entries. toBinary writes them back in the same order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_req_pet_devour_equip_d271 : Pt
{
	public uint pet_id;
	public List<equip_id_list> equips = new List<equip_id_list>();

	public pt_req_pet_devour_equip_d271() { Id = 53873; }
	public override Pt createNew() { return new pt_req_pet_devour_equip_d271(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		pet_id = reader.Read_uint();
		ushort equips_count = reader.Read_ushort();
		equips = new List<equip_id_list>();
		for (int i = 0; i < equips_count; ++i) { equip_id_list sv_item = new equip_id_list(); sv_item.fromBinary(reader); equips.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(pet_id);
		// The cast wraps for more than 65535 entries. For example, 65538 entries would be sent as
		// a count of 2.
		ushort equips_count = (ushort)equips.Count;
		writer.write_short(equips_count);
		for (int i = 0; i < equips_count; ++i) equips[i].toBinary(writer);
		return writer.data;
	}
}
