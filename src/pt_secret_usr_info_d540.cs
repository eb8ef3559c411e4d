/*
 * Moves two uints, big_num then small_num, between object fields and bytes; fromBinary reads them
 * in the same order toBinary writes them, so the two sides must stay in step.
 */
using st.net.NetBase;

public class pt_secret_usr_info_d540:Pt
{
	public uint big_num;
	public uint small_num;

	/***** function region start ******/
	public pt_secret_usr_info_d540():base()
	{
		Id = 54592;
	}
	public override Pt createNew()
	{
		return new pt_secret_usr_info_d540();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		big_num = reader.Read_uint();
		
		small_num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(big_num);
		
		writer.write_int(small_num);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
