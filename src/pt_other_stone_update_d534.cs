/*
 * Packet with message Id 54580 holding a ulong uid and a uint stone_id; fromBinary must read them
 * in the order toBinary writes them, uid first, then stone_id.
 */
using st.net.NetBase;

public class pt_other_stone_update_d534:st.net.NetBase.Pt
{
	public ulong uid;			// uid
	public uint stone_id;			// 宝石ID
	public pt_other_stone_update_d534()
	{
		Id = 54580;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_other_stone_update_d534();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		uid = reader.Read_ulong();
		stone_id = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(uid);
		writer.write_int(stone_id);
		return writer.data;
	}
}
