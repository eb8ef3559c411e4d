/*
 * One achievement's id and progress, carried as two consecutive 4-byte unsigned fields in both
 * directions.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// 成就进度.
    /// </summary>
    public class achieve
    {
        public uint type;  //成就ID
        public uint num;  //进度

        public achieve() { }

        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            // The uint overload of write_int is chosen here, writing 4 bytes.
            writer.write_int(type);
            writer.write_int(num);
        }
    }
}
