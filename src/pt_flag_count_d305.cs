/*
 * Message 54021 with three signed counts, sent in the order flag_count1, flag_count3, flag_count2.
 */
using st.net.NetBase;

public class pt_flag_count_d305 : Pt {
	public int flag_count1;
	public int flag_count3;
	public int flag_count2;
	public pt_flag_count_d305() {
		Id = 54021;
	}

	public override Pt createNew() {
		return new pt_flag_count_d305();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// The wire order follows the field order, not the numeric suffixes; sorting these reads or
		// the writes below would swap the second and third values.
		flag_count1 = reader.Read_int();
		flag_count3 = reader.Read_int();
		flag_count2 = reader.Read_int();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(flag_count1);
		writer.write_int(flag_count3);
		writer.write_int(flag_count2);
		return writer.data;
	}
}
