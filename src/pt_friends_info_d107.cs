/*
 * Holds a friend list, an enemy list and two like counters. The layout is a ushort count and that
 * many friends_info records, then a ushort count and that many enemy_info records, then
 * by_thumb_up and thumb_up. toBinary writes exactly this sequence, and every nested record
 * advances the same reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_friends_info_d107 : Pt
{
	public List<friends_info> friends_info = new List<friends_info>();	//好友
	public List<enemy_info> enemy_info = new List<enemy_info>();	//仇人
	public ushort by_thumb_up;	//自己被点赞的次数
	public ushort thumb_up;	//今天已点赞的次数

	public pt_friends_info_d107() { Id = 53511; }
	public override Pt createNew() { return new pt_friends_info_d107(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort friends_info_count = reader.Read_ushort();
		friends_info = new List<friends_info>();
		for (int i = 0; i < friends_info_count; ++i) { friends_info sv_item = new friends_info(); sv_item.fromBinary(reader); friends_info.Add(sv_item); }
		ushort enemy_info_count = reader.Read_ushort();
		enemy_info = new List<enemy_info>();
		for (int i = 0; i < enemy_info_count; ++i) { enemy_info sv_item = new enemy_info(); sv_item.fromBinary(reader); enemy_info.Add(sv_item); }
		// These counters come after both lists, so they land right only if each nested record
		// consumed exactly its own bytes.
		by_thumb_up = reader.Read_ushort();
		thumb_up = reader.Read_ushort();
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Above 65535 the cast wraps; 65536 friends would be written as count 0 with no records.
		ushort friends_info_count = (ushort)friends_info.Count;
		writer.write_short(friends_info_count);
		for (int i = 0; i < friends_info_count; ++i) friends_info[i].toBinary(writer);
		ushort enemy_info_count = (ushort)enemy_info.Count;
		writer.write_short(enemy_info_count);
		for (int i = 0; i < enemy_info_count; ++i) enemy_info[i].toBinary(writer);
		writer.write_short(by_thumb_up);
		writer.write_short(thumb_up);
		return writer.data;
	}
}
