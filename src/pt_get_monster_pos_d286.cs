/*
 * Carries one 3D position as x, y and z floats. Decode and encode walk the fields in the same
 * order, so neither side may reorder them alone.
 */
using st.net.NetBase;

public class pt_get_monster_pos_d286 : Pt
{
	public float x;
	public float y;
	public float z;

	public pt_get_monster_pos_d286() { Id = 53894; }
	public override Pt createNew() { return new pt_get_monster_pos_d286(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		x = reader.Read_float();
		y = reader.Read_float();
		z = reader.Read_float();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_float(x);
		writer.write_float(y);
		writer.write_float(z);
		return writer.data;
	}
}
