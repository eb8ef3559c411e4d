/*
 * Carries the unlocked-atlas list as a ushort count followed by unlock_atlas_list elements. Each
 * element decodes from, or encodes to, the shared reader or writer in turn, so the elements sit
 * back to back.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class pt_unlock_atlas_d148:Pt{
	public List<unlock_atlas_list> unlock_atlas_list = new List<unlock_atlas_list>();      //已解锁图鉴
	public pt_unlock_atlas_d148() {
		Id=53576;
	}
	public override Pt createNew() {
		return new pt_unlock_atlas_d148();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		UInt16 list_length_unlock_atlas_list = reader.Read_ushort();
		unlock_atlas_list = new List<unlock_atlas_list>();
		for (int j = 0; j < list_length_unlock_atlas_list; j++) {
			// The type is named with its namespace because the field unlock_atlas_list hides its
			// simple name here.
			st.net.NetBase.unlock_atlas_list value = new st.net.NetBase.unlock_atlas_list();
			value.fromBinary(reader);
			unlock_atlas_list.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		UInt16 list_length_unlock_atlas_list = (UInt16)unlock_atlas_list.Count;
		writer.write_short(list_length_unlock_atlas_list);
		for (int j = 0; j < list_length_unlock_atlas_list; j++) {
			st.net.NetBase.unlock_atlas_list value = (st.net.NetBase.unlock_atlas_list)unlock_atlas_list[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
