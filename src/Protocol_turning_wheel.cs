/*
 * Turning-wheel messages: a count-prefixed list of turning_wheel_config_list entries, and a start
 * and end pair of uint times. Each message decodes from a new ByteReader and encodes to a new
 * ByteWriter with the same field order.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class pt_turning_wheel_config_d25f:Pt{
	public List<turning_wheel_config_list> data = new List<turning_wheel_config_list>();      //概率配置
	public pt_turning_wheel_config_d25f() {
		Id=53855;
	}
	public override Pt createNew() {
		return new pt_turning_wheel_config_d25f();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		UInt16 list_length_data = reader.Read_ushort();
		// Replacing the list means a repeated decode keeps only the newest entries.
		data = new List<turning_wheel_config_list>();
		for (int j = 0; j < list_length_data; j++) {
			st.net.NetBase.turning_wheel_config_list value = new st.net.NetBase.turning_wheel_config_list();
			value.fromBinary(reader);
			data.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		UInt16 list_length_data = (UInt16)data.Count;
		writer.write_short(list_length_data);
		for (int j = 0; j < list_length_data; j++) {
			st.net.NetBase.turning_wheel_config_list value = (st.net.NetBase.turning_wheel_config_list)data[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_turning_wheel_hide_d260:Pt{
	public uint start_time ;      //隐藏开始时间
	public uint end_time ;      //隐藏结束时间
	public pt_turning_wheel_hide_d260() {
		Id=53856;
	}
	public override Pt createNew() {
		return new pt_turning_wheel_hide_d260();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// Uses the same two-uint layout as pt_treasure_activity_time_d404, and the two times are
		// not compared.
		start_time = reader.Read_uint();
		end_time = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(start_time); 
		writer.write_int(end_time); 
		return writer.data;
	}
}
