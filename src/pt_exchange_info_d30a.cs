/*
 * Message 54026 with three unsigned header values (startTime, endTime, type) and a list of
 * exchange_des entries. It is encoded as the header, then a ushort count, then each entry.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_exchange_info_d30a : Pt {
	public uint startTime;
	public uint endTime;
	public uint type;
	public List<exchange_des> exchanges = new List<exchange_des>();
	public pt_exchange_info_d30a() {
		Id = 54026;
	}

	public override Pt createNew() {
		return new pt_exchange_info_d30a();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		type = reader.Read_uint();
		// Each exchange_des decodes itself from the same reader, continuing right after the count.
		ushort exchanges_len = reader.Read_ushort();
		exchanges = new List<exchange_des>();
		for(int exchanges_i = 0; exchanges_i < exchanges_len; exchanges_i++) {
			exchange_des exchange_des_exchanges = new exchange_des();
			exchange_des_exchanges.fromBinary(reader);
			exchanges.Add(exchange_des_exchanges);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(type);
		ushort exchanges_len = (ushort)exchanges.Count;
		writer.write_short(exchanges_len);
		// Entries are written in list order, which is the order fromBinary rebuilds them in.
		for(int exchanges_i = 0; exchanges_i < exchanges_len; exchanges_i++) {
			exchange_des exchange_des_exchanges = exchanges[exchanges_i];
			exchange_des_exchanges.toBinary(writer);
		}
		return writer.data;
	}
}
