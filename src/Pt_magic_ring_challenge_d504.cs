/*
 * Holds the magic ring challenge packet as five signed ints, in this order on the wire: magicid,
 * magic_lev and magic_exp, then soul_lev and soul_exp.
 */
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 同步魔眼挑战信息
/// </summary>
public class pt_magic_ring_challenge_d504:Pt
{

	public int magicid;
	public int magic_lev;
	public int magic_exp;
	public int soul_lev;
	public int soul_exp;

	
	public pt_magic_ring_challenge_d504()
	{
		// 54532 is 0xD504, the class name suffix.
		Id = 54532;
	}

	public override Pt createNew()
	{
		return new pt_magic_ring_challenge_d504();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		magicid = (int)reader.Read_int();
		magic_lev = (int)reader.Read_int();
		magic_exp = (int)reader.Read_int();
		soul_lev = (int)reader.Read_int();
		soul_exp = (int)reader.Read_int();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(magicid);
		writer.write_int(magic_lev);
		writer.write_int(magic_exp);
		writer.write_int(soul_lev);
		writer.write_int(soul_exp);
		return writer.data;
	}
}
