/*
 * Holds one uint, vip_out_or_popup, as the whole message body: fromBinary reads it, toBinary
 * writes it with write_int, and createNew returns a new, empty instance of this type.
 */
using st.net.NetBase;
public class pt_vip_out_time_or_popup_d530 : Pt
{
	public uint vip_out_or_popup;

    public pt_vip_out_time_or_popup_d530()
    {
        this.Id = 0xD530;
    }

	public override Pt createNew()
	{
		return new pt_vip_out_time_or_popup_d530();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		vip_out_or_popup = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		writer.write_int(vip_out_or_popup);
		return writer.data;
    }
}
