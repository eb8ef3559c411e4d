/*
 * Serialises the teams list of team_info entries as a 16-bit count followed by each entry, which
 * the element type reads and writes itself.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_scene_teams_e110 : Pt
{
	public List<team_info> teams = new List<team_info>();

	public pt_ret_scene_teams_e110() { Id = 57616; }
	public override Pt createNew() { return new pt_ret_scene_teams_e110(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort teams_count = reader.Read_ushort();
		// Because the list is replaced, a decode never keeps teams from earlier data.
		teams = new List<team_info>();
		for (int i = 0; i < teams_count; ++i) { team_info sv_item = new team_info(); sv_item.fromBinary(reader); teams.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort teams_count = (ushort)teams.Count;
		writer.write_short(teams_count);
		for (int i = 0; i < teams_count; ++i) teams[i].toBinary(writer);
		return writer.data;
	}
}
