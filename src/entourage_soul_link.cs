using st.net.NetBase;

/// <summary>
/// One soul link slot: the slot id, the linked companion (0 for an empty slot) and the attribute
/// the link gives.
/// </summary>
public class entourage_soul_link
{
    public uint soul_link_id;
    public uint entourage_id;
    public uint prop_type;
    public uint prop_val;

    public entourage_soul_link() { }

    public void fromBinary(ByteReader reader)
    {
        soul_link_id = reader.Read_uint();
        entourage_id = reader.Read_uint();
        prop_type = reader.Read_uint();
        prop_val = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(soul_link_id);
        writer.write_int(entourage_id);
        writer.write_int(prop_type);
        writer.write_int(prop_val);
    }
}
