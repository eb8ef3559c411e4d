/*
 * Holds expand_lv and a list of item_des entries; the bytes are expand_lv as a uint, a 16-bit
 * count, then each entry serialised by item_des itself, and fromBinary reads them back in that
 * order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_store_house_info_d602:Pt
{
	public uint expand_lv;
	public List<item_des> item_list = new List<item_des>();

	/***** function region start ******/
	public pt_store_house_info_d602():base()
	{
		Id = 54786;
	}
	public override Pt createNew()
	{
		return new pt_store_house_info_d602();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		expand_lv = reader.Read_uint();
		
		ushort item_list_count = reader.Read_ushort();
		item_list = new List<item_des>();
		for (int i = 0; i < item_list_count; ++i)
		{
			item_des sv_item = new item_des();
			sv_item.fromBinary(reader);
			item_list.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(expand_lv);
		
		// The count must precede the entries because fromBinary reads it first to know how many
		// item_des to build.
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
