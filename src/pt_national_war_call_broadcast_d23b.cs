/*
 * Carries a single string, name, as the whole payload. It is read with Read_str and written with
 * write_str, so both sides use ByteReader's and ByteWriter's string format.
 */
using st.net.NetBase;

public class pt_national_war_call_broadcast_d23b : Pt
{
	public string name;

	public pt_national_war_call_broadcast_d23b() { Id = 53819; }
	public override Pt createNew() { return new pt_national_war_call_broadcast_d23b(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		name = reader.Read_str();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(name);
		return writer.data;
	}
}
