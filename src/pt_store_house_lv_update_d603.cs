/*
 * Moves one signed int, lv, between a field and bytes, with fromBinary reading what toBinary
 * writes.
 */
using st.net.NetBase;

public class pt_store_house_lv_update_d603:Pt
{
	public int lv;

	/***** function region start ******/
	public pt_store_house_lv_update_d603():base()
	{
		Id = 54787;
	}
	public override Pt createNew()
	{
		return new pt_store_house_lv_update_d603();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		// lv is signed, so it is read with Read_int rather than Read_uint.
		lv = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(lv);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
