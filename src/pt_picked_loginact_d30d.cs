/*
 * Packet with message Id 54029: a uint type followed by a counted list of item_list entries.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_picked_loginact_d30d:st.net.NetBase.Pt
{
	public uint type;		//请求操作的类型
	public List<item_list> items=new List<item_list>();		//返回成功购买或充值的档次id，数量
	public pt_picked_loginact_d30d()
	{
		Id = 54029;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_picked_loginact_d30d();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		type = reader.Read_uint();
		var len0 = reader.Read_ushort();
		// fromBinary replaces items with a fresh list and fills it with exactly as many entries as
		// the ushort count gives.
		items = new List<item_list>();
		for( int i=0; i<len0; ++i )
		{
			item_list _e_ = new item_list();
			_e_.fromBinary( reader );
			items.Add( _e_ );
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		var len0 = (ushort)items.Count;
		writer.write_short( len0 );
		for( int i=0; i<len0; ++i )
		{
			var _e_ = items[i];
			_e_.toBinary( writer );
		}
		return writer.data;
	}
}
