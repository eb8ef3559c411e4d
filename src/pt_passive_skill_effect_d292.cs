/*
 * Packet with message Id 53906 holding one uint, id; each call to fromBinary or toBinary makes its
 * own reader or writer for that single field.
 */
using st.net.NetBase;

public class pt_passive_skill_effect_d292:st.net.NetBase.Pt
{
	public uint id;		//效果id
	public pt_passive_skill_effect_d292()
	{
		Id = 53906;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_passive_skill_effect_d292();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		id = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(id);
		return writer.data;
	}
}
