/*
 * Four fields in the order lev, point, count, exp. lev and count are signed and use Read_int,
 * while point and exp use Read_uint.
 */
using st.net.NetBase;

public class pt_ret_total_achieve_e11b : Pt
{
	public int lev;
	public uint point;
	public int count;
	public uint exp;

	public pt_ret_total_achieve_e11b() { Id = 57627; }
	public override Pt createNew() { return new pt_ret_total_achieve_e11b(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		lev = reader.Read_int();
		point = reader.Read_uint();
		count = reader.Read_int();
		exp = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The write order mirrors the read order; changing one without the other misreads every
		// later field.
		writer.write_int(lev);
		writer.write_int(point);
		writer.write_int(count);
		writer.write_int(exp);
		return writer.data;
	}
}
