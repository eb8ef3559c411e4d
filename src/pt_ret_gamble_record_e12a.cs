/*
 * Serialises one list of gamble_record entries behind a 16-bit count; fromBinary throws away any
 * earlier list and rebuilds it from the bytes.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_gamble_record_e12a : Pt
{
	public List<gamble_record> infos = new List<gamble_record>();

	public pt_ret_gamble_record_e12a() { Id = 57642; }
	public override Pt createNew() { return new pt_ret_gamble_record_e12a(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort infos_count = reader.Read_ushort();
		infos = new List<gamble_record>();
		for (int i = 0; i < infos_count; ++i) { gamble_record sv_item = new gamble_record(); sv_item.fromBinary(reader); infos.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The cast keeps the low 16 bits and the loop uses the same value, so 65537 records would
		// send a count of 1 and one record.
		ushort infos_count = (ushort)infos.Count;
		writer.write_short(infos_count);
		for (int i = 0; i < infos_count; ++i) infos[i].toBinary(writer);
		return writer.data;
	}
}
