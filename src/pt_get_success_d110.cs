/*
 * Message 53520 whose body is only a list of get_success_list entries, sent as a ushort count then
 * each entry, and rebuilt in that order by fromBinary.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_get_success_d110 : Pt {
	public List<get_success_list> get_success_list = new List<get_success_list>();
	public pt_get_success_d110() {
		Id = 53520;
	}

	public override Pt createNew() {
		return new pt_get_success_d110();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ushort get_success_list_len = reader.Read_ushort();
		// A new list replaces the old one, so decoding into a reused instance leaves no stale
		// entries.
		get_success_list = new List<get_success_list>();
		for(int get_success_list_i = 0; get_success_list_i < get_success_list_len; get_success_list_i++) {
			get_success_list get_success_list_get_success_list = new get_success_list();
			get_success_list_get_success_list.fromBinary(reader);
			get_success_list.Add(get_success_list_get_success_list);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		ushort get_success_list_len = (ushort)get_success_list.Count;
		writer.write_short(get_success_list_len);
		// Iterates up to the count just written, so the prefix and the entries sent agree.
		for(int get_success_list_i = 0; get_success_list_i < get_success_list_len; get_success_list_i++) {
			get_success_list get_success_list_get_success_list = get_success_list[get_success_list_i];
			get_success_list_get_success_list.toBinary(writer);
		}
		return writer.data;
	}
}
