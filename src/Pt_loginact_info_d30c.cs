/*
 * Describes the login gift activity packet: four unsigned values, startTime, endTime, loginDays
 * and diamond, followed by a counted list of loginact_des records. Both methods handle them in
 * that same order.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 登录送活动信息
/// </summary>
public class pt_loginact_info_d30c:Pt
{

	public uint startTime;
	public uint endTime;
	public uint loginDays;
	public uint diamond;
	public List<loginact_des> loginacts = new List<loginact_des> ();

	
	public pt_loginact_info_d30c()
	{
		// 54028 is 0xD30C, the class name suffix.
		Id = 54028;
	}

	public override Pt createNew()
	{
		return new pt_loginact_info_d30c();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		loginDays = (uint)reader.Read_uint();
		diamond = (uint)reader.Read_uint();
		// The list count follows the four scalars, so all four must be consumed first for the
		// ushort to be read from the right place.
		ushort loginactsCount = reader.Read_ushort();
		loginacts = new List<loginact_des>();
		for(int i = 0;i < loginactsCount; i++)
		{
			loginact_des loginact = new loginact_des();
			loginact.fromBinary(reader);
			loginacts.Add(loginact);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(loginDays);
		writer.write_int(diamond);
		ushort loginactsCount = (ushort)loginacts.Count;
		writer.write_short(loginactsCount);
		for(int i = 0;i < loginactsCount; i++)
		{
			loginact_des tmploginacts = loginacts[i];
			tmploginacts.toBinary(writer);
		}
		return writer.data;
	}
}
