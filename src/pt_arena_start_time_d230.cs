/*
 * Message 53808 (0xD230) carries one uint start_time. toBinary emits exactly the field fromBinary
 * reads, so a round trip keeps the value.
 */
using st.net.NetBase;

public class pt_arena_start_time_d230 : Pt
{
	public uint start_time;

	public pt_arena_start_time_d230() { Id = 53808; }
	public override Pt createNew() { return new pt_arena_start_time_d230(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		start_time = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(start_time);
		return writer.data;
	}
}
