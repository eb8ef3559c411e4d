/*
 * Message 53918 (0xD29E) defines no fields; decoding and encoding touch no payload.
 */
using st.net.NetBase;

public class pt_comment_d29e : Pt
{
	public pt_comment_d29e() { Id = 53918; }
	public override Pt createNew() { return new pt_comment_d29e(); }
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
