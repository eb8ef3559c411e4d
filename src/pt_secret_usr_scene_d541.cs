using st.net.NetBase;

/// <summary>
/// Id 54593 is 0xD541. The body is a single uint, scene.
/// </summary>
public class pt_secret_usr_scene_d541 : Pt
{
	public uint scene;

	public pt_secret_usr_scene_d541() { Id = 54593; }
	public override Pt createNew() { return new pt_secret_usr_scene_d541(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		scene = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(scene);
		return writer.data;
	}
}
