/*
 * Moves one 3D position as three floats, x then y then z. The payload has no field tags, so reads
 * and writes must keep this exact order or the axes come out swapped.
 */
using st.net.NetBase;

public class pt_escort_car_pos_d289 : Pt
{
	public float x;
	public float y;
	public float z;

	public pt_escort_car_pos_d289() { Id = 53897; }
	public override Pt createNew() { return new pt_escort_car_pos_d289(); }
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
