/*
 * Packet with message Id 54326 carrying uid as a ulong, then magic_lev and prof as uints. Both
 * methods use the fixed order uid, magic_lev, prof; reordering either side alone shifts every
 * later field.
 */
using st.net.NetBase;

public class pt_other_usr_magic_update_d436:st.net.NetBase.Pt
{
	public ulong uid;		//人物UID
	public uint magic_lev;		//魔法等级
	public uint prof;		//人物职业
	public pt_other_usr_magic_update_d436()
	{
		Id = 54326;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_other_usr_magic_update_d436();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		uid = reader.Read_ulong();
		magic_lev = reader.Read_uint();
		prof = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(uid);
		writer.write_int(magic_lev);
		writer.write_int(prof);
		return writer.data;
	}
}
