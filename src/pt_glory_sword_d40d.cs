/*
 * Message 54285 holding one unsigned value, glory_sword_lev, which is written and read as its only
 * field.
 */
using st.net.NetBase;

public class pt_glory_sword_d40d : Pt {
	public uint glory_sword_lev;
	public pt_glory_sword_d40d() {
		Id = 54285;
	}

	public override Pt createNew() {
		return new pt_glory_sword_d40d();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		glory_sword_lev = reader.Read_uint();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(glory_sword_lev);
		return writer.data;
	}
}
