/*
 * Carries the login-auth success packet, whose whole payload is the single string field jsondata,
 * read with Read_str and written with write_str.
 */
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 正确
/// </summary>
public class pt_login_auth_succ_a110:Pt
{

	public string jsondata;

	
	public pt_login_auth_succ_a110()
	{
		Id = 41232;
	}

	public override Pt createNew()
	{
		return new pt_login_auth_succ_a110();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		jsondata = (string)reader.Read_str();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(jsondata);
		return writer.data;
	}
}
