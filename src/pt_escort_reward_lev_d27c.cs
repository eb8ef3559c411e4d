/*
 * Message 53884 carrying a single byte, lev, written with one write_byte call and read back with
 * the matching Read_byte.
 */
using st.net.NetBase;

public class pt_escort_reward_lev_d27c : Pt {
	public byte lev;
	public pt_escort_reward_lev_d27c() {
		Id = 53884;
	}

	public override Pt createNew() {
		return new pt_escort_reward_lev_d27c();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		lev = reader.Read_byte();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_byte(lev);
		return writer.data;
	}
}
