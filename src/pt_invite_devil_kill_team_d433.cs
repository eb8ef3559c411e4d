/*
 * Carries an inviter name and a team id: a string first, then a uint. invite_name starts as null,
 * and both methods keep this order.
 */
using st.net.NetBase;

public class pt_invite_devil_kill_team_d433 : Pt
{
	public string invite_name;
	public uint team_id;

	public pt_invite_devil_kill_team_d433() { Id = 54323; }
	public override Pt createNew() { return new pt_invite_devil_kill_team_d433(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		invite_name = reader.Read_str();
		team_id = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(invite_name);
		writer.write_int(team_id);
		return writer.data;
	}
}
