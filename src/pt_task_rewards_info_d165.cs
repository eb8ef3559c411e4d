/*
 * Holds task_id, task_step and a list of task_rewards_list entries; toBinary writes the two uints,
 * a 16-bit count and then each entry through its own toBinary, and fromBinary reads that layout
 * back in the same order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_task_rewards_info_d165:Pt
{
	public uint task_id;
	public uint task_step;
	public List<task_rewards_list> task_rewards_list = new List<task_rewards_list>();

	/***** function region start ******/
	public pt_task_rewards_info_d165():base()
	{
		Id = 53605;
	}
	public override Pt createNew()
	{
		return new pt_task_rewards_info_d165();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		task_id = reader.Read_uint();
		
		task_step = reader.Read_uint();
		
		// The count sits after the two uints, so it is read only once task_id and task_step have
		// consumed their bytes.
		ushort task_rewards_list_count = reader.Read_ushort();
		task_rewards_list = new List<task_rewards_list>();
		for (int i = 0; i < task_rewards_list_count; ++i)
		{
			task_rewards_list sv_item = new task_rewards_list();
			sv_item.fromBinary(reader);
			task_rewards_list.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(task_id);
		
		writer.write_int(task_step);
		
		ushort task_rewards_list_count = (ushort)task_rewards_list.Count;
		writer.write_short(task_rewards_list_count);
		for (int i = 0; i < task_rewards_list_count; ++i)
		{
			task_rewards_list sv_item = task_rewards_list[i];
			// Each entry appends to the shared writer, so all entries end up in the one returned
			// buffer.
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
