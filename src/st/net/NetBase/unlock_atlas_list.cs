namespace st.net.NetBase
{
    /// <summary>
    /// No caller reads the entries; one atlas id each.
    /// </summary>
    public class unlock_atlas_list
    {
        public uint atlas_id;

        public unlock_atlas_list() { }

        public void fromBinary(ByteReader reader)
        {
            atlas_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(atlas_id);
        }
    }
}
