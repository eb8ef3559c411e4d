/*
 * Message 53579 with three signed int fields, read and written in declaration order:
 * recharge_time, recharge_draw_id, then recharge_draw_state.
 */
using st.net.NetBase;

public class pt_first_recharge_d14b : Pt {
	public int recharge_time;
	public int recharge_draw_id;
	public int recharge_draw_state;
	public pt_first_recharge_d14b() {
		Id = 53579;
	}

	public override Pt createNew() {
		return new pt_first_recharge_d14b();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// Read_int, not Read_uint, matches the signed field types.
		recharge_time = reader.Read_int();
		recharge_draw_id = reader.Read_int();
		recharge_draw_state = reader.Read_int();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(recharge_time);
		writer.write_int(recharge_draw_id);
		writer.write_int(recharge_draw_state);
		return writer.data;
	}
}
