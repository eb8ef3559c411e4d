/*
 * Messages for the treasure feature: a pair of uint times, and reward lists of
 * treasure_rewards_info elements. Each class decodes its fields in declaration order from a new
 * ByteReader and encodes them in the same order to a new ByteWriter. pt_treasure_all_rewards_d407
 * puts two uint fields ahead of the list, while pt_treasure_rewards_d405 sends the list alone, so
 * the two layouts cannot be swapped even though their lists match.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class pt_treasure_activity_time_d404:Pt{
	public uint start_time ;      //开始时间
	public uint end_time ;      //结束时间
	public pt_treasure_activity_time_d404() {
		Id=54276;
	}
	public override Pt createNew() {
		return new pt_treasure_activity_time_d404();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// start_time comes before end_time on the wire, and nothing here checks that one is
		// earlier than the other.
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
public class pt_treasure_all_rewards_d407:Pt{
	public uint out_of_item_type ;      //物品类型
	public uint out_of_item_num ;      //物品数量
	public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();      //寻宝获得的信息
	public pt_treasure_all_rewards_d407() {
		Id=54279;
	}
	public override Pt createNew() {
		return new pt_treasure_all_rewards_d407();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		out_of_item_type = reader.Read_uint();
		out_of_item_num = reader.Read_uint();
		// The list's ushort count is read only after both uints, so where the list starts depends
		// on those two fields being present.
		UInt16 list_length_treasure_rewards_info = reader.Read_ushort();
		treasure_rewards_info = new List<treasure_rewards_info>();
		for (int j = 0; j < list_length_treasure_rewards_info; j++) {
			// The namespace is spelled out because the field treasure_rewards_info hides the type
			// of the same name.
			st.net.NetBase.treasure_rewards_info value = new st.net.NetBase.treasure_rewards_info();
			value.fromBinary(reader);
			treasure_rewards_info.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(out_of_item_type); 
		writer.write_int(out_of_item_num); 
		UInt16 list_length_treasure_rewards_info = (UInt16)treasure_rewards_info.Count;
		writer.write_short(list_length_treasure_rewards_info);
		for (int j = 0; j < list_length_treasure_rewards_info; j++) {
			st.net.NetBase.treasure_rewards_info value = (st.net.NetBase.treasure_rewards_info)treasure_rewards_info[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_treasure_rewards_d405:Pt{
	public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();      //寻宝获得的信息
	public pt_treasure_rewards_d405() {
		Id=54277;
	}
	public override Pt createNew() {
		return new pt_treasure_rewards_d405();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		UInt16 list_length_treasure_rewards_info = reader.Read_ushort();
		treasure_rewards_info = new List<treasure_rewards_info>();
		for (int j = 0; j < list_length_treasure_rewards_info; j++) {
			st.net.NetBase.treasure_rewards_info value = new st.net.NetBase.treasure_rewards_info();
			value.fromBinary(reader);
			treasure_rewards_info.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		UInt16 list_length_treasure_rewards_info = (UInt16)treasure_rewards_info.Count;
		writer.write_short(list_length_treasure_rewards_info);
		for (int j = 0; j < list_length_treasure_rewards_info; j++) {
			st.net.NetBase.treasure_rewards_info value = (st.net.NetBase.treasure_rewards_info)treasure_rewards_info[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
