/*
 * Carries nine unsigned war-report fields, id through speed, in one fixed order that both methods
 * follow.
 */
using st.net.NetBase;

public class pt_ret_war_report_e120 : Pt
{
	public uint id;
	public uint camp2score;
	public uint camp3score;
	public uint exp;
	public uint usrkill;
	public uint killsort;
	public uint continuekill;
	public uint curcontinuekill;
	public uint speed;

	public pt_ret_war_report_e120() { Id = 57632; }
	public override Pt createNew() { return new pt_ret_war_report_e120(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		id = reader.Read_uint();
		camp2score = reader.Read_uint();
		camp3score = reader.Read_uint();
		exp = reader.Read_uint();
		usrkill = reader.Read_uint();
		killsort = reader.Read_uint();
		continuekill = reader.Read_uint();
		curcontinuekill = reader.Read_uint();
		speed = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Each write matches the read at the same position in fromBinary; inserting a field in one
		// method only shifts every later field by one, so speed would get the value meant for the
		// field before it.
		writer.write_int(id);
		writer.write_int(camp2score);
		writer.write_int(camp3score);
		writer.write_int(exp);
		writer.write_int(usrkill);
		writer.write_int(killsort);
		writer.write_int(continuekill);
		writer.write_int(curcontinuekill);
		writer.write_int(speed);
		return writer.data;
	}
}
