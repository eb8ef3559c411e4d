/*
 * Wraps a list of secret_team_info entries as a 16-bit count followed by each entry in turn;
 * fromBinary and toBinary share that layout, and each entry reads or writes its own fields through
 * the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_secret_team_info_d539:Pt
{
	public List<secret_team_info> team_info = new List<secret_team_info>();

	/***** function region start ******/
	public pt_secret_team_info_d539():base()
	{
		Id = 54585;
	}
	public override Pt createNew()
	{
		return new pt_secret_team_info_d539();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		ushort team_info_count = reader.Read_ushort();
		// A fresh list replaces the old one, so entries from an earlier call are dropped rather
		// than appended to.
		team_info = new List<secret_team_info>();
		for (int i = 0; i < team_info_count; ++i)
		{
			secret_team_info sv_item = new secret_team_info();
			sv_item.fromBinary(reader);
			team_info.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		ushort team_info_count = (ushort)team_info.Count;
		writer.write_short(team_info_count);
		for (int i = 0; i < team_info_count; ++i)
		{
			secret_team_info sv_item = team_info[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
