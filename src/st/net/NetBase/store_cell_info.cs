/*
 * One shop cell as four 4-byte fields. config_id and buy_num are signed and the other two
 * unsigned, though all four are written with write_int.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// 商店格子: cell id, config row (StoreCellRef), times bought, price.
    /// </summary>
    public class store_cell_info
    {
        public uint cell_id;  //格子ID
        public int config_id;  //配置ID
        public int buy_num;  //已购买次数
        public uint buy_price;  //价格

        public store_cell_info() { }

        public void fromBinary(ByteReader reader)
        {
            cell_id = reader.Read_uint();
            // Signed fields use Read_int, so a value with the high bit set comes out negative.
            config_id = reader.Read_int();
            buy_num = reader.Read_int();
            buy_price = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(cell_id);
            writer.write_int(config_id);
            writer.write_int(buy_num);
            writer.write_int(buy_price);
        }
    }
}
