using st.net.NetBase;

/// <summary>
/// Id 49161 is 0xC009. It has the same first three fields, in the same order, as
/// pt_scene_chg_buff_c008.
/// </summary>
public class pt_scene_remove_buff_c009 : Pt
{
	public ulong oid;          //目标
	public byte obj_sort;      //目标类型
	public uint buff_type;     //buff ID

	public pt_scene_remove_buff_c009() { Id = 49161; }
	public override Pt createNew() { return new pt_scene_remove_buff_c009(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		oid = reader.Read_ulong();
		obj_sort = reader.Read_byte();
		buff_type = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(oid);
		writer.write_byte(obj_sort);
		writer.write_int(buff_type);
		return writer.data;
	}
}
