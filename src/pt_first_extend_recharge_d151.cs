/*
 * Message 53585 carrying one unsigned value, recharge_succeed_id, which fromBinary reads and
 * toBinary writes as its only field.
 */
using st.net.NetBase;

public class pt_first_extend_recharge_d151 : Pt {
	public uint recharge_succeed_id;
	public pt_first_extend_recharge_d151() {
		Id = 53585;
	}

	public override Pt createNew() {
		return new pt_first_extend_recharge_d151();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		recharge_succeed_id = reader.Read_uint();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(recharge_succeed_id);
		return writer.data;
	}
}
