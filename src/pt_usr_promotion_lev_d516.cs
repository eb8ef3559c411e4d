/*
 * Holds one uint, usr_class, which fromBinary reads and toBinary writes as the whole message body.
 */
using st.net.NetBase;
public class pt_usr_promotion_lev_d516 : Pt
{
	public uint usr_class;

    public pt_usr_promotion_lev_d516()
    {
        this.Id = 0xD516;
    }

	public override Pt createNew()
	{
		return new pt_usr_promotion_lev_d516();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		usr_class = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		writer.write_int(usr_class);
		return writer.data;
    }
}
