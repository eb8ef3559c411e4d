/*
 * Message 53793 (0xD221) carries camp activity data: two camp scores, a time length, experience
 * needed and held, a prize byte, winning camp, skill id, honor cap and current honor.
 */
using st.net.NetBase;

public class pt_camp_activity_d221 : Pt
{
	public uint tribe_score;
	public uint union_score;
	public uint time_len;
	public uint need_exp;
	public uint curr_exp;
	public byte can_get_prize;
	public uint win_camp;
	public uint skill_id;
	public uint max_honor;
	public uint honor;

	public pt_camp_activity_d221() { Id = 53793; }
	public override Pt createNew() { return new pt_camp_activity_d221(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		tribe_score = reader.Read_uint();
		union_score = reader.Read_uint();
		time_len = reader.Read_uint();
		need_exp = reader.Read_uint();
		curr_exp = reader.Read_uint();
		// can_get_prize sits between uint fields as a single byte, so it must be read with
		// Read_byte to keep win_camp aligned.
		can_get_prize = reader.Read_byte();
		win_camp = reader.Read_uint();
		skill_id = reader.Read_uint();
		max_honor = reader.Read_uint();
		honor = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(tribe_score);
		writer.write_int(union_score);
		writer.write_int(time_len);
		writer.write_int(need_exp);
		writer.write_int(curr_exp);
		writer.write_byte(can_get_prize);
		writer.write_int(win_camp);
		writer.write_int(skill_id);
		writer.write_int(max_honor);
		writer.write_int(honor);
		return writer.data;
	}
}
