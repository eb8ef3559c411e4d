/*
 * Converts five fields to and from bytes in one fixed order: uid, then the name string, then prof,
 * balance and sendnumber as uints.
 */
using st.net.NetBase;

public class pt_send_red_packet_info_d196:Pt
{
	public ulong uid;
	public string name;
	public uint prof;
	public uint balance;
	public uint sendnumber;

	/***** function region start ******/
	public pt_send_red_packet_info_d196():base()
	{
		Id = 53654;
	}
	public override Pt createNew()
	{
		return new pt_send_red_packet_info_d196();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		uid = reader.Read_ulong();
		
		name = reader.Read_str();
		
		prof = reader.Read_uint();
		
		balance = reader.Read_uint();
		
		sendnumber = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		// uid is the only ulong here, so it needs the long-sized read and write calls; a mismatch
		// on either side would shift every field after it.
		writer.write_long(uid);
		
		writer.write_str(name);
		
		writer.write_int(prof);
		
		writer.write_int(balance);
		
		writer.write_int(sendnumber);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
