/*
 * Wraps a single counted list of id_list records for the hidden boss data packet. The payload is
 * only a ushort count followed by each record's own encoding.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 同步 boss 刷新数据
/// </summary>
public class pt_hide_boss_data_d246:Pt
{

	public List<id_list> hides = new List<id_list>();

	
	public pt_hide_boss_data_d246()
	{
		Id = 53830;
	}

	public override Pt createNew()
	{
		return new pt_hide_boss_data_d246();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort hidesCount = reader.Read_ushort();
		// The parsed records go into a new list instead of the old one, so parsing into a reused
		// instance does not keep earlier entries.
		hides = new List<id_list>();
		for(int i = 0;i < hidesCount; i++)
		{
			id_list hide = new id_list();
			hide.fromBinary(reader);
			hides.Add(hide);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort hidesCount = (ushort)hides.Count;
		writer.write_short(hidesCount);
		for(int i = 0;i < hidesCount; i++)
		{
			id_list tmphides = hides[i];
			tmphides.toBinary(writer);
		}
		return writer.data;
	}
}
