/*
 * One member of a nearby team: 8-byte id, 2-byte level, then the name, decoded and encoded in that
 * order.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// 附近队伍的成员.
    /// </summary>
    public class member_info
    {
        public ulong id;  //玩家ID
        public ushort lev;  //等级
        public string name;  //名字

        public member_info() { }

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_ulong();
            // Level is a ushort here, read as 2 bytes rather than 4.
            lev = reader.Read_ushort();
            name = reader.Read_str();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(id);
            writer.write_short(lev);
            writer.write_str(name);
        }
    }
}
