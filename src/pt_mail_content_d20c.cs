/*
 * Carries one mail's id, its text and its attached items, in that order: a uint, a string, then a
 * ushort count and that many item_list records. toBinary writes the same sequence, and each
 * attached item reads and writes itself through the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_mail_content_d20c : Pt
{
	public uint mail_id;
	/// <summary>
	/// It has no initialiser, so it is null until set or decoded.
	/// </summary>
	public string content;
	public List<item_list> items = new List<item_list>();

	public pt_mail_content_d20c() { Id = 53772; }
	public override Pt createNew() { return new pt_mail_content_d20c(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		mail_id = reader.Read_uint();
		content = reader.Read_str();
		ushort items_count = reader.Read_ushort();
		items = new List<item_list>();
		for (int i = 0; i < items_count; ++i) { item_list sv_item = new item_list(); sv_item.fromBinary(reader); items.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(mail_id);
		writer.write_str(content);
		ushort items_count = (ushort)items.Count;
		writer.write_short(items_count);
		for (int i = 0; i < items_count; ++i) items[i].toBinary(writer);
		return writer.data;
	}
}
