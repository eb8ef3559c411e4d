/*
 * Carries one string, data, read and written with Read_str and write_str. It starts as null rather
 * than empty.
 */
using st.net.NetBase;

public class pt_guild_notice_d138 : Pt
{
	public string data;

	public pt_guild_notice_d138() { Id = 53560; }
	public override Pt createNew() { return new pt_guild_notice_d138(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		data = reader.Read_str();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(data);
		return writer.data;
	}
}
