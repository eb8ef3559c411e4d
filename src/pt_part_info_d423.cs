/*
 * Packet with message Id 54307 carrying only a list of part_list entries: a ushort count, then
 * each entry serialized by its own toBinary on the same writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_part_info_d423:st.net.NetBase.Pt
{
	public List<part_list> part_list=new List<part_list>();		//息
	public pt_part_info_d423()
	{
		Id = 54307;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_part_info_d423();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		var len0 = reader.Read_ushort();
		// Replacing the list means a count of 0 yields an empty list rather than leftover entries.
		part_list = new List<part_list>();
		for( int i=0; i<len0; ++i )
		{
			part_list _e_ = new part_list();
			_e_.fromBinary( reader );
			part_list.Add( _e_ );
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		var len0 = (ushort)part_list.Count;
		writer.write_short( len0 );
		for( int i=0; i<len0; ++i )
		{
			var _e_ = part_list[i];
			_e_.toBinary( writer );
		}
		return writer.data;
	}
}
