/*
 * Wraps one signed int, recharge_id, read with Read_int and written with write_int, so its sign is
 * kept both ways.
 */
using st.net.NetBase;

public class pt_gen_order_e11e : Pt
{
	public int recharge_id;

	public pt_gen_order_e11e() { Id = 57630; }
	public override Pt createNew() { return new pt_gen_order_e11e(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		recharge_id = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(recharge_id);
		return writer.data;
	}
}
