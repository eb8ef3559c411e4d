/*
 * Serialises a list of property_list entries behind a 16-bit count; fromBinary rebuilds the list,
 * and toBinary writes the count and then each entry through the shared writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_ret_ride_prop_e112 : Pt
{
	public List<property_list> propertys = new List<property_list>();	//变化的坐骑属性(MountPropChangeType, 值)

	public pt_ret_ride_prop_e112() { Id = 57618; }
	public override Pt createNew() { return new pt_ret_ride_prop_e112(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort propertys_count = reader.Read_ushort();
		propertys = new List<property_list>();
		for (int i = 0; i < propertys_count; ++i) { property_list sv_item = new property_list(); sv_item.fromBinary(reader); propertys.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// With an empty list, only the count 0 is written.
		ushort propertys_count = (ushort)propertys.Count;
		writer.write_short(propertys_count);
		for (int i = 0; i < propertys_count; ++i) propertys[i].toBinary(writer);
		return writer.data;
	}
}
