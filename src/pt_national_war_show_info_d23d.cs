/*
 * Carries a counted list of hp_info_list entries followed by one int, time. Because time sits
 * after a variable-length list, its position depends on how many bytes the entries consume.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_national_war_show_info_d23d : Pt
{
	public List<hp_info_list> rates = new List<hp_info_list>();
	public int time;

	public pt_national_war_show_info_d23d() { Id = 53821; }
	public override Pt createNew() { return new pt_national_war_show_info_d23d(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort rates_count = reader.Read_ushort();
		rates = new List<hp_info_list>();
		for (int i = 0; i < rates_count; ++i) { hp_info_list sv_item = new hp_info_list(); sv_item.fromBinary(reader); rates.Add(sv_item); }
		// This read is valid only after every entry has consumed exactly its own bytes. An entry
		// that reads too much or too little shifts time.
		time = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort rates_count = (ushort)rates.Count;
		writer.write_short(rates_count);
		for (int i = 0; i < rates_count; ++i) rates[i].toBinary(writer);
		writer.write_int(time);
		return writer.data;
	}
}
