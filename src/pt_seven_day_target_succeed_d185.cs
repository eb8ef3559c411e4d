/*
 * Carries a list of item_list entries as a 16-bit count followed by each entry's own bytes, with
 * the same layout for reading and writing.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_seven_day_target_succeed_d185:Pt
{
	public List<item_list> item_list = new List<item_list>();

	/***** function region start ******/
	public pt_seven_day_target_succeed_d185():base()
	{
		Id = 53637;
	}
	public override Pt createNew()
	{
		return new pt_seven_day_target_succeed_d185();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		ushort item_list_count = reader.Read_ushort();
		item_list = new List<item_list>();
		for (int i = 0; i < item_list_count; ++i)
		{
			item_list sv_item = new item_list();
			sv_item.fromBinary(reader);
			item_list.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		// With an empty list the count is 0, so only the count is written and the loop body never
		// runs.
		ushort item_list_count = (ushort)item_list.Count;
		writer.write_short(item_list_count);
		for (int i = 0; i < item_list_count; ++i)
		{
			item_list sv_item = item_list[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
