/*
 * Carries prof and camp as single bytes with the string name between them. Each is read and
 * written in that order, and byte fields limit prof and camp to values 0 to 255.
 */
using st.net.NetBase;

public class pt_req_create_usr_a006 : Pt
{
	public byte prof;
	public string name;
	public byte camp;

	public pt_req_create_usr_a006() { Id = 40966; }
	public override Pt createNew() { return new pt_req_create_usr_a006(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		prof = reader.Read_byte();
		name = reader.Read_str();
		camp = reader.Read_byte();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(prof);
		writer.write_str(name);
		writer.write_byte(camp);
		return writer.data;
	}
}
