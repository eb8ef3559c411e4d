/*
 * Carries one unsigned value, magic_weapons_lev, as the entire payload. fromBinary reads it and
 * toBinary writes it back with write_int.
 */
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// pt_init_magic_weapons_info
/// </summary>
public class pt_init_magic_weapons_info_d420:Pt
{

	public uint magic_weapons_lev;

	
	public pt_init_magic_weapons_info_d420()
	{
		// 54304 is 0xD420, the suffix of the class name.
		Id = 54304;
	}

	public override Pt createNew()
	{
		return new pt_init_magic_weapons_info_d420();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		magic_weapons_lev = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(magic_weapons_lev);
		return writer.data;
	}
}
