/*
 * Carries a string, a uint and a second string. Where chanle and content begin depends on how many
 * bytes Read_str consumes for rec_name, so the three fields must be read strictly in this order.
 */
using st.net.NetBase;

public class pt_req_chat_d209 : Pt
{
	public string rec_name;
	public uint chanle;
	public string content;

	public pt_req_chat_d209() { Id = 53769; }
	public override Pt createNew() { return new pt_req_chat_d209(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		rec_name = reader.Read_str();
		chanle = reader.Read_uint();
		content = reader.Read_str();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(rec_name);
		writer.write_int(chanle);
		writer.write_str(content);
		return writer.data;
	}
}
