using st.net.NetBase;

public class pt_scene_remove_buff_c009 : Pt
{
	public pt_scene_remove_buff_c009() { Id = 49161; }
	public override Pt createNew() { return new pt_scene_remove_buff_c009(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		return writer.data;
	}
}
