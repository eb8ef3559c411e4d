/*
 * Carries seven fields across the wire: fromBinary fills them from a byte array and toBinary
 * writes them back, each in the same fixed sequence of acc, pwd, line, type, statusCode, logPack
 * and client_version, so any field added or moved must change in both methods.
 */
using st.net.NetBase;

public class pt_sdk_login_a10f:Pt
{
	public string acc;
	public string pwd;
	public string line;
	public uint type;
	public uint statusCode;
	public uint logPack;
	public string client_version;

	/***** function region start ******/
	public pt_sdk_login_a10f():base()
	{
		// Set after base() has run, so this value replaces any Id the base constructor assigns.
		Id = 41231;
	}
	public override Pt createNew()
	{
		return new pt_sdk_login_a10f();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		acc = reader.Read_str();
		
		pwd = reader.Read_str();
		
		line = reader.Read_str();
		
		type = reader.Read_uint();
		
		statusCode = reader.Read_uint();
		
		logPack = reader.Read_uint();
		
		client_version = reader.Read_str();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_str(acc);
		
		writer.write_str(pwd);
		
		writer.write_str(line);
		
		writer.write_int(type);
		
		writer.write_int(statusCode);
		
		writer.write_int(logPack);
		
		writer.write_str(client_version);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
