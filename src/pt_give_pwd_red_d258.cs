/*
 * Message 53848 with a string, pwd_context, followed by two unsigned values, diamond and red_num.
 */
using st.net.NetBase;

public class pt_give_pwd_red_d258 : Pt {
	public string pwd_context;
	public uint diamond;
	public uint red_num;
	public pt_give_pwd_red_d258() {
		Id = 53848;
	}

	public override Pt createNew() {
		return new pt_give_pwd_red_d258();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// The string comes first, so the two numbers are found only after the string read has
		// consumed its bytes.
		pwd_context = reader.Read_str();
		diamond = reader.Read_uint();
		red_num = reader.Read_uint();
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_str(pwd_context);
		writer.write_int(diamond);
		writer.write_int(red_num);
		return writer.data;
	}
}
