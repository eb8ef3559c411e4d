/*
 * Holds two uint values, grade then time, and reads and writes them in that fixed order, so a
 * change to the order in one method must be made in the other as well.
 */
using st.net.NetBase;
public class pt_update_war_grade_d28a : Pt
{
	public uint grade;
	public uint time;

    public pt_update_war_grade_d28a()
    {
        this.Id = 0xD28A;
    }

	public override Pt createNew()
	{
		return new pt_update_war_grade_d28a();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		grade = reader.Read_uint();
		time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		writer.write_int(grade);
		writer.write_int(time);
		return writer.data;
    }
}
