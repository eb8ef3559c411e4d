/*
 * Message 54582 carrying two unsigned values, start_time then end_time. toBinary and fromBinary
 * use the same order, and nothing here checks that one comes before the other.
 */
using st.net.NetBase;

public class pt_flash_gift_bag_time_d536 : Pt {
	public uint start_time;
	public uint end_time;
	public pt_flash_gift_bag_time_d536() {
		Id = 54582;
	}

	public override Pt createNew() {
		return new pt_flash_gift_bag_time_d536();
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
