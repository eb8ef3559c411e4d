/*
 * Message 53790 (0xD21E) holds one byte flag, can_wor, read and written with the byte methods, so
 * the body is that single value.
 */
using st.net.NetBase;

public class pt_can_worship_d21e : Pt
{
	public byte can_wor;

	public pt_can_worship_d21e() { Id = 53790; }
	public override Pt createNew() { return new pt_can_worship_d21e(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		can_wor = reader.Read_byte();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(can_wor);
		return writer.data;
	}
}
