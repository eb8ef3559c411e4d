/*
 * Sends one uint item id. fromBinary reads it with Read_uint, and toBinary writes it back with
 * write_int.
 */
using st.net.NetBase;

public class pt_lost_item_active_d01e : Pt
{
	public uint itemid;

	public pt_lost_item_active_d01e() { Id = 53278; }
	public override Pt createNew() { return new pt_lost_item_active_d01e(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		itemid = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(itemid);
		return writer.data;
	}
}
