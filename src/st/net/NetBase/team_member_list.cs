/*
 * One team member: 8-byte id, the name, then five 4-byte uints, in the same order for reading and
 * writing.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// 队伍成员.
    /// </summary>
    public class team_member_list
    {
        public ulong uid;  //玩家ID
        public string name;  //名字
        public uint prof;  //职业
        public uint lev;  //等级
        public uint hp;  //当前血量
        public uint limit_hp;  //血量上限
        public uint fighting;  //战力

        public team_member_list() { }

        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            // The name's length prefix decides where the five uint fields begin.
            name = reader.Read_str();
            prof = reader.Read_uint();
            lev = reader.Read_uint();
            // hp and limit_hp are read as separate values; nothing here checks hp against
            // limit_hp.
            hp = reader.Read_uint();
            limit_hp = reader.Read_uint();
            fighting = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_str(name);
            writer.write_int(prof);
            writer.write_int(lev);
            writer.write_int(hp);
            writer.write_int(limit_hp);
            writer.write_int(fighting);
        }
    }
}
