using st.net.NetBase;

/// <summary>
/// 系统找回.
/// </summary>
public class retrueve_info
{
    public uint retrueve_id;  //找回ID
    public uint retrueve_time;  //可找回次数

    public retrueve_info() { }

    /// <summary>
    /// A fixed 8 bytes per entry, so lists of these need no per-item length.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        retrueve_id = reader.Read_uint();
        retrueve_time = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(retrueve_id);
        writer.write_int(retrueve_time);
    }
}
