using st.net.NetBase;

/// <summary>
/// Packet with no fields. Id 53634 is 0xD182, which matches the class name.
/// </summary>
public class pt_scramble_info_d182 : Pt
{
	public pt_scramble_info_d182() { Id = 53634; }
	public override Pt createNew() { return new pt_scramble_info_d182(); }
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
