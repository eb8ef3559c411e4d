/*
 * Holds a day number and a list of seven_day_target_rewards_list entries; the bytes are day as a
 * uint, then a 16-bit entry count, then each entry written by its own toBinary, and fromBinary
 * reads them back in that order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_seven_day_target_rewards_info_d184:Pt
{
	public uint day;
	public List<seven_day_target_rewards_list> seven_day_target_rewards_list = new List<seven_day_target_rewards_list>();

	/***** function region start ******/
	public pt_seven_day_target_rewards_info_d184():base()
	{
		Id = 53636;
	}
	public override Pt createNew()
	{
		return new pt_seven_day_target_rewards_info_d184();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		day = reader.Read_uint();
		
		// The count comes after day, so day must be read first or the count would be taken from
		// the wrong bytes.
		ushort seven_day_target_rewards_list_count = reader.Read_ushort();
		seven_day_target_rewards_list = new List<seven_day_target_rewards_list>();
		for (int i = 0; i < seven_day_target_rewards_list_count; ++i)
		{
			seven_day_target_rewards_list sv_item = new seven_day_target_rewards_list();
			// Each entry reads its fields from the shared reader, advancing it for the next one.
			sv_item.fromBinary(reader);
			seven_day_target_rewards_list.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(day);
		
		ushort seven_day_target_rewards_list_count = (ushort)seven_day_target_rewards_list.Count;
		writer.write_short(seven_day_target_rewards_list_count);
		for (int i = 0; i < seven_day_target_rewards_list_count; ++i)
		{
			seven_day_target_rewards_list sv_item = seven_day_target_rewards_list[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
