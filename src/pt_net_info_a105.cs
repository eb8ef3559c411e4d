/*
 * Has no fields. Any bytes passed to fromBinary are ignored, and toBinary writes nothing into its
 * new writer.
 */
using st.net.NetBase;

public class pt_net_info_a105 : Pt
{
	public pt_net_info_a105() { Id = 41221; }
	public override Pt createNew() { return new pt_net_info_a105(); }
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
