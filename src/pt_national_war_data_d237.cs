/*
 * Carries eight signed ints with no count or tags, so each field is known only by its byte
 * position. fromBinary reads them in declaration order and toBinary writes them in that same
 * order.
 */
using st.net.NetBase;

public class pt_national_war_data_d237 : Pt
{
	public int stat;
	public int time;
	public int camp2_honor;
	public int camp3_honor;
	public int def_camp;
	public int win_camp;
	public int curr_hp;
	public int max_hp;

	public pt_national_war_data_d237() { Id = 53815; }
	public override Pt createNew() { return new pt_national_war_data_d237(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// Swapping any two reads here moves every later value onto the wrong field. The write
		// order in toBinary must match this sequence exactly.
		stat = reader.Read_int();
		time = reader.Read_int();
		camp2_honor = reader.Read_int();
		camp3_honor = reader.Read_int();
		def_camp = reader.Read_int();
		win_camp = reader.Read_int();
		curr_hp = reader.Read_int();
		max_hp = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(stat);
		writer.write_int(time);
		writer.write_int(camp2_honor);
		writer.write_int(camp3_honor);
		writer.write_int(def_camp);
		writer.write_int(win_camp);
		writer.write_int(curr_hp);
		writer.write_int(max_hp);
		return writer.data;
	}
}
