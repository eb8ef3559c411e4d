/*
 * Encodes a buff change as seven fields of mixed width: a ulong and a byte for the target, three
 * uints, then a ulong and a byte for the caster. Each field pairs a matching reader and writer
 * call, Read_ulong with write_long and Read_byte with write_byte, so changing a field's type means
 * changing both calls.
 */
using st.net.NetBase;

public class pt_scene_chg_buff_c008 : Pt
{
	public ulong oid;          //目标
	public byte obj_sort;      //目标类型
	public uint buff_type;     //buff ID
	public uint count;         //层数
	public uint rest_time;     //剩余秒数
	public ulong user_id;      //施放者
	public byte user_sort;     //施放者类型

	public pt_scene_chg_buff_c008() { Id = 49160; }
	public override Pt createNew() { return new pt_scene_chg_buff_c008(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		oid = reader.Read_ulong();
		obj_sort = reader.Read_byte();
		buff_type = reader.Read_uint();
		count = reader.Read_uint();
		rest_time = reader.Read_uint();
		user_id = reader.Read_ulong();
		user_sort = reader.Read_byte();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(oid);
		writer.write_byte(obj_sort);
		writer.write_int(buff_type);
		writer.write_int(count);
		writer.write_int(rest_time);
		writer.write_long(user_id);
		writer.write_byte(user_sort);
		return writer.data;
	}
}
