/*
 * Packet with message Id 41226 and no fields; toBinary returns the data of an empty writer and
 * fromBinary reads nothing.
 */
using st.net.NetBase;

public class pt_ping_a10a:st.net.NetBase.Pt
{
	public pt_ping_a10a()
	{
		Id = 41226;
	}
	
	public override st.net.NetBase.Pt createNew()
	{
		return new pt_ping_a10a();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader( binary );
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		return writer.data;
	}
}
