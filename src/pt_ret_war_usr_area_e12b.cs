/*
 * Holds a single unsigned field, area, read with Read_uint and written back with write_int at the
 * same position.
 */
using st.net.NetBase;

public class pt_ret_war_usr_area_e12b : Pt
{
	public uint area;

	public pt_ret_war_usr_area_e12b() { Id = 57643; }
	public override Pt createNew() { return new pt_ret_war_usr_area_e12b(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		area = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(area);
		return writer.data;
	}
}
