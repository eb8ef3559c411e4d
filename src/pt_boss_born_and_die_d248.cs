/*
 * Message 53832 (0xD248) carries a boss_id and a stat value. The code gives stat no meaning and
 * only copies the uint through.
 */
using st.net.NetBase;

public class pt_boss_born_and_die_d248 : Pt
{
	public uint boss_id;
	public uint stat;

	public pt_boss_born_and_die_d248() { Id = 53832; }
	public override Pt createNew() { return new pt_boss_born_and_die_d248(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		boss_id = reader.Read_uint();
		stat = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(boss_id);
		writer.write_int(stat);
		return writer.data;
	}
}
