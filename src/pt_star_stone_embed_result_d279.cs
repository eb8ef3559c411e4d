/*
 * Converts two uints, action and then id, to and from bytes, reading them in the same order they
 * are written.
 */
using st.net.NetBase;

public class pt_star_stone_embed_result_d279:Pt
{
	public uint action;
	public uint id;//星星id

	/***** function region start ******/
	public pt_star_stone_embed_result_d279():base()
	{
		Id = 53881;
	}
	public override Pt createNew()
	{
		return new pt_star_stone_embed_result_d279();
	}
	public override void fromBinary(byte[] binary)
	{
		// Each call builds a new reader, so the fields reflect only the given array.
		reader = new ByteReader(binary); 
		
		action = reader.Read_uint();
		
		id = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(action);
		
		writer.write_int(id);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
