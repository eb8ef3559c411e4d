/*
 * Message 54295 (0xD417) has no body: decoding reads nothing and encoding returns a writer with
 * nothing written.
 */
using st.net.NetBase;

public class pt_artifact_forging_d417 : Pt
{
	public pt_artifact_forging_d417() { Id = 54295; }
	public override Pt createNew() { return new pt_artifact_forging_d417(); }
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
