/*
 * Sends a point as x then z floats, with no y at all. Reading and writing both keep this two-field
 * order.
 */
using st.net.NetBase;

public class pt_gather_syn_point_d29c : Pt
{
	public float x;
	public float z;

	public pt_gather_syn_point_d29c() { Id = 53916; }
	public override Pt createNew() { return new pt_gather_syn_point_d29c(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		x = reader.Read_float();
		z = reader.Read_float();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_float(x);
		writer.write_float(z);
		return writer.data;
	}
}
