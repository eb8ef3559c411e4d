/*
 * Packet with message Id 53877: a uint result followed by a list of id_list entries. result comes
 * first on the wire, then the list count as a ushort, then the entries, each reading or writing
 * itself through the reader or writer this packet created.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_pet_book_compose_result_d275:st.net.NetBase.Pt
{
	public uint result;		//结果
	public List<id_list> items=new List<id_list>();		//请求出售
	public pt_pet_book_compose_result_d275()
	{
		Id = 53877;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_pet_book_compose_result_d275();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		result = reader.Read_uint();
		var len0 = reader.Read_ushort();
		items = new List<id_list>();
		for( int i=0; i<len0; ++i )
		{
			id_list _e_ = new id_list();
			_e_.fromBinary( reader );
			items.Add( _e_ );
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(result);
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
