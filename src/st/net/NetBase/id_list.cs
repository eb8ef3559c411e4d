namespace st.net.NetBase
{
    /// <summary>
    /// One 32-bit id (mail, pet, book, hide boss ...).
    /// </summary>
    public class id_list
    {
        public uint id;

        public id_list() { }

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
        }
    }
}
