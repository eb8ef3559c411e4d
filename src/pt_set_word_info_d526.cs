/*
 * Moves end_time and surplus, two uints, between fields and bytes; fromBinary reads them in the
 * same order toBinary writes them.
 */
using st.net.NetBase;

public class pt_set_word_info_d526:Pt
{
	public uint end_time;
	public uint surplus;

	/***** function region start ******/
	public pt_set_word_info_d526():base()
	{
		Id = 54566;
	}
	public override Pt createNew()
	{
		return new pt_set_word_info_d526();
	}
	/// <summary>
	/// Builds a new reader over the given array, so nothing carries over from an earlier call.
	/// </summary>
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		end_time = reader.Read_uint();
		
		surplus = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(end_time);
		
		writer.write_int(surplus);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
