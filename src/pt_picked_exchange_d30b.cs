/*
 * Packet with message Id 54027: a uint type followed by a list of item_list entries. Both methods
 * put type first, then the list count as a ushort, then every entry through its own fromBinary or
 * toBinary on the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_picked_exchange_d30b:st.net.NetBase.Pt
{
	public uint type;
	public List<item_list> items=new List<item_list>();		//物品数量列表
	public pt_picked_exchange_d30b()
	{
		Id = 54027;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_picked_exchange_d30b();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		type = reader.Read_uint();
		var len0 = reader.Read_ushort();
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
