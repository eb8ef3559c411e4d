/*
 * Message 54789 (0xD605) carries one uint named type, decoded and encoded as the message's only
 * field.
 */
using st.net.NetBase;

public class pt_del_title_d605 : Pt
{
	public uint type;

	public pt_del_title_d605() { Id = 54789; }
	public override Pt createNew() { return new pt_del_title_d605(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		type = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		return writer.data;
	}
}
