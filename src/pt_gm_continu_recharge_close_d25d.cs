/*
 * Message 53853 with two unsigned values, start_time then end_time, in the same layout as message
 * 54582 but under its own Id.
 */
using st.net.NetBase;

public class pt_gm_continu_recharge_close_d25d : Pt {
	public uint start_time;
	public uint end_time;
	public pt_gm_continu_recharge_close_d25d() {
		Id = 53853;
	}

	public override Pt createNew() {
		return new pt_gm_continu_recharge_close_d25d();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		start_time = reader.Read_uint();
		end_time = reader.Read_uint();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(start_time);
		writer.write_int(end_time);
		return writer.data;
	}
}
