/*
 * Carries the full item info packet: bag_lev first, then a ushort count and that many item_des
 * records. This is the d008 list layout with one leading value.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 道具信息
/// </summary>
public class pt_item_info_d007:Pt
{

	public uint bag_lev;
	public List<item_des> item_list = new List<item_des>();

	
	public pt_item_info_d007()
	{
		Id = 53255;
	}

	public override Pt createNew()
	{
		return new pt_item_info_d007();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// bag_lev must be read before the count, because the reader is sequential and the count
		// sits after it.
		bag_lev = (uint)reader.Read_uint();
		ushort item_listCount = reader.Read_ushort();
		item_list = new List<item_des>();
		for(int i = 0;i < item_listCount; i++)
		{
			item_des item = new item_des();
			item.fromBinary(reader);
			item_list.Add(item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(bag_lev);
		ushort item_listCount = (ushort)item_list.Count;
		writer.write_short(item_listCount);
		for(int i = 0;i < item_listCount; i++)
		{
			item_des tmpitem_list = item_list[i];
			tmpitem_list.toBinary(writer);
		}
		return writer.data;
	}
}
