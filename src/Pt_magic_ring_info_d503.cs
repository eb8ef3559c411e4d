/*
 * Carries magic ring info: a signed magicid followed by a counted list of magicring_list records.
 * It leads with the same magicid as the d504 packet, but a list follows instead of levels.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 同步魔眼信息
/// </summary>
public class pt_magic_ring_info_d503:Pt
{

	public int magicid;
	public List<magicring_list> magicring_list = new List<magicring_list>();

	
	public pt_magic_ring_info_d503()
	{
		Id = 54531;
	}

	public override Pt createNew()
	{
		return new pt_magic_ring_info_d503();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		magicid = (int)reader.Read_int();
		ushort magicring_listCount = reader.Read_ushort();
		magicring_list = new List<magicring_list>();
		for(int i = 0;i < magicring_listCount; i++)
		{
			magicring_list ring = new magicring_list();
			ring.fromBinary(reader);
			magicring_list.Add(ring);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(magicid);
		// magicid is written before the count to mirror fromBinary. Swapping them would misalign
		// every later read on the receiving side.
		ushort magicring_listCount = (ushort)magicring_list.Count;
		writer.write_short(magicring_listCount);
		for(int i = 0;i < magicring_listCount; i++)
		{
			magicring_list tmpmagicring_list = magicring_list[i];
			tmpmagicring_list.toBinary(writer);
		}
		return writer.data;
	}
}
