/*
 * Encodes minvip before a length-prefixed list of trial_nums entries, so here the scalar comes
 * first and the list is last.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_trials_info_e115 : Pt
{
	public uint minvip;
	public List<trial_nums> trials = new List<trial_nums>();

	public pt_ret_trials_info_e115() { Id = 57621; }
	public override Pt createNew() { return new pt_ret_trials_info_e115(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		minvip = reader.Read_uint();
		ushort trials_count = reader.Read_ushort();
		trials = new List<trial_nums>();
		for (int i = 0; i < trials_count; ++i) { trial_nums sv_item = new trial_nums(); sv_item.fromBinary(reader); trials.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(minvip);
		// Example: an empty trials list still writes minvip and then a count of 0.
		ushort trials_count = (ushort)trials.Count;
		writer.write_short(trials_count);
		for (int i = 0; i < trials_count; ++i) trials[i].toBinary(writer);
		return writer.data;
	}
}
