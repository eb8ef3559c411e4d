using st.net.NetBase;

public class pt_ranklist_d120 : Pt
{
	public pt_ranklist_d120() { Id = 53536; }
	public override Pt createNew() { return new pt_ranklist_d120(); }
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
