/*
 * Three signed ints, killed_mlev, is_kill and kill_num, form the payload and are read and written
 * in that order. is_kill is carried as an int, not a bool, so any value passes through unchanged.
 */
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// killed_mlev
/// </summary>
public class pt_honor_kill_d231:Pt
{

	public int killed_mlev;
	public int is_kill;
	public int kill_num;

	
	public pt_honor_kill_d231()
	{
		Id = 53809;
	}

	public override Pt createNew()
	{
		return new pt_honor_kill_d231();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		killed_mlev = reader.Read_int();
		is_kill = reader.Read_int();
		kill_num = reader.Read_int();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(killed_mlev);
		writer.write_int(is_kill);
		writer.write_int(kill_num);
		return writer.data;
	}
}
