/*
 * Message 53900 (0xD28C) carries three uints: count, exp and time. They are written in the order
 * they are read, so a decoded instance re-encodes to the same field sequence.
 */
using st.net.NetBase;

public class pt_city_box_data_d28c : Pt
{
	public uint count;
	public uint exp;
	public uint time;

	public pt_city_box_data_d28c() { Id = 53900; }
	public override Pt createNew() { return new pt_city_box_data_d28c(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		count = reader.Read_uint();
		exp = reader.Read_uint();
		time = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(count);
		writer.write_int(exp);
		writer.write_int(time);
		return writer.data;
	}
}
