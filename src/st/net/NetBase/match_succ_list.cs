/*
 * One matched teammate. The name comes first, so its 2-byte length prefix decides where the two
 * uint fields start.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// 副本匹配成功的队员.
    /// </summary>
    public class match_succ_list
    {
        public string name;  //名字
        public uint lev;  //等级
        public uint prof;  //职业

        public match_succ_list() { }

        public void fromBinary(ByteReader reader)
        {
            name = reader.Read_str();
            lev = reader.Read_uint();
            prof = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            // Writing mirrors reading field for field; changing one order without the other shifts
            // every later field.
            writer.write_str(name);
            writer.write_int(lev);
            writer.write_int(prof);
        }
    }
}
