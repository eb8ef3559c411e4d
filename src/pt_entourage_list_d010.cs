using st.net.NetBase;

public class pt_entourage_list_d010 : Pt
{
	public pt_entourage_list_d010() { Id = 53264; }
	public override Pt createNew() { return new pt_entourage_list_d010(); }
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
