/*
 * Holds three unsigned values for message 53886 and turns them into bytes and back, always in the
 * same field order.
 */
using st.net.NetBase;

public class pt_escort_info_d27e : Pt {
	public uint succ_num;
	public uint destroy_num;
	public uint time;
	public pt_escort_info_d27e() {
		// 53886 is 0xD27E, the same hex as the class name's suffix.
		Id = 53886;
	}

	/// <summary>
	/// Returns a blank instance of this message type, with Id set by the constructor.
	/// </summary>
	public override Pt createNew() {
		return new pt_escort_info_d27e();
	}
	
	/// <summary>
	/// Reads the fields in the same order toBinary writes them; reordering either side breaks the
	/// round trip.
	/// </summary>
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		succ_num = reader.Read_uint();
		destroy_num = reader.Read_uint();
		time = reader.Read_uint();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(succ_num);
		writer.write_int(destroy_num);
		writer.write_int(time);
		return writer.data;
	}
}
