/*
 * Message 54022 with two one-byte fields, flag_camp then flag_status, each read and written with a
 * single byte call in that order.
 */
using st.net.NetBase;

public class pt_flag_status_d306 : Pt {
	public byte flag_camp;
	public byte flag_status;
	public pt_flag_status_d306() {
		Id = 54022;
	}

	public override Pt createNew() {
		return new pt_flag_status_d306();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		flag_camp = reader.Read_byte();
		flag_status = reader.Read_byte();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_byte(flag_camp);
		writer.write_byte(flag_status);
		return writer.data;
	}
}
