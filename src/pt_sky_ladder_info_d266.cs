/*
 * Moves eight signed ints, from rank through times, between fields and bytes; fromBinary reads
 * them in exactly the order toBinary writes them, so inserting or reordering a field must be done
 * in both methods at once.
 */
using st.net.NetBase;

public class pt_sky_ladder_info_d266:Pt
{
	public int rank;
	public int total;
	public int win;
	public int lose;
	public int score;
	public int max_score;
	public int reward_time;
	public int times;

	/***** function region start ******/
	public pt_sky_ladder_info_d266():base()
	{
		Id = 53862;
	}
	public override Pt createNew()
	{
		return new pt_sky_ladder_info_d266();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary); 
		
		// These fields are signed, so Read_int is used and negative values survive the round trip.
		rank = reader.Read_int();
		
		total = reader.Read_int();
		
		win = reader.Read_int();
		
		lose = reader.Read_int();
		
		score = reader.Read_int();
		
		max_score = reader.Read_int();
		
		reward_time = reader.Read_int();
		
		times = reader.Read_int();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		
		writer.write_int(rank);
		
		writer.write_int(total);
		
		writer.write_int(win);
		
		writer.write_int(lose);
		
		writer.write_int(score);
		
		writer.write_int(max_score);
		
		writer.write_int(reward_time);
		
		writer.write_int(times);
		
		return writer.data;
	}//end of function 'toBinary'
	/***** function region end ******/

}
