/*
 * Carries tasks, a list of task_list_info, as a 16-bit count followed by each entry, and both
 * methods use that layout.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_task_list_d013:Pt
{
	public List<task_list_info> tasks = new List<task_list_info>();

	/***** function region start ******/
	public pt_task_list_d013():base()
	{
		Id = 53267;
	}
	public override Pt createNew()
	{
		return new pt_task_list_d013();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		ushort tasks_count = reader.Read_ushort();
		tasks = new List<task_list_info>();
		// The loop runs count times; with a count of 0 the list stays empty and no entry bytes are
		// read.
		for (int i = 0; i < tasks_count; ++i)
		{
			task_list_info sv_item = new task_list_info();
			sv_item.fromBinary(reader);
			tasks.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		// Count is narrowed to ushort to match the 16-bit prefix that fromBinary reads.
		ushort tasks_count = (ushort)tasks.Count;
		writer.write_short(tasks_count);
		for (int i = 0; i < tasks_count; ++i)
		{
			task_list_info sv_item = tasks[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
