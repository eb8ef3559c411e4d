/*
 * Carries a list of task_list_info records as one message. fromBinary reads a ushort count and
 * then that many records from one shared reader, and toBinary writes the same count-then-records
 * layout, so the two methods must keep the same order.
 */
using st.net.NetBase;
using System.Collections.Generic;
public class pt_update_task_d014 : Pt
{
	public List<task_list_info> tasks = new List<task_list_info>();

    public pt_update_task_d014()
    {
        this.Id = 0xD014;
    }

	public override Pt createNew()
	{
		return new pt_update_task_d014();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		ushort tasks_count = reader.Read_ushort();
		tasks = new List<task_list_info>();
		for(int i=0;i<tasks_count;i++){
			task_list_info obj = new task_list_info();
			obj.fromBinary(reader);
			tasks.Add(obj);
		}
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		ushort tasks_count = (ushort)tasks.Count;
		writer.write_short(tasks_count);
		for(int i=0;i<tasks_count;i++){
			var obj = tasks[i];
			obj.toBinary(writer);
		}
		return writer.data;
    }
}
