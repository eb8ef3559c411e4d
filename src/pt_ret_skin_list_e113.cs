using st.net.NetBase;

public class pt_ret_skin_list_e113 : Pt
{
	public pt_ret_skin_list_e113() { Id = 57619; }
	public override Pt createNew() { return new pt_ret_skin_list_e113(); }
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
