/*
 * Packet with message Id 53764 holding uid as a ulong, then target_id and result as uints.
 * fromBinary reads in the same order toBinary writes: uid, target_id, result.
 */
using st.net.NetBase;

public class pt_progress_bar_end_d204:st.net.NetBase.Pt
{
	public ulong uid;		//uid
	public uint target_id;		//目标ID
	public uint result;		//结果
	public pt_progress_bar_end_d204()
	{
		Id = 53764;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_progress_bar_end_d204();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		uid = reader.Read_ulong();
		target_id = reader.Read_uint();
		result = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(uid);
		writer.write_int(target_id);
		writer.write_int(result);
		return writer.data;
	}
}
