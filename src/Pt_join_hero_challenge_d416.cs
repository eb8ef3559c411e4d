/*
 * Unlike the record lists elsewhere, this packet's list holds plain uints. The payload is a ushort
 * count followed by that many unsigned values, each read with Read_uint and written with
 * write_int.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 英雄活动
/// </summary>
public class pt_join_hero_challenge_d416:Pt
{

	public List<uint> hero_challenge_id_list = new List<uint>();

	
	public pt_join_hero_challenge_d416()
	{
		// 54294 is 0xD416, the class name suffix.
		Id = 54294;
	}

	public override Pt createNew()
	{
		return new pt_join_hero_challenge_d416();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort hero_challenge_id_listCount = reader.Read_ushort();
		hero_challenge_id_list = new List<uint>();
		for(int i = 0;i < hero_challenge_id_listCount; i++)
		{
			uint tmphero_challenge_id_list = (uint)reader.Read_uint();
			hero_challenge_id_list.Add(tmphero_challenge_id_list);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// For example, ids 3 and 7 give a count of 2 followed by the two values in list order.
		ushort hero_challenge_id_listCount = (ushort)hero_challenge_id_list.Count;
		writer.write_short(hero_challenge_id_listCount);
		for(int i = 0;i < hero_challenge_id_listCount; i++)
		{
			uint tmphero_challenge_id_list = hero_challenge_id_list[i];
			writer.write_int(tmphero_challenge_id_list);
		}
		return writer.data;
	}
}
