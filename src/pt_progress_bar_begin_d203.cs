/*
 * Packet with message Id 53763 holding uid as a ulong and target_id as a uint; both methods handle
 * uid before target_id and must keep that order in step.
 */
using st.net.NetBase;

public class pt_progress_bar_begin_d203:st.net.NetBase.Pt
{
	public ulong uid;		//uid
	public uint target_id;		//目标ID
	public pt_progress_bar_begin_d203()
	{
		Id = 53763;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_progress_bar_begin_d203();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		uid = reader.Read_ulong();
		target_id = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(uid);
		writer.write_int(target_id);
		return writer.data;
	}
}
