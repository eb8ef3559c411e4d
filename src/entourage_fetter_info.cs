using st.net.NetBase;

/// <summary>
/// 随从羁绊: entourage id and fetter level.
/// </summary>
public class entourage_fetter_info
{
    public uint entourage_id;  //随从ID
    public uint fetter_lev;  //羁绊等级

    public entourage_fetter_info() { }

    /// <summary>
    /// entourage_id then fetter_lev, matching the order toBinary writes them.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        entourage_id = reader.Read_uint();
        fetter_lev = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(entourage_id);
        writer.write_int(fetter_lev);
    }
}
