/*
 * Holds the inscription info packet as one counted list of inscription_list records. Each record
 * encodes and decodes itself through the shared reader or writer.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 铭文信息
/// </summary>
public class pt_inscription_info_d187:Pt
{

	public List<inscription_list> inscription_list = new List<inscription_list>();

	
	public pt_inscription_info_d187()
	{
		Id = 53639;
	}

	public override Pt createNew()
	{
		return new pt_inscription_info_d187();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort inscription_listCount = reader.Read_ushort();
		inscription_list = new List<inscription_list>();
		for(int i = 0;i < inscription_listCount; i++)
		{
			inscription_list inscription = new inscription_list();
			inscription.fromBinary(reader);
			inscription_list.Add(inscription);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The ushort cast limits the list to 65535 records. The count is written before the
		// records so the reader knows how many to read.
		ushort inscription_listCount = (ushort)inscription_list.Count;
		writer.write_short(inscription_listCount);
		for(int i = 0;i < inscription_listCount; i++)
		{
			inscription_list tmpinscription_list = inscription_list[i];
			tmpinscription_list.toBinary(writer);
		}
		return writer.data;
	}
}
