/*
 * Carries a list of update_mails entries. It is decoded by reading a ushort count and then that
 * many elements from one ByteReader, and encoded the same way with one ByteWriter.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class pt_update_mail_d211:Pt{
	public List<update_mails> update_data = new List<update_mails>();      //邮件数量改变
	public pt_update_mail_d211() {
		Id=53777;
	}
	public override Pt createNew() {
		return new pt_update_mail_d211();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		UInt16 list_length_update_data = reader.Read_ushort();
		update_data = new List<update_mails>();
		for (int j = 0; j < list_length_update_data; j++) {
			st.net.NetBase.update_mails value = new st.net.NetBase.update_mails();
			value.fromBinary(reader);
			update_data.Add(value);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		// The count cast to UInt16 also drives the loop, so the count and the elements written
		// stay in step.
		UInt16 list_length_update_data = (UInt16)update_data.Count;
		writer.write_short(list_length_update_data);
		for (int j = 0; j < list_length_update_data; j++) {
			st.net.NetBase.update_mails value = (st.net.NetBase.update_mails)update_data[j];
			value.toBinary(writer);
		}
		return writer.data;
	}
}
