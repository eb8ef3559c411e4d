using st.net.NetBase;

/// <summary>
/// 玩家资源 (ActorBaseTag) value.
/// </summary>
public class resource_list
{
    public uint resource_type;  //ActorBaseTag
    public uint resource_val;  //值

    public resource_list() { }

    /// <summary>
    /// Two 4-byte fields, type first; toBinary keeps this order so each entry stays 8 bytes.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        resource_type = reader.Read_uint();
        resource_val = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(resource_type);
        writer.write_int(resource_val);
    }
}
