using st.net.NetBase;

public class pt_ret_items_buffer_e126 : Pt
{
	public pt_ret_items_buffer_e126() { Id = 57638; }
	public override Pt createNew() { return new pt_ret_items_buffer_e126(); }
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
