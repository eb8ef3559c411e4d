/*
 * Message 53887 (0xD27F) carries a battle line's remaining seconds, honour gained and experience
 * gained. These are three uints in a fixed order that both methods share.
 */
using st.net.NetBase;

public class pt_battle_front_d27f : Pt
{
	public uint left_time;//战线剩余时间(秒)
	public uint honour;//获得荣誉
	public uint exp;//获得经验

	public pt_battle_front_d27f() { Id = 53887; }
	public override Pt createNew() { return new pt_battle_front_d27f(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		left_time = reader.Read_uint();
		honour = reader.Read_uint();
		exp = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(left_time);
		writer.write_int(honour);
		writer.write_int(exp);
		return writer.data;
	}
}
