using st.net.NetBase;

/// <summary>
/// 坐骑幻化皮肤.
/// </summary>
public class r_skin
{
    public uint type;  //皮肤ID
    public uint lev;  //等级

    public r_skin() { }

    /// <summary>
    /// 8 bytes: skin type then level, the same order toBinary writes.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        type = reader.Read_uint();
        lev = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(type);
        writer.write_int(lev);
    }
}
