/*
 * Holds three uint values, buy_sort, buy_target and buy_num, and both methods handle them in that
 * same order; sender and receiver must agree on this order for each field to land in place.
 */
using st.net.NetBase;
public class pt_vip_buy_something_d527 : Pt
{
	public uint buy_sort;
	public uint buy_target;
	public uint buy_num;

    public pt_vip_buy_something_d527()
    {
        this.Id = 0xD527;
    }

	public override Pt createNew()
	{
		return new pt_vip_buy_something_d527();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		buy_sort = reader.Read_uint();
		buy_target = reader.Read_uint();
		buy_num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		writer.write_int(buy_sort);
		writer.write_int(buy_target);
		writer.write_int(buy_num);
		return writer.data;
    }
}
