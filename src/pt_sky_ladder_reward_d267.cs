/*
 * Carries a list of reward_info entries as a 16-bit count then the entries; both methods share
 * that layout and leave each entry's fields to reward_info.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_sky_ladder_reward_d267:Pt
{
	public List<reward_info> rewards = new List<reward_info>();

	/***** function region start ******/
	public pt_sky_ladder_reward_d267():base()
	{
		Id = 53863;
	}
	public override Pt createNew()
	{
		return new pt_sky_ladder_reward_d267();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		ushort rewards_count = reader.Read_ushort();
		// Replacing rather than clearing the list leaves any list a caller held from before
		// untouched.
		rewards = new List<reward_info>();
		for (int i = 0; i < rewards_count; ++i)
		{
			reward_info sv_item = new reward_info();
			sv_item.fromBinary(reader);
			rewards.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		ushort rewards_count = (ushort)rewards.Count;
		writer.write_short(rewards_count);
		for (int i = 0; i < rewards_count; ++i)
		{
			reward_info sv_item = rewards[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
