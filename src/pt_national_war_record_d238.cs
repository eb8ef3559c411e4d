/*
 * Carries a list of national_war_record entries, encoded as a ushort count followed by each
 * record's own fields. Decoding builds a fresh list and lets each record read from the shared
 * reader in turn.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_national_war_record_d238 : Pt
{
	public List<national_war_record> war_records = new List<national_war_record>();

	public pt_national_war_record_d238() { Id = 53816; }
	public override Pt createNew() { return new pt_national_war_record_d238(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort war_records_count = reader.Read_ushort();
		war_records = new List<national_war_record>();
		for (int i = 0; i < war_records_count; ++i) { national_war_record sv_item = new national_war_record(); sv_item.fromBinary(reader); war_records.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort war_records_count = (ushort)war_records.Count;
		// The count is written before the records so the reader knows how many times to loop.
		// Counts above 65535 wrap in the cast.
		writer.write_short(war_records_count);
		for (int i = 0; i < war_records_count; ++i) war_records[i].toBinary(writer);
		return writer.data;
	}
}
