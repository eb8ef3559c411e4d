/*
 * Carries four uints: call_upon_id followed by three minimum thresholds (lev, gs, post). The fixed
 * layout has no count or tags, so fromBinary and toBinary must keep the same field order.
 */
using st.net.NetBase;

public class pt_req_guild_call_upon_d193 : Pt
{
	public uint call_upon_id;
	public uint min_lev;
	public uint min_gs;
	public uint min_post;

	public pt_req_guild_call_upon_d193() { Id = 53651; }
	public override Pt createNew() { return new pt_req_guild_call_upon_d193(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		call_upon_id = reader.Read_uint();
		min_lev = reader.Read_uint();
		min_gs = reader.Read_uint();
		min_post = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(call_upon_id);
		writer.write_int(min_lev);
		writer.write_int(min_gs);
		writer.write_int(min_post);
		return writer.data;
	}
}
