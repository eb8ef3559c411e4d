/*
 * Message 53852 whose body is a list of diamond_lev_list entries, sent as a ushort count followed
 * by each entry. fromBinary reads the count, then decodes that many entries from the same reader.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_gm_continu_recharge_d25c : Pt {
	public List<diamond_lev_list> data = new List<diamond_lev_list>();
	public pt_gm_continu_recharge_d25c() {
		Id = 53852;
	}

	public override Pt createNew() {
		return new pt_gm_continu_recharge_d25c();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ushort data_len = reader.Read_ushort();
		data = new List<diamond_lev_list>();
		for(int data_i = 0; data_i < data_len; data_i++) {
			diamond_lev_list diamond_lev_list_data = new diamond_lev_list();
			diamond_lev_list_data.fromBinary(reader);
			data.Add(diamond_lev_list_data);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		ushort data_len = (ushort)data.Count;
		writer.write_short(data_len);
		// Entries go out in list order, so a decoded message keeps the sender's order.
		for(int data_i = 0; data_i < data_len; data_i++) {
			diamond_lev_list diamond_lev_list_data = data[data_i];
			diamond_lev_list_data.toBinary(writer);
		}
		return writer.data;
	}
}
