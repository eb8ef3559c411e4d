/*
 * Packet with message Id 54325 holding uid as a ulong, followed by wing_id and wing_skin_id as
 * uints, written by toBinary and read by fromBinary in that same order.
 */
using st.net.NetBase;

public class pt_other_wing_info_d435:st.net.NetBase.Pt
{
	public ulong uid;		//人物uid
	public uint wing_id;		//翅膀id
	public uint wing_skin_id;		//翅膀皮肤id
	public pt_other_wing_info_d435()
	{
		Id = 54325;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_other_wing_info_d435();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		uid = reader.Read_ulong();
		wing_id = reader.Read_uint();
		wing_skin_id = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(uid);
		writer.write_int(wing_id);
		writer.write_int(wing_skin_id);
		return writer.data;
	}
}
