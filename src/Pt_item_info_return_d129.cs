/*
 * Encodes the received-items packet as a ushort count followed by each item_des record. Its Id,
 * 53545, is 0xD129.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 获得道具
/// </summary>
public class pt_item_info_return_d129:Pt
{

	public List<item_des> item_list = new List<item_des>();

	
	public pt_item_info_return_d129()
	{
		Id = 53545;
	}

	public override Pt createNew()
	{
		return new pt_item_info_return_d129();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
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
		// An empty list writes just a zero count. Reading a zero count yields an empty list
		// without creating any item_des.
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
