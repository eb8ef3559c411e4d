/*
 * Carries a list of id_list entries and then num. The list is framed by a 16-bit count that comes
 * before its elements, and num follows the last element.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_gamble_price_e125 : Pt
{
	public List<id_list> ids = new List<id_list>();		//翻出的牌
	public uint num;		//获得的钻石

	public pt_ret_gamble_price_e125() { Id = 57637; }
	public override Pt createNew() { return new pt_ret_gamble_price_e125(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// Each element reads from this same reader and uses up its own bytes, so num is read only
		// after the last element.
		ushort ids_len = reader.Read_ushort();
		ids = new List<id_list>();
		for (int i = 0; i < ids_len; i++) { id_list data = new id_list(); data.fromBinary(reader); ids.Add(data); }
		num = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort ids_len = (ushort)ids.Count;
		writer.write_short(ids_len);
		for (int i = 0; i < ids_len; i++) { ids[i].toBinary(writer); }
		writer.write_int(num);
		return writer.data;
	}
}
