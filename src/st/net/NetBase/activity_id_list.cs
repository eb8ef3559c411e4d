namespace st.net.NetBase
{
    /// <summary>
    /// No caller reads the entries; one activity id each.
    /// </summary>
    public class activity_id_list
    {
        public uint activity_id;  //活动ID

        public activity_id_list() { }

        public void fromBinary(ByteReader reader)
        {
            activity_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(activity_id);
        }
    }
}
