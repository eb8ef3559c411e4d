/*
 * Carries one uint, stamina_data, which toBinary writes and fromBinary reads back as the whole
 * payload.
 */
using st.net.NetBase;

public class pt_stamina_time_d412:Pt
{
	public uint stamina_data;

	/***** function region start ******/
	public pt_stamina_time_d412():base()
	{
		// Assigned after base() runs, so it overrides any Id the base constructor sets.
		Id = 54290;
	}
	public override Pt createNew()
	{
		return new pt_stamina_time_d412();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		stamina_data = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(stamina_data);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
