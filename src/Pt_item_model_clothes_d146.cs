/*
 * Synchronizes item model clothes as one counted list of item_model_clothes records. The field
 * shares its name with the element type, so both the list field and the class are called
 * item_model_clothes here.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 同步道具模型
/// </summary>
public class pt_item_model_clothes_d146:Pt
{

	public List<item_model_clothes> item_model_clothes = new List<item_model_clothes>();

	
	public pt_item_model_clothes_d146()
	{
		Id = 53574;
	}

	public override Pt createNew()
	{
		return new pt_item_model_clothes_d146();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort item_model_clothesCount = reader.Read_ushort();
		item_model_clothes = new List<item_model_clothes>();
		for(int i = 0;i < item_model_clothesCount; i++)
		{
			// Each record is created empty and then filled by its own fromBinary, which reads from
			// the same reader and leaves it at the next record.
			item_model_clothes clothes = new item_model_clothes();
			clothes.fromBinary(reader);
			item_model_clothes.Add(clothes);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort item_model_clothesCount = (ushort)item_model_clothes.Count;
		writer.write_short(item_model_clothesCount);
		for(int i = 0;i < item_model_clothesCount; i++)
		{
			item_model_clothes tmpitem_model_clothes = item_model_clothes[i];
			tmpitem_model_clothes.toBinary(writer);
		}
		return writer.data;
	}
}
