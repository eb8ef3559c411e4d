/*
 * Carries one 64-bit unsigned uid as the whole payload. It is read with Read_ulong and written
 * with write_long.
 */
using st.net.NetBase;

public class pt_req_delete_usr_a008 : Pt
{
	public ulong uid;

	public pt_req_delete_usr_a008() { Id = 40968; }
	public override Pt createNew() { return new pt_req_delete_usr_a008(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		uid = reader.Read_ulong();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(uid);
		return writer.data;
	}
}
