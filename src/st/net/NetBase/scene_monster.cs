/*
 * One monster in the scene, decoded field by field from the shared reader and encoded back in the
 * same order. Most fields have a fixed width: 4-byte ids, three 4-byte floats for position, a
 * 1-byte camp and two 8-byte ulongs. Only the name varies, so the fields after it start at an
 * offset set by its length.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// 场景中的怪物, in the order MonsterData reads it.
    /// </summary>
    public class scene_monster
    {
        public uint mid;  //怪物实例ID
        public uint type;  //配置ID
        public float x;
        public float y;
        public float z;
        public uint dir;  //朝向
        public byte camp;  //阵营
        public ulong ownerID;  //归属者
        public ulong master;  //主人
        public string name;  //名字
        public uint max_hp;  //HP上限
        public uint hp;  //当前HP
        public uint level;  //等级

        public scene_monster() { }

        public void fromBinary(ByteReader reader)
        {
            mid = reader.Read_uint();
            type = reader.Read_uint();
            // Floats are 4-byte IEEE 754 singles, byte-reversed on little-endian hosts like the
            // integers.
            x = reader.Read_float();
            y = reader.Read_float();
            z = reader.Read_float();
            dir = reader.Read_uint();
            camp = reader.Read_byte();
            ownerID = reader.Read_ulong();
            master = reader.Read_ulong();
            // Before the name the entry has 4+4+12+4+1+8+8 = 41 fixed bytes.
            name = reader.Read_str();
            max_hp = reader.Read_uint();
            hp = reader.Read_uint();
            level = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(mid);
            writer.write_int(type);
            writer.write_float(x);
            writer.write_float(y);
            writer.write_float(z);
            writer.write_int(dir);
            writer.write_byte(camp);
            writer.write_long(ownerID);
            writer.write_long(master);
            writer.write_str(name);
            writer.write_int(max_hp);
            writer.write_int(hp);
            writer.write_int(level);
        }
    }
}
