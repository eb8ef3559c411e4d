using st.net.NetBase;

/// <summary>
/// 竞技场记录: sort 0 means I was challenged.
/// </summary>
public class arena_record
{
    public byte sort;  //0被挑战 其他挑战
    public string chall_name;  //挑战者
    public string challed_name;  //被挑战者
    public uint chg_rank;  //排名变化

    public arena_record() { }

    /// <summary>
    /// Reads the fields in the same order toBinary writes them; changing either order breaks the
    /// wire format.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        sort = reader.Read_byte();
        chall_name = reader.Read_str();
        challed_name = reader.Read_str();
        chg_rank = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_byte(sort);
        writer.write_str(chall_name);
        writer.write_str(challed_name);
        writer.write_int(chg_rank);
    }
}
