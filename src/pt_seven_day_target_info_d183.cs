/*
 * Carries a list of seven_day_target_info_list entries as a 16-bit count followed by the entries
 * themselves; each entry serialises and parses itself through the writer or reader this class
 * creates, so the whole list lands in one contiguous buffer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_seven_day_target_info_d183:Pt
{
	public List<seven_day_target_info_list> seven_day_target_info_list = new List<seven_day_target_info_list>();

	/***** function region start ******/
	public pt_seven_day_target_info_d183():base()
	{
		Id = 53635;
	}
	public override Pt createNew()
	{
		return new pt_seven_day_target_info_d183();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		ushort seven_day_target_info_list_count = reader.Read_ushort();
		// Replacing the list means a second fromBinary call drops the entries from the first
		// rather than appending.
		seven_day_target_info_list = new List<seven_day_target_info_list>();
		for (int i = 0; i < seven_day_target_info_list_count; ++i)
		{
			seven_day_target_info_list sv_item = new seven_day_target_info_list();
			sv_item.fromBinary(reader);
			seven_day_target_info_list.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		// Count is narrowed to ushort; in the default unchecked context 65,537 items would give a
		// count of 1, and the loop then writes just that one item.
		ushort seven_day_target_info_list_count = (ushort)seven_day_target_info_list.Count;
		writer.write_short(seven_day_target_info_list_count);
		for (int i = 0; i < seven_day_target_info_list_count; ++i)
		{
			seven_day_target_info_list sv_item = seven_day_target_info_list[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
