using st.net.NetBase;

public class pt_update_usr_discrib_e10d : Pt
{
	/// <summary>
	/// 57613 is 0xE10D, the hex suffix of the class name.
	/// </summary>
	public pt_update_usr_discrib_e10d() { Id = 57613; }
	public override Pt createNew() { return new pt_update_usr_discrib_e10d(); }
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
