/*
 * Carries obj_sort then oid, a byte before a ulong, which is the reverse of the oid-first order in
 * pt_scene_chg_buff_c008; swapping them in one method misreads both.
 */
using st.net.NetBase;

public class pt_scene_dec_c003 : Pt
{
	public byte obj_sort;
	public ulong oid;

	public pt_scene_dec_c003() { Id = 49155; }
	public override Pt createNew() { return new pt_scene_dec_c003(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		obj_sort = reader.Read_byte();
		oid = reader.Read_ulong();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(obj_sort);
		writer.write_long(oid);
		return writer.data;
	}
}
