/*
 * Carries a single uint war_id, read from a new ByteReader and written back to a new ByteWriter
 * under Id 53827.
 */
using st.net.NetBase;

public class pt_team_war_seq_d243:Pt{
	public uint war_id ;      //战斗id,客户端用war_seq表
	public pt_team_war_seq_d243() {
		Id=53827;
	}
	public override Pt createNew() {
		return new pt_team_war_seq_d243();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		war_id = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(war_id); 
		return writer.data;
	}
}
