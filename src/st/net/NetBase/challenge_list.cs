/*
 * One arena opponent. fromBinary and toBinary walk the six fields in the same order, which must
 * match the sender byte for byte: 21 fixed bytes plus the name.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// 竞技场对手.
    /// </summary>
    public class challenge_list
    {
        public ulong id;  //玩家ID
        public uint rank;  //排名
        public byte prof;  //职业
        public string name;  //名字
        public uint fighting;  //战力
        public uint camp;  //阵营

        public challenge_list() { }

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_ulong();
            rank = reader.Read_uint();
            prof = reader.Read_byte();
            // A name of N UTF-8 bytes takes 2 + N bytes.
            name = reader.Read_str();
            fighting = reader.Read_uint();
            camp = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(id);
            writer.write_int(rank);
            writer.write_byte(prof);
            writer.write_str(name);
            writer.write_int(fighting);
            writer.write_int(camp);
        }
    }
}
