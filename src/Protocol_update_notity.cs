/*
 * Update messages for a player's base properties, camp, camp leader id, a charge reward and a
 * dungeon step. Each holds plain fields, and one also holds a property list. fromBinary reads them
 * from a new ByteReader in declaration order, and toBinary writes them in the same order to a new
 * ByteWriter.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class pt_update_base_d01d:Pt{
	public ulong uid ;      //玩家的base
	public List<property> property_list = new List<property>();      //属性
	public pt_update_base_d01d() {
		Id=53277;
	}
	public override Pt createNew() {
		return new pt_update_base_d01d();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// The uid comes before the list count, so the list starts after the ulong.
		uid = reader.Read_ulong();
		UInt16 list_length_property_list = reader.Read_ushort();
		// Decoding replaces property_list, so a count of 0 gives an update with no properties.
		property_list = new List<property>();
		for (int j = 0; j < list_length_property_list; j++) {
			st.net.NetBase.property value = new st.net.NetBase.property();
			value.fromBinary(reader);
			property_list.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(uid); 
		UInt16 list_length_property_list = (UInt16)property_list.Count;
		writer.write_short(list_length_property_list);
		for (int j = 0; j < list_length_property_list; j++) {
			st.net.NetBase.property value = (st.net.NetBase.property)property_list[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_update_camp_d21d:Pt{
	public ulong uid ;      //玩家的base
	public int camp ;      //阵营
	public pt_update_camp_d21d() {
		Id=53789;
	}
	public override Pt createNew() {
		return new pt_update_camp_d21d();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		uid = reader.Read_ulong();
		// camp is a signed int read after uid, and toBinary keeps the same order.
		camp = reader.Read_int();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(uid); 
		writer.write_int(camp); 
		return writer.data;
	}
}
public class pt_update_camp_leader_d15a:Pt{
	public uint camp_leader_id ;      //阵营领袖门派id；null为没有领袖
	public pt_update_camp_leader_d15a() {
		Id=53594;
	}
	public override Pt createNew() {
		return new pt_update_camp_leader_d15a();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		camp_leader_id = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(camp_leader_id); 
		return writer.data;
	}
}
public class pt_update_charge_active_e11d:Pt{
	public byte sort ;      //奖励id
	public int reward ;      //奖励
	public pt_update_charge_active_e11d() {
		Id=57629;
	}
	public override Pt createNew() {
		return new pt_update_charge_active_e11d();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// sort is a single byte, so it holds 0 to 255, and it comes before the int reward.
		sort = reader.Read_byte();
		reward = reader.Read_int();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_byte(sort); 
		writer.write_int(reward); 
		return writer.data;
	}
}
public class pt_update_dungeons_step_d269:Pt{
	public uint step ;      //副本进度
	public pt_update_dungeons_step_d269() {
		Id=53865;
	}
	public override Pt createNew() {
		return new pt_update_dungeons_step_d269();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// step is the only field, so the message body is a single uint.
		step = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(step); 
		return writer.data;
	}
}
