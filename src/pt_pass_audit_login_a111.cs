/*
 * Packet with message Id 41233 carrying three strings, acc, pwd and line, followed by three uints,
 * type, statusCode and logPack. fromBinary and toBinary move them in exactly that order, strings
 * first, using the reader's and writer's own string form.
 */
using System;
using st.net.NetBase;

public class pt_pass_audit_login_a111:st.net.NetBase.Pt
{
	public String acc;		//账号
	public String pwd;		//密码
	public String line;		//当前线路
	public uint type;		//登录模式
	public uint statusCode;		//返回码
	public uint logPack;		//登录方式：0 - 测试登录，1 - 官方登录，2 - 渠道登录
	public pt_pass_audit_login_a111()
	{
		Id = 41233;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_pass_audit_login_a111();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		acc = reader.Read_str();
		pwd = reader.Read_str();
		line = reader.Read_str();
		type = reader.Read_uint();
		statusCode = reader.Read_uint();
		logPack = reader.Read_uint();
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
		return writer.data;
	}
}
