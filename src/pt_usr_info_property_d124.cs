using st.net.NetBase;

public class pt_usr_info_property_d124 : Pt
{
	/// <summary>
	/// 53540 is 0xD124; this message has no body fields.
	/// </summary>
	public pt_usr_info_property_d124() { Id = 53540; }
	public override Pt createNew() { return new pt_usr_info_property_d124(); }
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
