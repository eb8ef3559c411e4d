/*
 * Packet with message Id 54025 holding two uints, sort then type, followed by a list of item_list
 * entries. The wire order is sort, type, a ushort count, then the entries; fromBinary rebuilds
 * items from scratch, so a count of 0 leaves it empty.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_picked_gift_recharge_d309:st.net.NetBase.Pt
{
	public uint sort;		//类型
	public uint type;
	public List<item_list> items=new List<item_list>();		//物品类型和数量列表
	public pt_picked_gift_recharge_d309()
	{
		Id = 54025;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_picked_gift_recharge_d309();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		sort = reader.Read_uint();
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
		writer.write_int(sort);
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
