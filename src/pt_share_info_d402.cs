/*
 * Sends or receives a single uint, share_num, which toBinary writes and fromBinary reads back as
 * the whole content.
 */
using st.net.NetBase;

public class pt_share_info_d402:Pt
{
	public uint share_num;

	/***** function region start ******/
	public pt_share_info_d402():base()
	{
		Id = 54274;
	}
	public override Pt createNew()
	{
		return new pt_share_info_d402();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		share_num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(share_num);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
