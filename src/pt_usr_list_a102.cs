using System.Collections.Generic;
using st.net.NetBase;

public class pt_usr_list_a102 : Pt
{
	public List<create_usr_info> usr_list = new List<create_usr_info>();

	public pt_usr_list_a102() { Id = 41218; }
	public override Pt createNew() { return new pt_usr_list_a102(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// The list is replaced on every read; a body shorter than its count implies makes an item
		// read throw IndexOutOfRangeException.
		ushort usr_list_count = reader.Read_ushort();
		usr_list = new List<create_usr_info>();
		for (int i = 0; i < usr_list_count; ++i) { create_usr_info sv_item = new create_usr_info(); sv_item.fromBinary(reader); usr_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort usr_list_count = (ushort)usr_list.Count;
		writer.write_short(usr_list_count);
		for (int i = 0; i < usr_list_count; ++i) usr_list[i].toBinary(writer);
		return writer.data;
	}
}
