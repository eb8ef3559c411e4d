/*
 * Converts sort and id, two uints, to and from bytes; toBinary writes sort first and fromBinary
 * expects it first, so swapping either order would mix the two values.
 */
using st.net.NetBase;

public class pt_start_match_d217:Pt
{
	public uint sort;
	public uint id;

	/***** function region start ******/
	public pt_start_match_d217():base()
	{
		Id = 53783;
	}
	public override Pt createNew()
	{
		return new pt_start_match_d217();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		sort = reader.Read_uint();
		
		id = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(sort);
		
		writer.write_int(id);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
