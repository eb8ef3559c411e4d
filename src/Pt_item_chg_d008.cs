/*
 * Carries the changed-item sync packet as a counted list of item_des records. It has the same
 * layout as the d129 packet but a different Id, 53256 (0xD008).
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 同步道具信息
/// </summary>
public class pt_item_chg_d008:Pt
{

	public List<item_des> item_list = new List<item_des>();

	
	public pt_item_chg_d008()
	{
		Id = 53256;
	}

	public override Pt createNew()
	{
		return new pt_item_chg_d008();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort item_listCount = reader.Read_ushort();
		// The list is replaced rather than cleared, so a reference taken from an earlier parse
		// keeps its old entries.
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
