/*
 * Carries seven uint counters for a repeat-recharge activity, followed by a counted list of
 * repeat_des entries. fromBinary reads the seven counters and then the list. toBinary writes
 * everything back in the identical order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_repeat_recharge_info_d303 : Pt
{
	public uint startTime;
	public uint endTime;
	public uint allRecharge;//活动内累计充值
	public uint repeatNum;//每次需要充值额度
	public uint getTimes;//已达成次数
	public uint pickTimes;//已领次数
	public uint maxTimes;//最大次数
	public List<repeat_des> repeats = new List<repeat_des>();

	public pt_repeat_recharge_info_d303() { Id = 54019; }
	public override Pt createNew() { return new pt_repeat_recharge_info_d303(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// The seven fixed fields are read back to back. Any change to their order must be mirrored
		// in toBinary, or every later field, including the list count, lands on the wrong bytes.
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		allRecharge = reader.Read_uint();
		repeatNum = reader.Read_uint();
		getTimes = reader.Read_uint();
		pickTimes = reader.Read_uint();
		maxTimes = reader.Read_uint();
		// A fresh list is built here, so a second decode does not append to entries from an
		// earlier one.
		ushort repeats_n = reader.Read_ushort();
		repeats = new List<repeat_des>();
		for (int i = 0; i < repeats_n; ++i) { repeat_des item = new repeat_des(); item.fromBinary(reader); repeats.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(allRecharge);
		writer.write_int(repeatNum);
		writer.write_int(getTimes);
		writer.write_int(pickTimes);
		writer.write_int(maxTimes);
		// A list longer than 65535 wraps in this cast, and only the low 16 bits' worth of entries
		// are written.
		ushort repeats_n = (ushort)repeats.Count;
		writer.write_short(repeats_n);
		for (int i = 0; i < repeats_n; ++i) repeats[i].toBinary(writer);
		return writer.data;
	}
}
