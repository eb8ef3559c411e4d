namespace st.net.NetBase
{
    /// <summary>
    /// 仓库捐献记录: sort 0 is a donation, other values a deletion.
    /// </summary>
    public class donation_record_list
    {
        public byte sort;  //0捐献 其他删除
        public string donation_subscriber;  //捐献者
        public uint building_num;  //物品ID

        public donation_record_list() { }

        public void fromBinary(ByteReader reader)
        {
            // An entry is 1 + 2 + name bytes + 4, so a 3-byte name gives 10 bytes.
            sort = reader.Read_byte();
            donation_subscriber = reader.Read_str();
            building_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_byte(sort);
            writer.write_str(donation_subscriber);
            writer.write_int(building_num);
        }
    }
}
