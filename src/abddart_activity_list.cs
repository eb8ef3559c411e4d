using st.net.NetBase;

/// <summary>
/// No caller reads the entries; one activity id each.
/// </summary>
public class abddart_activity_list
{
    public uint abddart_activity_id;

    public abddart_activity_list() { }

    public void fromBinary(ByteReader reader)
    {
        abddart_activity_id = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(abddart_activity_id);
    }
}
