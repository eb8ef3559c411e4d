/*
 * Serialises a list of retrueve_info entries behind a 16-bit count, rebuilding the list on each
 * decode.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_retrueve_info_d15b : Pt
{
	/// <summary>
	/// The field shares its name with its element type; in type positions such as new
	/// retrueve_info() and the local declaration below, C# binds the name to the type, not to this
	/// field.
	/// </summary>
	public List<retrueve_info> retrueve_info = new List<retrueve_info>();

	public pt_retrueve_info_d15b() { Id = 53595; }
	public override Pt createNew() { return new pt_retrueve_info_d15b(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort retrueve_info_count = reader.Read_ushort();
		retrueve_info = new List<retrueve_info>();
		for (int i = 0; i < retrueve_info_count; ++i) { retrueve_info sv_item = new retrueve_info(); sv_item.fromBinary(reader); retrueve_info.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort retrueve_info_count = (ushort)retrueve_info.Count;
		writer.write_short(retrueve_info_count);
		for (int i = 0; i < retrueve_info_count; ++i) retrueve_info[i].toBinary(writer);
		return writer.data;
	}
}
