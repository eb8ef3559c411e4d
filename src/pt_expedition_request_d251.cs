/*
 * Message 53841 with a signed action value and a list of exped_entourage_list entries. They are
 * written as action, a ushort count, then the entries, and read back in that order.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_expedition_request_d251 : Pt {
	/// <summary>
	/// Signed, unlike the uint fields of the other messages here, and read with Read_int to match.
	/// </summary>
	public int action;
	public List<exped_entourage_list> datas = new List<exped_entourage_list>();
	public pt_expedition_request_d251() {
		Id = 53841;
	}

	public override Pt createNew() {
		return new pt_expedition_request_d251();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		action = reader.Read_int();
		ushort datas_len = reader.Read_ushort();
		datas = new List<exped_entourage_list>();
		for(int datas_i = 0; datas_i < datas_len; datas_i++) {
			exped_entourage_list exped_entourage_list_datas = new exped_entourage_list();
			exped_entourage_list_datas.fromBinary(reader);
			datas.Add(exped_entourage_list_datas);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(action);
		// An empty datas list still writes a zero count, which fromBinary reads back as an empty
		// list.
		ushort datas_len = (ushort)datas.Count;
		writer.write_short(datas_len);
		for(int datas_i = 0; datas_i < datas_len; datas_i++) {
			exped_entourage_list exped_entourage_list_datas = datas[datas_i];
			exped_entourage_list_datas.toBinary(writer);
		}
		return writer.data;
	}
}
