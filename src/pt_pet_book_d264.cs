/*
 * Packet with message Id 53860 whose payload is only a list of pet_skill_books entries, sent as a
 * ushort count and then each entry in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_pet_book_d264:st.net.NetBase.Pt
{
	public List<pet_skill_books> books=new List<pet_skill_books>();		//请求出售
	public pt_pet_book_d264()
	{
		Id = 53860;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_pet_book_d264();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		var len0 = reader.Read_ushort();
		// A new list replaces the old one, so decoding again does not append to earlier entries.
		books = new List<pet_skill_books>();
		for( int i=0; i<len0; ++i )
		{
			pet_skill_books _e_ = new pet_skill_books();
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
