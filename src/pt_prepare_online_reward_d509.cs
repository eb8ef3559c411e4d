/*
 * Packet with message Id 54537 holding one uint, rewardid, which toBinary writes and fromBinary
 * reads, each through a reader or writer made for that call.
 */
using st.net.NetBase;

public class pt_prepare_online_reward_d509:st.net.NetBase.Pt
{
	public uint rewardid;		//方案ID
	public pt_prepare_online_reward_d509()
	{
		Id = 54537;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_prepare_online_reward_d509();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		rewardid = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(rewardid);
		return writer.data;
	}
}
