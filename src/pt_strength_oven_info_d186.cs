/*
 * Carries a list of strength_oven_list entries: toBinary writes a 16-bit count and then has each
 * entry append itself to the same writer, while fromBinary reads the count and builds that many
 * entries, each consuming its bytes from the shared reader.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_strength_oven_info_d186:Pt
{
	public List<strength_oven_list> strength_oven_list = new List<strength_oven_list>();

	/***** function region start ******/
	public pt_strength_oven_info_d186():base()
	{
		Id = 53638;
	}
	public override Pt createNew()
	{
		return new pt_strength_oven_info_d186();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		ushort strength_oven_list_count = reader.Read_ushort();
		// A new list replaces the old, so repeated calls never accumulate entries.
		strength_oven_list = new List<strength_oven_list>();
		for (int i = 0; i < strength_oven_list_count; ++i)
		{
			strength_oven_list sv_item = new strength_oven_list();
			sv_item.fromBinary(reader);
			strength_oven_list.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		ushort strength_oven_list_count = (ushort)strength_oven_list.Count;
		writer.write_short(strength_oven_list_count);
		for (int i = 0; i < strength_oven_list_count; ++i)
		{
			strength_oven_list sv_item = strength_oven_list[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
