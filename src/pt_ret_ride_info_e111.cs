/*
 * Carries a ride's state: six unsigned fields, a length-prefixed list of r_skin entries, then six
 * more unsigned fields. Because the skin list sits in the middle, eq1 to eq6 can only be found
 * after every r_skin element has been read, so a change to r_skin's layout shifts them as well.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_ride_info_e111 : Pt
{
	public uint ride_id;
	public uint ride_type;
	public uint exp;
	public uint ride_state;
	public uint fighting;
	public uint currskin;
	public List<r_skin> skin = new List<r_skin>();
	public uint eq1;
	public uint eq2;
	public uint eq3;
	public uint eq4;
	public uint eq5;
	public uint eq6;

	public pt_ret_ride_info_e111() { Id = 57617; }
	public override Pt createNew() { return new pt_ret_ride_info_e111(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ride_id = reader.Read_uint();
		ride_type = reader.Read_uint();
		exp = reader.Read_uint();
		ride_state = reader.Read_uint();
		fighting = reader.Read_uint();
		currskin = reader.Read_uint();
		// The count comes before the skins; with a count of 0, the next read after it is eq1.
		ushort skin_count = reader.Read_ushort();
		skin = new List<r_skin>();
		for (int i = 0; i < skin_count; ++i) { r_skin sv_item = new r_skin(); sv_item.fromBinary(reader); skin.Add(sv_item); }
		eq1 = reader.Read_uint();
		eq2 = reader.Read_uint();
		eq3 = reader.Read_uint();
		eq4 = reader.Read_uint();
		eq5 = reader.Read_uint();
		eq6 = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(ride_id);
		writer.write_int(ride_type);
		writer.write_int(exp);
		writer.write_int(ride_state);
		writer.write_int(fighting);
		writer.write_int(currskin);
		// The count and the loop share the truncated value, so at most 65535 skins are sent and
		// the count always matches them.
		ushort skin_count = (ushort)skin.Count;
		writer.write_short(skin_count);
		for (int i = 0; i < skin_count; ++i) skin[i].toBinary(writer);
		writer.write_int(eq1);
		writer.write_int(eq2);
		writer.write_int(eq3);
		writer.write_int(eq4);
		writer.write_int(eq5);
		writer.write_int(eq6);
		return writer.data;
	}
}
