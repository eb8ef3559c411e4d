/*
 * Carries just a list of item_des entries as a 16-bit count followed by each entry, the same list
 * layout pt_store_house_info_d602 uses but without expand_lv in front.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_store_house_item_chg_d601:Pt
{
	public List<item_des> item_list = new List<item_des>();

	/***** function region start ******/
	public pt_store_house_item_chg_d601():base()
	{
		Id = 54785;
	}
	public override Pt createNew()
	{
		return new pt_store_house_item_chg_d601();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		ushort item_list_count = reader.Read_ushort();
		item_list = new List<item_des>();
		for (int i = 0; i < item_list_count; ++i)
		{
			item_des sv_item = new item_des();
			// Each entry reads its own fields from the shared reader, leaving it at the start of
			// the next entry.
			sv_item.fromBinary(reader);
			item_list.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		ushort item_list_count = (ushort)item_list.Count;
		writer.write_short(item_list_count);
		for (int i = 0; i < item_list_count; ++i)
		{
			item_des sv_item = item_list[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
