/*
 * Carries one uint, id, as the entire payload. It is read with Read_uint and written back with
 * write_int.
 */
using st.net.NetBase;

public class pt_req_match_d214 : Pt
{
	public uint id;

	public pt_req_match_d214() { Id = 53780; }
	public override Pt createNew() { return new pt_req_match_d214(); }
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
