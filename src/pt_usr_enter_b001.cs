/*
 * Holds a ulong uid and a uint key. toBinary writes them and fromBinary reads them back in that
 * order, uid first with write_long and key with write_int.
 */
using st.net.NetBase;
public class pt_usr_enter_b001 : Pt
{
	public ulong uid;
	public uint key;

    public pt_usr_enter_b001()
    {
        this.Id = 0xB001;
    }

	public override Pt createNew()
	{
		return new pt_usr_enter_b001();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		uid = reader.Read_ulong();
		key = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		writer.write_long(uid);
		writer.write_int(key);
		return writer.data;
    }
}
