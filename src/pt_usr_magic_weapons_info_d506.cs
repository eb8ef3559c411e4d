/*
 * Holds three uint values, magic_weapons_lev, stone_id and stone_lev, and reads and writes them in
 * that order with no count or separator between them.
 */
using st.net.NetBase;
public class pt_usr_magic_weapons_info_d506 : Pt
{
	public uint magic_weapons_lev;
	public uint stone_id;
	public uint stone_lev;

    public pt_usr_magic_weapons_info_d506()
    {
        this.Id = 0xD506;
    }

	public override Pt createNew()
	{
		return new pt_usr_magic_weapons_info_d506();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		magic_weapons_lev = reader.Read_uint();
		stone_id = reader.Read_uint();
		stone_lev = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		writer.write_int(magic_weapons_lev);
		writer.write_int(stone_id);
		writer.write_int(stone_lev);
		return writer.data;
    }
}
