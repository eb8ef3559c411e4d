using st.net.NetBase;

/// <summary>
/// 场景分线.
/// </summary>
public class scene_branching_info
{
    public uint branching_id;  //分线ID
    public uint people_number;  //人数

    public scene_branching_info() { }

    /// <summary>
    /// 8 bytes: line ID then player count, mirrored by toBinary.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        branching_id = reader.Read_uint();
        people_number = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(branching_id);
        writer.write_int(people_number);
    }
}
