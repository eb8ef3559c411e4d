/*
 * One companion list entry made of six unsigned 32-bit values: etype, estate, estar, egs,
 * masteryLev and lev, read and written in that order.
 */
using st.net.NetBase;

/// <summary>
/// 随从列表项.
/// </summary>
public class entourage_info_list
{
    public uint etype;  //随从类型
    public uint estate;  //0未激活 1激活 2出战
    public uint estar;  //星级
    public uint egs;  //战力
    public uint masteryLev;  //精通总等级
    public uint lev;  //等级

    public entourage_info_list() { }

    public void fromBinary(ByteReader reader)
    {
        etype = reader.Read_uint();
        estate = reader.Read_uint();
        estar = reader.Read_uint();
        egs = reader.Read_uint();
        masteryLev = reader.Read_uint();
        // lev is read last; changing the order of these reads would shift every field after the
        // change.
        lev = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(etype);
        writer.write_int(estate);
        writer.write_int(estar);
        writer.write_int(egs);
        writer.write_int(masteryLev);
        writer.write_int(lev);
    }
}
