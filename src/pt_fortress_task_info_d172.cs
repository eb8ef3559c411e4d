/*
 * Message 53618 with fields of mixed widths: a uint task_id, a ushort task_step, a byte task_star
 * and a ushort task_loop.
 */
using st.net.NetBase;

public class pt_fortress_task_info_d172 : Pt {
	public uint task_id;
	public ushort task_step;
	public byte task_star;
	public ushort task_loop;
	public pt_fortress_task_info_d172() {
		Id = 53618;
	}

	public override Pt createNew() {
		return new pt_fortress_task_info_d172();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// Each read must use the same width as its matching write below, or every later field is
		// taken from the wrong bytes.
		task_id = reader.Read_uint();
		task_step = reader.Read_ushort();
		task_star = reader.Read_byte();
		task_loop = reader.Read_ushort();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(task_id);
		writer.write_short(task_step);
		writer.write_byte(task_star);
		writer.write_short(task_loop);
		return writer.data;
	}
}
