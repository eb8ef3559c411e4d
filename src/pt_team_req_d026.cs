using st.net.NetBase;

/// <summary>
/// Id 53286 is 0xD026. The ulong req_uid comes before the name string on the wire.
/// </summary>
public class pt_team_req_d026 : Pt
{
	public ulong req_uid;	//申请者序号
	public string req_usr_name;	//申请者名字

	public pt_team_req_d026() { Id = 53286; }
	public override Pt createNew() { return new pt_team_req_d026(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		req_uid = reader.Read_ulong();
		req_usr_name = reader.Read_str();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(req_uid);
		writer.write_str(req_usr_name);
		return writer.data;
	}
}
