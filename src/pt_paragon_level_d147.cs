/*
 * Packet with message Id 53575 whose whole payload is a list of paragon_level entries, sent as a
 * ushort count followed by the entries.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_paragon_level_d147:st.net.NetBase.Pt
{
	public List<paragon_level> paragon_level=new List<paragon_level>();		//天仙等级奖励列表
	public pt_paragon_level_d147()
	{
		Id = 53575;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_paragon_level_d147();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		var len0 = reader.Read_ushort();
		// fromBinary discards any earlier list and builds a new one; each element reads its own
		// fields from the shared reader.
		paragon_level = new List<paragon_level>();
		for( int i=0; i<len0; ++i )
		{
			paragon_level _e_ = new paragon_level();
			_e_.fromBinary( reader );
			paragon_level.Add( _e_ );
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		var len0 = (ushort)paragon_level.Count;
		writer.write_short( len0 );
		for( int i=0; i<len0; ++i )
		{
			var _e_ = paragon_level[i];
			_e_.toBinary( writer );
		}
		return writer.data;
	}
}
