namespace st.net.NetBase
{
    /// <summary>
    /// 公会成员. No caller reads the fields yet (GuildMemberData is built from it); these are the member data the guild windows show.
    /// </summary>
    public class guild_member_list
    {
        public ulong uid;  //玩家ID
        public string name;  //名字
        public uint lev;  //等级
        public uint prof;  //职业
        public uint position;  //职位
        public uint donate;  //贡献
        public byte online;  //是否在线
        public uint time;  //最近在线时间

        public guild_member_list() { }

        /// <summary>
        /// uid is 8 bytes and online 1 byte; with a 4-byte name the entry is 8+2+4+16+1+4 = 35
        /// bytes.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            name = reader.Read_str();
            lev = reader.Read_uint();
            prof = reader.Read_uint();
            position = reader.Read_uint();
            donate = reader.Read_uint();
            online = reader.Read_byte();
            time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_str(name);
            writer.write_int(lev);
            writer.write_int(prof);
            writer.write_int(position);
            writer.write_int(donate);
            writer.write_byte(online);
            writer.write_int(time);
        }
    }
}
