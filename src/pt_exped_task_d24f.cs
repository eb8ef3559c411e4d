/*
 * Message 53839 holding count, reflush_times and a list of id_list entries; the list travels as a
 * ushort length followed by its entries.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_exped_task_d24f : Pt {
	/// <summary>
	/// This is its own value on the wire, not the list length; the length of datas is sent
	/// separately as a ushort.
	/// </summary>
	public uint count;
	public uint reflush_times;
	public List<id_list> datas = new List<id_list>();
	public pt_exped_task_d24f() {
		Id = 53839;
	}

	public override Pt createNew() {
		return new pt_exped_task_d24f();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		count = reader.Read_uint();
		reflush_times = reader.Read_uint();
		ushort datas_len = reader.Read_ushort();
		datas = new List<id_list>();
		for(int datas_i = 0; datas_i < datas_len; datas_i++) {
			id_list id_list_datas = new id_list();
			id_list_datas.fromBinary(reader);
			datas.Add(id_list_datas);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(count);
		writer.write_int(reflush_times);
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for(int datas_i = 0; datas_i < datas_len; datas_i++) {
			id_list id_list_datas = datas[datas_i];
			id_list_datas.toBinary(writer);
		}
		return writer.data;
	}
}
