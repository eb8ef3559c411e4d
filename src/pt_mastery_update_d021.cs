/*
 * Reports one mastery change as two uints, mastery_id then mastery_lev. Reading and writing follow
 * that same order.
 */
using st.net.NetBase;

public class pt_mastery_update_d021 : Pt
{
	public uint mastery_id;
	public uint mastery_lev;

	public pt_mastery_update_d021() { Id = 53281; }
	public override Pt createNew() { return new pt_mastery_update_d021(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		mastery_id = reader.Read_uint();
		mastery_lev = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(mastery_id);
		writer.write_int(mastery_lev);
		return writer.data;
	}
}
