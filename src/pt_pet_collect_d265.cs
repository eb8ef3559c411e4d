/*
 * Packet with message Id 53861 carrying a list of pet_coll_info entries as a ushort count followed
 * by the entries.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_pet_collect_d265:st.net.NetBase.Pt
{
	public List<pet_coll_info> pet_collect_list=new List<pet_coll_info>();		//收集成就精灵
	public pt_pet_collect_d265()
	{
		Id = 53861;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_pet_collect_d265();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		var len0 = reader.Read_ushort();
		pet_collect_list = new List<pet_coll_info>();
		for( int i=0; i<len0; ++i )
		{
			pet_coll_info _e_ = new pet_coll_info();
			_e_.fromBinary( reader );
			pet_collect_list.Add( _e_ );
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The count is cast to ushort to match the Read_ushort in fromBinary; the loop then writes
		// that many entries from the start of the list.
		var len0 = (ushort)pet_collect_list.Count;
		writer.write_short( len0 );
		for( int i=0; i<len0; ++i )
		{
			var _e_ = pet_collect_list[i];
			_e_.toBinary( writer );
		}
		return writer.data;
	}
}
