using st.net.NetBase;

public class pt_scene_skill_effect_c006 : Pt
{
	public pt_scene_skill_effect_c006() { Id = 49158; }
	public override Pt createNew() { return new pt_scene_skill_effect_c006(); }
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
