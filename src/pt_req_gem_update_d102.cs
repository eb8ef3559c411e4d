/*
 * Carries three signed ints: gem_id, item_id and state. Both fromBinary and toBinary use
 * declaration order.
 */
using st.net.NetBase;

public class pt_req_gem_update_d102 : Pt
{
	public int gem_id;
	public int item_id;
	public int state;

	public pt_req_gem_update_d102() { Id = 53506; }
	public override Pt createNew() { return new pt_req_gem_update_d102(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		gem_id = reader.Read_int();
		item_id = reader.Read_int();
		state = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(gem_id);
		writer.write_int(item_id);
		writer.write_int(state);
		return writer.data;
	}
}
