/*
 * Packet with message Id 53820 holding petid, fighting and four property slots, each a prop type
 * paired with its value, all as uints. toBinary writes ten uints in declaration order and
 * fromBinary reads them in the same order, so the pairs stay interleaved as prop1, value1, prop2,
 * value2 and so on; moving a field on one side only misaligns every field after it.
 */
using st.net.NetBase;

public class pt_pet_grow_prop_d23c:st.net.NetBase.Pt
{
	public uint petid;		//精灵ID
	public uint fighting;		//战力属性
	public uint prop1;		//属性类型
	public uint value1;		//属性值
	public uint prop2;		//属性类型
	public uint value2;		//属性值
	public uint prop3;		//属性类型
	public uint value3;		//属性值
	public uint prop4;		//属性类型
	public uint value4;		//属性值
	public pt_pet_grow_prop_d23c()
	{
		Id = 53820;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_pet_grow_prop_d23c();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
		petid = reader.Read_uint();
		fighting = reader.Read_uint();
		prop1 = reader.Read_uint();
		value1 = reader.Read_uint();
		prop2 = reader.Read_uint();
		value2 = reader.Read_uint();
		prop3 = reader.Read_uint();
		value3 = reader.Read_uint();
		prop4 = reader.Read_uint();
		value4 = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(petid);
		writer.write_int(fighting);
		writer.write_int(prop1);
		writer.write_int(value1);
		writer.write_int(prop2);
		writer.write_int(value2);
		writer.write_int(prop3);
		writer.write_int(value3);
		writer.write_int(prop4);
		writer.write_int(value4);
		return writer.data;
	}
}
