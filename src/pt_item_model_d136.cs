/*
 * Wraps one signed item_id, read with Read_int and written with write_int, with no other payload.
 */
using st.net.NetBase;

public class pt_item_model_d136 : Pt
{
	public int item_id;

	public pt_item_model_d136() { Id = 53558; }
	public override Pt createNew() { return new pt_item_model_d136(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		item_id = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(item_id);
		return writer.data;
	}
}
