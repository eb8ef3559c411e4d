/*
 * Message 53911 (0xD297) has a single id field. createNew gives a blank instance of the same type
 * for decoding another payload.
 */
using st.net.NetBase;

public class pt_act_diamond_sky_wheel_response_d297 : Pt
{
	public uint id;

	public pt_act_diamond_sky_wheel_response_d297() { Id = 53911; }
	public override Pt createNew() { return new pt_act_diamond_sky_wheel_response_d297(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		id = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(id);
		return writer.data;
	}
}
