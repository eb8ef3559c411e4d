/*
 * Packet with message Id 54273: one uint, strength_oven, followed by a counted list of
 * other_usr_skill entries. The count goes on the wire as a ushort before the entries, and each
 * entry serializes itself into or out of the same writer or reader the packet created.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_other_usr_skill_info_d401:st.net.NetBase.Pt
{
	public uint strength_oven;		//熔炉雾化等级
	public List<other_usr_skill> other_usr_skill=new List<other_usr_skill>();		//人物技能
	public pt_other_usr_skill_info_d401()
	{
		Id = 54273;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_other_usr_skill_info_d401();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		strength_oven = reader.Read_uint();
		var len0 = reader.Read_ushort();
		other_usr_skill = new List<other_usr_skill>();
		for( int i=0; i<len0; ++i )
		{
			other_usr_skill _e_ = new other_usr_skill();
			_e_.fromBinary( reader );
			other_usr_skill.Add( _e_ );
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(strength_oven);
		var len0 = (ushort)other_usr_skill.Count;
		writer.write_short( len0 );
		for( int i=0; i<len0; ++i )
		{
			var _e_ = other_usr_skill[i];
			_e_.toBinary( writer );
		}
		return writer.data;
	}
}
