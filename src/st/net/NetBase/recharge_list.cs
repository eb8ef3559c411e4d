namespace st.net.NetBase
{
    /// <summary>
    /// No caller reads the entries; one recharge id each.
    /// </summary>
    public class recharge_list
    {
        public uint recharge_id;

        public recharge_list() { }

        public void fromBinary(ByteReader reader)
        {
            recharge_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(recharge_id);
        }
    }
}
