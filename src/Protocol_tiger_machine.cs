/*
 * Two message types that each carry only a list, encoded as a ushort element count followed by the
 * elements. Every element reads from, or writes to, the one shared reader or writer, so the
 * elements lie back to back. Decoding discards any earlier list contents.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class pt_tiger_machine_free_d281:Pt{
	public List<tiger_machine_free> free_data = new List<tiger_machine_free>();      //免费次数
	public pt_tiger_machine_free_d281() {
		Id=53889;
	}
	public override Pt createNew() {
		return new pt_tiger_machine_free_d281();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// If this count is 2, the loop builds two tiger_machine_free objects in wire order. A
		// count of 0 gives an empty list.
		UInt16 list_length_free_data = reader.Read_ushort();
		free_data = new List<tiger_machine_free>();
		for (int j = 0; j < list_length_free_data; j++) {
			st.net.NetBase.tiger_machine_free value = new st.net.NetBase.tiger_machine_free();
			value.fromBinary(reader);
			free_data.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		UInt16 list_length_free_data = (UInt16)free_data.Count;
		writer.write_short(list_length_free_data);
		for (int j = 0; j < list_length_free_data; j++) {
			st.net.NetBase.tiger_machine_free value = (st.net.NetBase.tiger_machine_free)free_data[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_tiger_machine_result_d276:Pt{
	public List<tiger_machine_reward> result = new List<tiger_machine_reward>();      //拉霸结果
	public pt_tiger_machine_result_d276() {
		Id=53878;
	}
	public override Pt createNew() {
		return new pt_tiger_machine_result_d276();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		UInt16 list_length_result = reader.Read_ushort();
		result = new List<tiger_machine_reward>();
		for (int j = 0; j < list_length_result; j++) {
			st.net.NetBase.tiger_machine_reward value = new st.net.NetBase.tiger_machine_reward();
			value.fromBinary(reader);
			result.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		// Casting Count to UInt16 limits the prefix to 65535. The loop uses the cast value, so the
		// count written matches the number of elements written.
		UInt16 list_length_result = (UInt16)result.Count;
		writer.write_short(list_length_result);
		for (int j = 0; j < list_length_result; j++) {
			st.net.NetBase.tiger_machine_reward value = (st.net.NetBase.tiger_machine_reward)result[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
