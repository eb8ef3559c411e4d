using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Id 53282 is 0xD022. tid and target_id are uints, but leader_id between them is a ulong.
/// </summary>
public class pt_team_info_d022 : Pt
{
	public uint tid;	//队伍ID
	public ulong leader_id;	//队长ID
	public uint target_id;	//队伍目标(0为普通队伍)
	public List<team_member_list> team_member_list = new List<team_member_list>();	//队员

	public pt_team_info_d022() { Id = 53282; }
	public override Pt createNew() { return new pt_team_info_d022(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		tid = reader.Read_uint();
		leader_id = reader.Read_ulong();
		target_id = reader.Read_uint();
		ushort team_member_list_count = reader.Read_ushort();
		// The member list is rebuilt on each decode. Keep it at or below 65535 entries, because
		// the count is a ushort.
		team_member_list = new List<team_member_list>();
		for (int i = 0; i < team_member_list_count; ++i) { team_member_list sv_item = new team_member_list(); sv_item.fromBinary(reader); team_member_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(tid);
		writer.write_long(leader_id);
		writer.write_int(target_id);
		ushort team_member_list_count = (ushort)team_member_list.Count;
		writer.write_short(team_member_list_count);
		for (int i = 0; i < team_member_list_count; ++i) team_member_list[i].toBinary(writer);
		return writer.data;
	}
}
