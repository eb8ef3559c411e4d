/*
 * Holds a single uint, endtime, which fromBinary reads and toBinary writes as the only field of
 * the message body.
 */
using st.net.NetBase;
public class pt_vip_endtime_state_d521 : Pt
{
	public uint endtime;

    public pt_vip_endtime_state_d521()
    {
        this.Id = 0xD521;
    }

	public override Pt createNew()
	{
		return new pt_vip_endtime_state_d521();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		endtime = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		writer.write_int(endtime);
		return writer.data;
    }
}
