/*
 * Carries a list of select_speediness_team_list entries; toBinary emits a 16-bit count and then
 * lets each entry append itself to the shared writer, and fromBinary reads the count and has each
 * new entry consume its own bytes from the shared reader, so entries are parsed back to back.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_select_speediness_team_d421:Pt
{
	public List<select_speediness_team_list> select_speediness_team_list = new List<select_speediness_team_list>();

	/***** function region start ******/
	public pt_select_speediness_team_d421():base()
	{
		Id = 54305;
	}
	public override Pt createNew()
	{
		return new pt_select_speediness_team_d421();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		ushort select_speediness_team_list_count = reader.Read_ushort();
		select_speediness_team_list = new List<select_speediness_team_list>();
		for (int i = 0; i < select_speediness_team_list_count; ++i)
		{
			select_speediness_team_list sv_item = new select_speediness_team_list();
			// Passing the reader on, not a byte array, lets each entry resume exactly where the
			// previous one stopped.
			sv_item.fromBinary(reader);
			select_speediness_team_list.Add(sv_item);
		}
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		ushort select_speediness_team_list_count = (ushort)select_speediness_team_list.Count;
		writer.write_short(select_speediness_team_list_count);
		for (int i = 0; i < select_speediness_team_list_count; ++i)
		{
			select_speediness_team_list sv_item = select_speediness_team_list[i];
			sv_item.toBinary( writer );
		}
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
