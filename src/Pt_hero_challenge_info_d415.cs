/*
 * Holds the three unsigned values of the hero challenge packet: difficulty, wave and challenge
 * time. They are read and written in that fixed order, with no length prefix.
 */
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 英雄活动
/// </summary>
public class pt_hero_challenge_info_d415:Pt
{

	public uint hero_challenge_difficulty;
	public uint hero_challenge_wave;
	public uint challenge_time;

	
	public pt_hero_challenge_info_d415()
	{
		// 54293 is 0xD415, the hex suffix in the class name.
		Id = 54293;
	}

	public override Pt createNew()
	{
		return new pt_hero_challenge_info_d415();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		hero_challenge_difficulty = (uint)reader.Read_uint();
		hero_challenge_wave = (uint)reader.Read_uint();
		challenge_time = (uint)reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(hero_challenge_difficulty);
		writer.write_int(hero_challenge_wave);
		writer.write_int(challenge_time);
		return writer.data;
	}
}
