/*
 * Gives a state byte and then start_time and end_time as uints, in that order. The two times are
 * never compared here, so an end before the start passes through unchanged.
 */
using st.net.NetBase;

public class pt_guild_invasion_time_d528 : Pt
{
	public byte state;
	public uint start_time;
	public uint end_time;

	public pt_guild_invasion_time_d528() { Id = 54568; }
	public override Pt createNew() { return new pt_guild_invasion_time_d528(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		state = reader.Read_byte();
		start_time = reader.Read_uint();
		end_time = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(state);
		writer.write_int(start_time);
		writer.write_int(end_time);
		return writer.data;
	}
}
