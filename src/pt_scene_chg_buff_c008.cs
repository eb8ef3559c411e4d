using st.net.NetBase;

public class pt_scene_chg_buff_c008 : Pt
{
	public pt_scene_chg_buff_c008() { Id = 49160; }
	public override Pt createNew() { return new pt_scene_chg_buff_c008(); }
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
