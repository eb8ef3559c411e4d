/*
 * Wraps one uint, campid, as the whole payload, read with Read_uint and written with write_int.
 */
using st.net.NetBase;

public class pt_join_camp_d21c : Pt
{
	public uint campid;

	public pt_join_camp_d21c() { Id = 53788; }
	public override Pt createNew() { return new pt_join_camp_d21c(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		campid = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(campid);
		return writer.data;
	}
}
