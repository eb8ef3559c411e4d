using st.net.NetBase;

public class pt_draw_times_d128 : Pt
{
	public pt_draw_times_d128() { Id = 53544; }
	public override Pt createNew() { return new pt_draw_times_d128(); }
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
