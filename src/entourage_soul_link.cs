using st.net.NetBase;

/// <summary>
/// No caller reads the entries; one soul link id each.
/// </summary>
public class entourage_soul_link
{
    public uint soul_link_id;

    public entourage_soul_link() { }

    public void fromBinary(ByteReader reader)
    {
        soul_link_id = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(soul_link_id);
    }
}
