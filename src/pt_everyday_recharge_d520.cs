/*
 * Message 54560 with three unsigned recharge values followed by two lists of finish_list entries.
 * toBinary writes the three values, then each list as a ushort count plus its entries. fromBinary
 * reads in exactly that order, so each list is found only after everything before it has been
 * read.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_everyday_recharge_d520 : Pt {
	public uint state;
	public uint day_recharge;
	public uint sum_recharge;
	public List<finish_list> day_recharge_info = new List<finish_list>();
	public List<finish_list> everyday_recharge_info = new List<finish_list>();
	public pt_everyday_recharge_d520() {
		Id = 54560;
	}

	public override Pt createNew() {
		return new pt_everyday_recharge_d520();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		state = reader.Read_uint();
		day_recharge = reader.Read_uint();
		sum_recharge = reader.Read_uint();
		// day_recharge_info comes first on the wire, so its count is read before
		// everyday_recharge_info's; for example, counts 2 and 3 give prefix 2, two entries, prefix
		// 3, then three entries.
		ushort day_recharge_info_len = reader.Read_ushort();
		// Fresh lists discard anything left from an earlier decode on the same instance.
		day_recharge_info = new List<finish_list>();
		for(int day_recharge_info_i = 0; day_recharge_info_i < day_recharge_info_len; day_recharge_info_i++) {
			finish_list finish_list_day_recharge_info = new finish_list();
			finish_list_day_recharge_info.fromBinary(reader);
			day_recharge_info.Add(finish_list_day_recharge_info);
		}
		ushort everyday_recharge_info_len = reader.Read_ushort();
		everyday_recharge_info = new List<finish_list>();
		for(int everyday_recharge_info_i = 0; everyday_recharge_info_i < everyday_recharge_info_len; everyday_recharge_info_i++) {
			finish_list finish_list_everyday_recharge_info = new finish_list();
			finish_list_everyday_recharge_info.fromBinary(reader);
			everyday_recharge_info.Add(finish_list_everyday_recharge_info);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(state);
		writer.write_int(day_recharge);
		writer.write_int(sum_recharge);
		ushort day_recharge_info_len = (ushort)day_recharge_info.Count;
		writer.write_short(day_recharge_info_len);
		// The loop bound is the prefix just written, so the count sent and the number of entries
		// written always agree.
		for(int day_recharge_info_i = 0; day_recharge_info_i < day_recharge_info_len; day_recharge_info_i++) {
			finish_list finish_list_day_recharge_info = day_recharge_info[day_recharge_info_i];
			finish_list_day_recharge_info.toBinary(writer);
		}
		ushort everyday_recharge_info_len = (ushort)everyday_recharge_info.Count;
		writer.write_short(everyday_recharge_info_len);
		for(int everyday_recharge_info_i = 0; everyday_recharge_info_i < everyday_recharge_info_len; everyday_recharge_info_i++) {
			finish_list finish_list_everyday_recharge_info = everyday_recharge_info[everyday_recharge_info_i];
			finish_list_everyday_recharge_info.toBinary(writer);
		}
		return writer.data;
	}
}
