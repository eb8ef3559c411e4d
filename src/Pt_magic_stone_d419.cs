/*
 * Two unsigned values, magic_stone_id then magic_stone_lev, form the magic stone packet's whole
 * payload. Its Id, 54297, is 0xD419.
 */
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// pt_magic_stone
/// </summary>
public class pt_magic_stone_d419:Pt
{

	public uint magic_stone_id;
	public uint magic_stone_lev;

	
	public pt_magic_stone_d419()
	{
		Id = 54297;
	}

	public override Pt createNew()
	{
		return new pt_magic_stone_d419();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// The id comes before the level on the wire, so both methods must keep this order.
		magic_stone_id = (uint)reader.Read_uint();
		magic_stone_lev = (uint)reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(magic_stone_id);
		writer.write_int(magic_stone_lev);
		return writer.data;
	}
}
