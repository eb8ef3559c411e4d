/*
 * Packet with message Id 53876 carrying only a list of id_list entries, named books, as a ushort
 * count followed by each entry.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_pet_skill_book_compose_d274:st.net.NetBase.Pt
{
	public List<id_list> books=new List<id_list>();		//请求出售
	public pt_pet_skill_book_compose_d274()
	{
		Id = 53876;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_pet_skill_book_compose_d274();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		var len0 = reader.Read_ushort();
		// Each id_list entry reads its own fields from the shared reader, so the next entry starts
		// where the last one stopped.
		books = new List<id_list>();
		for( int i=0; i<len0; ++i )
		{
			id_list _e_ = new id_list();
			_e_.fromBinary( reader );
			books.Add( _e_ );
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		var len0 = (ushort)books.Count;
		writer.write_short( len0 );
		for( int i=0; i<len0; ++i )
		{
			var _e_ = books[i];
			_e_.toBinary( writer );
		}
		return writer.data;
	}
}
