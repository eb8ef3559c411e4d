/*
 * Message 53504 (0xD100) carries the skill list as a ushort count followed by that many
 * normal_skill_list records.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_all_skill_d100 : Pt
{
	public List<normal_skill_list> skill_list = new List<normal_skill_list>();	//主角技能(含怒气技能)

	public pt_all_skill_d100() { Id = 53504; }
	public override Pt createNew() { return new pt_all_skill_d100(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort skill_list_count = reader.Read_ushort();
		skill_list = new List<normal_skill_list>();
		for (int i = 0; i < skill_list_count; ++i) { normal_skill_list sv_item = new normal_skill_list(); sv_item.fromBinary(reader); skill_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Counts above 65,535 wrap in the ushort cast; for example, 70,000 becomes 4,464, and the
		// loop then writes just that many entries.
		ushort skill_list_count = (ushort)skill_list.Count;
		writer.write_short(skill_list_count);
		for (int i = 0; i < skill_list_count; ++i) skill_list[i].toBinary(writer);
		return writer.data;
	}
}
