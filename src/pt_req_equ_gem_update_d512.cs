/*
 * Carries three uints: part, seat and gemid. fromBinary reads them in declaration order, and
 * toBinary writes them in that same order.
 */
using st.net.NetBase;

public class pt_req_equ_gem_update_d512 : Pt
{
	public uint part;
	public uint seat;
	public uint gemid;

	public pt_req_equ_gem_update_d512() { Id = 54546; }
	public override Pt createNew() { return new pt_req_equ_gem_update_d512(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		part = reader.Read_uint();
		seat = reader.Read_uint();
		gemid = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(part);
		writer.write_int(seat);
		writer.write_int(gemid);
		return writer.data;
	}
}
