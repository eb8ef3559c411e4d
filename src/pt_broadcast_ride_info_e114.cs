/*
 * Message 57620 (0xE114) describes a ride: a state byte, the ride type, six eq values and
 * currskin, all in one fixed order.
 */
using st.net.NetBase;

public class pt_broadcast_ride_info_e114 : Pt
{
	public byte ride_state;
	public uint ride_type;
	public uint eq1;
	public uint eq2;
	public uint eq3;
	public uint eq4;
	public uint eq5;
	public uint eq6;
	public uint currskin;

	public pt_broadcast_ride_info_e114() { Id = 57620; }
	public override Pt createNew() { return new pt_broadcast_ride_info_e114(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// ride_state is the only one-byte field. Reading it with Read_uint would pull in bytes
		// from ride_type and shift every later field.
		ride_state = reader.Read_byte();
		ride_type = reader.Read_uint();
		eq1 = reader.Read_uint();
		eq2 = reader.Read_uint();
		eq3 = reader.Read_uint();
		eq4 = reader.Read_uint();
		eq5 = reader.Read_uint();
		eq6 = reader.Read_uint();
		currskin = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(ride_state);
		writer.write_int(ride_type);
		writer.write_int(eq1);
		writer.write_int(eq2);
		writer.write_int(eq3);
		writer.write_int(eq4);
		writer.write_int(eq5);
		writer.write_int(eq6);
		writer.write_int(currskin);
		return writer.data;
	}
}
