/*
 * Packet with message Id 53571 carrying only a list of get_success_list entries.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ptc_item_compound_succeed_d143:st.net.NetBase.Pt
{
	public List<get_success_list> get_success_list=new List<get_success_list>();		//获得的合成物品列表
	public pt_ptc_item_compound_succeed_d143()
	{
		Id = 53571;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_ptc_item_compound_succeed_d143();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		var len0 = reader.Read_ushort();
		// The list is rebuilt on each decode; every entry reads its own bytes from the shared
		// reader, so the ushort count must match how many entries follow.
		get_success_list = new List<get_success_list>();
		for( int i=0; i<len0; ++i )
		{
			get_success_list _e_ = new get_success_list();
			_e_.fromBinary( reader );
			get_success_list.Add( _e_ );
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		var len0 = (ushort)get_success_list.Count;
		writer.write_short( len0 );
		for( int i=0; i<len0; ++i )
		{
			var _e_ = get_success_list[i];
			_e_.toBinary( writer );
		}
		return writer.data;
	}
}
