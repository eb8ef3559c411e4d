/*
 * Trial messages: one with two ints and a target_list list, one with two int counters, and one
 * with a bare list of uint values. Fields are read from a new ByteReader and written to a new
 * ByteWriter in one fixed order, and both sides must use the same order.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class pt_trial_target_d508:Pt{
	public int sort ;      //sort排序
	public int num ;      //完成数量
	public List<target_list> target_list = new List<target_list>();      //目标信息
	public pt_trial_target_d508() {
		Id=54536;
	}
	public override Pt createNew() {
		return new pt_trial_target_d508();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// sort is read before num, and both are read before the list's count, so toBinary writes
		// them in that same sequence.
		sort = reader.Read_int();
		num = reader.Read_int();
		UInt16 list_length_target_list = reader.Read_ushort();
		target_list = new List<target_list>();
		for (int j = 0; j < list_length_target_list; j++) {
			// The namespace is required because the field target_list hides the type's simple name
			// inside this class.
			st.net.NetBase.target_list value = new st.net.NetBase.target_list();
			value.fromBinary(reader);
			target_list.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(sort); 
		writer.write_int(num); 
		UInt16 list_length_target_list = (UInt16)target_list.Count;
		writer.write_short(list_length_target_list);
		for (int j = 0; j < list_length_target_list; j++) {
			st.net.NetBase.target_list value = (st.net.NetBase.target_list)target_list[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_trials_buff_num_d513:Pt{
	public int coin_buff ;      //金币副本宝箱次数
	public int diamond_buff ;      //钻石副本宝箱次数
	public pt_trials_buff_num_d513() {
		Id=54547;
	}
	public override Pt createNew() {
		return new pt_trials_buff_num_d513();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		coin_buff = reader.Read_int();
		diamond_buff = reader.Read_int();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(coin_buff); 
		writer.write_int(diamond_buff); 
		return writer.data;
	}
}
public class pt_trials_hongdian_d531:Pt{
	public List<uint> trials = new List<uint>();      //试炼副本红点
	public pt_trials_hongdian_d531() {
		Id=54577;
	}
	public override Pt createNew() {
		return new pt_trials_hongdian_d531();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		UInt16 list_length_trials = reader.Read_ushort();
		trials = new List<uint>();
		// Unlike the other lists, the elements are bare uint values read directly, with no
		// per-element fromBinary. A count of 3 reads three uints in a row.
		for (int j = 0; j < list_length_trials; j++) {
			uint value = 0;
			value = reader.Read_uint();
			trials.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		UInt16 list_length_trials = (UInt16)trials.Count;
		writer.write_short(list_length_trials);
		for (int j = 0; j < list_length_trials; j++) {
			// Each uint is written with write_int, the partner of the Read_uint used when
			// decoding.
			uint data = (uint)trials[j];
			writer.write_int(data);
		}
		return writer.data;
	}
}
