namespace st.net.NetBase
{
    /// <summary>
    /// 时装: config type, state (0 inactive, 1 active, 2 worn), level.
    /// </summary>
    public class item_model_clothes
    {
        public uint type;  //时装ID
        public byte state;  //0未激活 1激活 2穿戴
        public ushort lev;  //等级

        public item_model_clothes() { }

        /// <summary>
        /// 7 bytes: 4-byte type, 1-byte state, 2-byte level; toBinary keeps the same widths.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            state = reader.Read_byte();
            lev = reader.Read_ushort();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(type);
            writer.write_byte(state);
            writer.write_short(lev);
        }
    }
}
