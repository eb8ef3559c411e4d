/*
 * Holds sort and id as uints and moves them to and from bytes in that order; it shares its layout
 * with pt_start_match_d217 and differs in code only by class name and the Id set in the
 * constructor.
 */
using st.net.NetBase;

public class pt_stop_match_d215:Pt
{
	public uint sort;
	public uint id;

	/***** function region start ******/
	public pt_stop_match_d215():base()
	{
		Id = 53781;
	}
	public override Pt createNew()
	{
		return new pt_stop_match_d215();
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
