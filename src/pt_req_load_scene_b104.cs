/*
 * Carries a uint scene, three floats x, y and z, and a uint is_planes. fromBinary and toBinary
 * handle them in exactly this order, with floats read and written through the float-specific
 * methods.
 */
using st.net.NetBase;

public class pt_req_load_scene_b104 : Pt
{
	public uint scene;
	public float x;
	public float y;
	public float z;
	public uint is_planes;

	public pt_req_load_scene_b104() { Id = 45316; }
	public override Pt createNew() { return new pt_req_load_scene_b104(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		scene = reader.Read_uint();
		x = reader.Read_float();
		y = reader.Read_float();
		z = reader.Read_float();
		is_planes = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(scene);
		writer.write_float(x);
		writer.write_float(y);
		writer.write_float(z);
		writer.write_int(is_planes);
		return writer.data;
	}
}
