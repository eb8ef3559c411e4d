/*
 * One royal chest as four big-endian uints, 16 bytes in all, in the same order both ways.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// 皇家宝箱.
    /// </summary>
    public class royal_box_list
    {
        public uint royal_box_id;  //宝箱ID
        public uint royal_box_type;  //类型
        public uint royal_box_final_time;  //开启完成时间
        public uint royal_box_state;  //0锁定 1开启中 2可领取

        public royal_box_list() { }

        public void fromBinary(ByteReader reader)
        {
            royal_box_id = reader.Read_uint();
            royal_box_type = reader.Read_uint();
            royal_box_final_time = reader.Read_uint();
            royal_box_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            // Each uint goes through the uint overload of write_int, so values above int.MaxValue
            // are written unchanged.
            writer.write_int(royal_box_id);
            writer.write_int(royal_box_type);
            writer.write_int(royal_box_final_time);
            writer.write_int(royal_box_state);
        }
    }
}
