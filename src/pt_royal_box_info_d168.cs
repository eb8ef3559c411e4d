/*
 * Encodes two unsigned fields, royal_box_astrict and royal_box_time, then a list of royal_box_list
 * entries behind a 16-bit count.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_royal_box_info_d168 : Pt
{
	public uint royal_box_astrict;
	public uint royal_box_time;
	/// <summary>
	/// The field shares its name with its element type; in type positions such as new
	/// royal_box_list(), C# binds the name to the type.
	/// </summary>
	public List<royal_box_list> royal_box_list = new List<royal_box_list>();

	public pt_royal_box_info_d168() { Id = 53608; }
	public override Pt createNew() { return new pt_royal_box_info_d168(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		royal_box_astrict = reader.Read_uint();
		royal_box_time = reader.Read_uint();
		ushort royal_box_list_count = reader.Read_ushort();
		royal_box_list = new List<royal_box_list>();
		for (int i = 0; i < royal_box_list_count; ++i) { royal_box_list sv_item = new royal_box_list(); sv_item.fromBinary(reader); royal_box_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(royal_box_astrict);
		writer.write_int(royal_box_time);
		// The count and the element loop use the same truncated value, so at most 65535 entries
		// are sent.
		ushort royal_box_list_count = (ushort)royal_box_list.Count;
		writer.write_short(royal_box_list_count);
		for (int i = 0; i < royal_box_list_count; ++i) royal_box_list[i].toBinary(writer);
		return writer.data;
	}
}
