/*
 * A monster property update: a uint id followed by a count-prefixed list of property_list entries.
 * Both are read in that order from a new ByteReader and written in that order to a new ByteWriter.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class pt_update_monster_prop_d226:Pt{
	public uint id ;      //怪物唯一id
	public List<property_list> propertys = new List<property_list>();      //怪物属性
	public pt_update_monster_prop_d226() {
		Id=53798;
	}
	public override Pt createNew() {
		return new pt_update_monster_prop_d226();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// id must be read before the count because the list's bytes come after it, and toBinary
		// writes it first for the same reason.
		id = reader.Read_uint();
		UInt16 list_length_propertys = reader.Read_ushort();
		propertys = new List<property_list>();
		for (int j = 0; j < list_length_propertys; j++) {
			st.net.NetBase.property_list value = new st.net.NetBase.property_list();
			value.fromBinary(reader);
			propertys.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(id); 
		UInt16 list_length_propertys = (UInt16)propertys.Count;
		writer.write_short(list_length_propertys);
		for (int j = 0; j < list_length_propertys; j++) {
			st.net.NetBase.property_list value = (st.net.NetBase.property_list)propertys[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
