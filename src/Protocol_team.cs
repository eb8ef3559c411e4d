/*
 * Defines team messages. Each one is a Pt subclass that sets its Id in the constructor and
 * converts its public fields to and from a byte array. fromBinary puts a new ByteReader over the
 * incoming bytes and reads the fields in declaration order. toBinary puts a new ByteWriter in the
 * inherited writer field, writes the same fields in the same order and returns its data. Each call
 * replaces the inherited reader or writer field.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class pt_team_ans_ask_d025:Pt{
	public ulong ans_uid ;      //答应者序号
	public uint ans ; //0拒绝 1答应
	public pt_team_ans_ask_d025() {
		Id=53285;
	}
	/// <summary>
	/// createNew gives a new, empty instance of the same message type, and no field values are
	/// copied to it.
	/// </summary>
	public override Pt createNew() {
		return new pt_team_ans_ask_d025();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// The ulong is read before the uint, and toBinary must keep that order, or each field
		// would be decoded from the other's bytes.
		ans_uid = reader.Read_ulong();
		ans = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		// write_long and write_int pair with Read_ulong and Read_uint in fromBinary, so a change
		// to a field's type must be made on both sides.
		writer.write_long(ans_uid); 
		writer.write_int(ans); 
		return writer.data;
	}
}
/// <summary>
/// Has the same layout as pt_team_ans_ask_d025, a ulong followed by a uint. Only the Id set in the
/// constructor tells the two apart.
/// </summary>
public class pt_team_ans_req_d027:Pt{
	public ulong ans_uid ;      //答应者序号
	public uint ans ; //0拒绝 1答应
	public pt_team_ans_req_d027() {
		Id=53287;
	}
	public override Pt createNew() {
		return new pt_team_ans_req_d027();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ans_uid = reader.Read_ulong();
		ans = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(ans_uid); 
		writer.write_int(ans); 
		return writer.data;
	}
}
public class pt_team_ask_cancle_d031:Pt{
	public ulong ask_uid ;      //队长序号
	public pt_team_ask_cancle_d031() {
		Id=53297;
	}
	public override Pt createNew() {
		return new pt_team_ask_cancle_d031();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ask_uid = reader.Read_ulong();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(ask_uid); 
		return writer.data;
	}
}
public class pt_team_ask_d024:Pt{
	public ulong ask_uid ;      //队长序号
	public string ask_usr_name ;      //队长名字
	public pt_team_ask_d024() {
		Id=53284;
	}
	public override Pt createNew() {
		return new pt_team_ask_d024();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ask_uid = reader.Read_ulong();
		// The name string comes after the ulong, and its length framing is whatever Read_str and
		// write_str agree on.
		ask_usr_name = reader.Read_str();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(ask_uid); 
		writer.write_str(ask_usr_name); 
		return writer.data;
	}
}
public class pt_team_leader_chg_d028:Pt{
	public ulong new_leader_uid ;      //新队长uid
	public pt_team_leader_chg_d028() {
		Id=53288;
	}
	public override Pt createNew() {
		return new pt_team_leader_chg_d028();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		new_leader_uid = reader.Read_ulong();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(new_leader_uid); 
		return writer.data;
	}
}
public class pt_team_member_chg_d023:Pt{
	public List<team_member_list> team_member_list = new List<team_member_list>();      //队伍信息
	public pt_team_member_chg_d023() {
		Id=53283;
	}
	public override Pt createNew() {
		return new pt_team_member_chg_d023();
	}
	/// <summary>
	/// The list is a ushort count followed by that many elements. Each element's fromBinary
	/// continues from the shared reader's position, so the elements are read back to back.
	/// </summary>
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		UInt16 list_length_team_member_list = reader.Read_ushort();
		// A new list replaces any earlier contents, so decoding twice does not append, and a count
		// of 0 leaves the list empty.
		team_member_list = new List<team_member_list>();
		for (int j = 0; j < list_length_team_member_list; j++) {
			// The element type is written with its namespace because, inside this class, the field
			// team_member_list hides the type's simple name.
			st.net.NetBase.team_member_list value = new st.net.NetBase.team_member_list();
			value.fromBinary(reader);
			team_member_list.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		// The count is cast to UInt16, and that value also bounds the loop. In an unchecked
		// context, 65537 members give a count of 1 and only the first member is written, so the
		// prefix and the body stay consistent.
		UInt16 list_length_team_member_list = (UInt16)team_member_list.Count;
		writer.write_short(list_length_team_member_list);
		for (int j = 0; j < list_length_team_member_list; j++) {
			st.net.NetBase.team_member_list value = (st.net.NetBase.team_member_list)team_member_list[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
public class pt_team_member_leave_d029:Pt{
	public ulong leave_uid ;      //离开队员的uid
	public pt_team_member_leave_d029() {
		Id=53289;
	}
	public override Pt createNew() {
		return new pt_team_member_leave_d029();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		leave_uid = reader.Read_ulong();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(leave_uid); 
		return writer.data;
	}
}
public class pt_team_req_cancle_d032:Pt{
	public ulong req_uid ;      //队员序号
	public pt_team_req_cancle_d032() {
		Id=53298;
	}
	public override Pt createNew() {
		return new pt_team_req_cancle_d032();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		req_uid = reader.Read_ulong();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(req_uid); 
		return writer.data;
	}
}
