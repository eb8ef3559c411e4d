/*
 * Holds a start time, an end time and a list of single_des entries; both directions use the layout
 * startTime, endTime, 16-bit count, then each entry through its own serialiser on the shared
 * reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_single_recharge_info_d302:Pt
{
	public uint startTime;
	public uint endTime;
	public List<single_des> singles = new List<single_des>();

	/***** function region start ******/
	public pt_single_recharge_info_d302():base()
	{
		Id = 54018;
	}
	public override Pt createNew()
	{
		return new pt_single_recharge_info_d302();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		startTime = reader.Read_uint();
		
		endTime = reader.Read_uint();
		
		ushort singles_count = reader.Read_ushort();
		// The old list is replaced, so the result holds exactly the entries found in this buffer.
		singles = new List<single_des>();
		for (int i = 0; i < singles_count; ++i)
		{
			single_des sv_item = new single_des();
			sv_item.fromBinary(reader);
			singles.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(startTime);
		
		writer.write_int(endTime);
		
		ushort singles_count = (ushort)singles.Count;
		writer.write_short(singles_count);
		for (int i = 0; i < singles_count; ++i)
		{
			single_des sv_item = singles[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
