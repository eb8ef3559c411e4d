/*
 * Packet with message Id 54024: a uint type and then a list of item_list entries, sent as a ushort
 * count followed by the entries in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_picked_repeat_recharge_d308:st.net.NetBase.Pt
{
	public uint type;		//请求操作的类型1为购买，2为充值。3为一键充值
	public List<item_list> items=new List<item_list>();		//返回成功购买或充值的档次id，数量
	public pt_picked_repeat_recharge_d308()
	{
		Id = 54024;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_picked_repeat_recharge_d308();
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
		// Casting Count to ushort matches the Read_ushort in fromBinary, so both sides agree on
		// the width of the count.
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
