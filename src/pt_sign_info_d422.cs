/*
 * Converts sign_day, sign_state and a list of uints to and from bytes: two uints, a 16-bit count,
 * then that many uints, read and written in the same order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_sign_info_d422:Pt
{
	public uint sign_day;
	public uint sign_state;
	public List<uint> sign_rewards_list = new List<uint>();

	/***** function region start ******/
	public pt_sign_info_d422():base()
	{
		Id = 54306;
	}
	public override Pt createNew()
	{
		return new pt_sign_info_d422();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		sign_day = reader.Read_uint();
		
		sign_state = reader.Read_uint();
		
		ushort sign_rewards_list_count = reader.Read_ushort();
		sign_rewards_list = new List<uint>();
		for (int i = 0; i < sign_rewards_list_count; ++i)
		{
			// List elements are plain uints, so they are read inline rather than through an item
			// type's own fromBinary.
			uint sv_item = reader.Read_uint();
			sign_rewards_list.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(sign_day);
		
		writer.write_int(sign_state);
		
		ushort sign_rewards_list_count = (ushort)sign_rewards_list.Count;
		// With three rewards the bytes hold the count 3 followed by three uints.
		writer.write_short(sign_rewards_list_count);
		for (int i = 0; i < sign_rewards_list_count; ++i)
		{
			uint sv_item = sign_rewards_list[i];
			writer.write_int(sv_item);
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
