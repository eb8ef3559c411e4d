/// <summary>
/// Defines message classes that each derive from st.net.NetBase.Pt, set a fixed Id in the
/// constructor, and turn their public fields into bytes and back. Decoding creates a fresh
/// ByteReader, stores it in the inherited reader field, and reads the fields in a fixed order.
/// Encoding creates a fresh ByteWriter in the inherited writer field, writes the same fields in the
/// same order, and returns the writer's data. Each list goes on the wire as a ushort count followed
/// by that many elements. Nested record types read or write themselves against the same reader or
/// writer, so the position simply advances through them.
/// </summary>
public class pt_challenger_reflush_d22b : st.net.NetBase.Pt {
	//挑战者刷新信息包
	public System.Collections.Generic.List<st.net.NetBase.challenge_list> challengers = new System.Collections.Generic.List<st.net.NetBase.challenge_list>();

	/// <summary>
	/// The constructor only sets Id. Neither fromBinary nor toBinary touches Id, so a decoded
	/// message keeps the value set here.
	/// </summary>
	public pt_challenger_reflush_d22b(){
		Id = 53803;
	}

	/// <summary>
	/// Returns a new blank instance with this class's Id and empty lists. It does not copy this
	/// instance's fields, so the caller must fill it, for example through fromBinary.
	/// </summary>
	public override st.net.NetBase.Pt createNew(){
		return new pt_challenger_reflush_d22b();
	}

	/// <summary>
	/// The input must begin with the ushort element count. A count of 0 leaves challengers empty
	/// and reads nothing more. Each element decodes itself from the same reader, so the elements
	/// are consumed strictly one after another.
	/// </summary>
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);

		ushort size_challengers = reader.Read_ushort ();
		// The list is replaced rather than cleared. Decoding twice into one instance therefore
		// never piles up entries, and any reference to the old list keeps its old contents.
		challengers = new System.Collections.Generic.List<st.net.NetBase.challenge_list>();
		for(int i=0; i<size_challengers; i++){
			st.net.NetBase.challenge_list tmp_challenger = new st.net.NetBase.challenge_list();
			tmp_challenger.fromBinary(reader);
			challengers.Add (tmp_challenger);
		}
	}

	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();

		// The count is cast to ushort, and the loop below runs to that cast value, so the prefix
		// always matches the number of elements written. With 65537 entries the cast gives 1, and
		// only challengers[0] would be sent.
		ushort size_challengers = (ushort)challengers.Count;
		writer.write_short(size_challengers);
		for(int i=0; i<size_challengers; i++){
			st.net.NetBase.challenge_list tmp_challenger = challengers[i];
			// Each element appends its own bytes to the shared writer, so the order of the list is
			// the order on the wire.
			tmp_challenger.toBinary(writer);
		}

		// The result holds only what this call wrote, because writer was replaced with a new
		// ByteWriter at the start of toBinary.
		return writer.data;
	}
} 
public class pt_chapter_config_info_d501 : st.net.NetBase.Pt {
	//返回章节数量
	public int chapter_num1;
	public int chapter_num2;
	public int chapter_num3;
	public pt_chapter_config_info_d501(){
		Id = 54529;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_chapter_config_info_d501();
	}
	/// <summary>
	/// Reads three ints in field order. The sender must write them in the same order, or the values
	/// land in the wrong fields.
	/// </summary>
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		chapter_num1 = reader.Read_int ();
		chapter_num2 = reader.Read_int ();
		chapter_num3 = reader.Read_int ();
	}
	/// <summary>
	/// Mirrors fromBinary exactly: chapter_num1, then 2, then 3, with no count or separator between
	/// them.
	/// </summary>
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter ();
		writer.write_int(chapter_num1);
		writer.write_int(chapter_num2);
		writer.write_int(chapter_num3);
		return writer.data;
	}
} 
public class pt_chapter_info_d502 : st.net.NetBase.Pt {
	//今日已经完成的章节id
	public int chapterid;
	//今日已经完成的章节id编号
	public System.Collections.Generic.List<uint> chapt_num = new System.Collections.Generic.List<uint>();
	public pt_chapter_info_d502(){
		Id = 54530;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_chapter_info_d502();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// chapterid comes first and has a fixed width, so the list's ushort count follows directly
		// after it.
		chapterid = reader.Read_int ();
		ushort size_chapt_num = reader.Read_ushort ();
		chapt_num = new System.Collections.Generic.List<uint>();
		for(int i=0; i<size_chapt_num; i++){
			uint tmp_chapt_num = reader.Read_uint();
			chapt_num.Add (tmp_chapt_num);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(chapterid);
		ushort size_chapt_num = (ushort)chapt_num.Count;
		// The count is cast to ushort, so a list longer than 65535 entries wraps. The loop bound
		// uses the same cast value, so the count and the entries still agree.
		writer.write_short(size_chapt_num);
		for(int i=0; i<size_chapt_num; i++){
			uint tmp_chapt_num = chapt_num[i];
			// Each uint entry is passed to write_int, which is the counterpart of the Read_uint
			// call in fromBinary.
			writer.write_int(tmp_chapt_num);
		}
		return writer.data;
	}
} 
public class pt_climb_tower_data_d252 : st.net.NetBase.Pt {
	//爬塔数据
	public ushort curr_tower;
	public ushort max_tower;
	public ushort rank;
	public byte times;
	//爬塔信息
	public System.Collections.Generic.List<st.net.NetBase.climb_tower_first_reward> rewards = new System.Collections.Generic.List<st.net.NetBase.climb_tower_first_reward>();
	public pt_climb_tower_data_d252(){
		Id = 53842;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_climb_tower_data_d252();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// The wire order is curr_tower, max_tower, rank, times, then the rewards count. Reordering
		// these reads shifts every later field.
		curr_tower = reader.Read_ushort ();
		max_tower = reader.Read_ushort ();
		rank = reader.Read_ushort ();
		// times is a single byte, read between rank and the rewards count, so the count starts
		// right after it.
		times = reader.Read_byte ();
		ushort size_rewards = reader.Read_ushort ();
		rewards = new System.Collections.Generic.List<st.net.NetBase.climb_tower_first_reward>();
		for(int i=0; i<size_rewards; i++){
			st.net.NetBase.climb_tower_first_reward tmp_reward = new st.net.NetBase.climb_tower_first_reward();
			tmp_reward.fromBinary(reader);
			rewards.Add (tmp_reward);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// The three ushort fields go through write_short in the same order fromBinary reads them.
		writer.write_short(curr_tower);
		writer.write_short(max_tower);
		writer.write_short(rank);
		// write_byte matches the Read_byte in fromBinary. Writing times any wider would misalign
		// the rewards count that follows.
		writer.write_byte(times);
		ushort size_rewards = (ushort)rewards.Count;
		writer.write_short(size_rewards);
		for(int i=0; i<size_rewards; i++){
			st.net.NetBase.climb_tower_first_reward tmp_reward = rewards[i];
			tmp_reward.toBinary(writer);
		}
		return writer.data;
	}
} 
public class pt_climb_tower_fast_d254 : st.net.NetBase.Pt {
	//快速爬塔
	public ushort tower_id;
	public System.Collections.Generic.List<st.net.NetBase.item_list> items = new System.Collections.Generic.List<st.net.NetBase.item_list>();
	public pt_climb_tower_fast_d254(){
		Id = 53844;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_climb_tower_fast_d254();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// tower_id precedes the items count. Each item_list element then decodes itself from the
		// same reader.
		tower_id = reader.Read_ushort ();
		ushort size_items = reader.Read_ushort ();
		items = new System.Collections.Generic.List<st.net.NetBase.item_list>();
		for(int i=0; i<size_items; i++){
			st.net.NetBase.item_list tmp_item = new st.net.NetBase.item_list();
			tmp_item.fromBinary(reader);
			items.Add (tmp_item);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Writes tower_id, then the ushort item count and each item. This is the reverse of
		// fromBinary.
		writer.write_short(tower_id);
		ushort size_items = (ushort)items.Count;
		writer.write_short(size_items);
		for(int i=0; i<size_items; i++){
			st.net.NetBase.item_list tmp_item = items[i];
			tmp_item.toBinary(writer);
		}
		return writer.data;
	}
} 
public class pt_climb_tower_first_reward_d255 : st.net.NetBase.Pt {
	//首次爬塔奖励
	public ushort tower_id;
	public pt_climb_tower_first_reward_d255(){
		Id = 53845;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_climb_tower_first_reward_d255();
	}
	/// <summary>
	/// The whole body is one ushort. Nothing is read after it, so any further bytes in binary are
	/// ignored.
	/// </summary>
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		tower_id = reader.Read_ushort ();
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Produces only the bytes of the single tower_id value.
		writer.write_short(tower_id);
		return writer.data;
	}
} 
public class pt_consume_rank_info_d409 : st.net.NetBase.Pt {
	//万人行礼玩家响应
	public ushort rank;
	public System.Collections.Generic.List<st.net.NetBase.consume_rank_list> consume_rank_list = new System.Collections.Generic.List<st.net.NetBase.consume_rank_list>();
	public pt_consume_rank_info_d409(){
		Id = 54281;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_consume_rank_info_d409();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// rank is read before the list count. An empty list still takes up its count, written as
		// 0.
		rank = reader.Read_ushort ();
		ushort size_consume_rank_list = reader.Read_ushort ();
		consume_rank_list = new System.Collections.Generic.List<st.net.NetBase.consume_rank_list>();
		for(int i=0; i<size_consume_rank_list; i++){
			st.net.NetBase.consume_rank_list tmp_consume_rank_list = new st.net.NetBase.consume_rank_list();
			tmp_consume_rank_list.fromBinary(reader);
			consume_rank_list.Add (tmp_consume_rank_list);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Writes rank, then the count, then each consume_rank_list element in list order.
		writer.write_short(rank);
		ushort size_consume_rank_list = (ushort)consume_rank_list.Count;
		writer.write_short(size_consume_rank_list);
		for(int i=0; i<size_consume_rank_list; i++){
			st.net.NetBase.consume_rank_list tmp_consume_rank_list = consume_rank_list[i];
			tmp_consume_rank_list.toBinary(writer);
		}
		return writer.data;
	}
} 
public class pt_copy_rewards_info_d173 : st.net.NetBase.Pt {
	//副本奖励返回协议
	public System.Collections.Generic.List<st.net.NetBase.item_list> item_list = new System.Collections.Generic.List<st.net.NetBase.item_list>();
	public pt_copy_rewards_info_d173(){
		Id = 53619;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_copy_rewards_info_d173();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// The body is just a counted list of item_list records with no leading fields.
		ushort size_item_list = reader.Read_ushort ();
		item_list = new System.Collections.Generic.List<st.net.NetBase.item_list>();
		for(int i=0; i<size_item_list; i++){
			st.net.NetBase.item_list tmp_item_list = new st.net.NetBase.item_list();
			tmp_item_list.fromBinary(reader);
			item_list.Add (tmp_item_list);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// The cast to ushort sets both the prefix and the loop bound, so these two never disagree.
		ushort size_item_list = (ushort)item_list.Count;
		writer.write_short(size_item_list);
		for(int i=0; i<size_item_list; i++){
			st.net.NetBase.item_list tmp_item_list = item_list[i];
			tmp_item_list.toBinary(writer);
		}
		return writer.data;
	}
} 
public class pt_copy_time_rewards_d411 : st.net.NetBase.Pt {
	//限时副本进度奖励反馈
	public uint copy_time;
	public System.Collections.Generic.List<uint> copy_time_rewards_list = new System.Collections.Generic.List<uint>();
	public pt_copy_time_rewards_d411(){
		Id = 54289;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_copy_time_rewards_d411();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// copy_time, a uint, comes first, followed by the counted uint list.
		copy_time = reader.Read_uint ();
		ushort size_copy_time_rewards_list = reader.Read_ushort ();
		copy_time_rewards_list = new System.Collections.Generic.List<uint>();
		for(int i=0; i<size_copy_time_rewards_list; i++){
			uint tmp_copy_time_rewards_list = reader.Read_uint();
			copy_time_rewards_list.Add (tmp_copy_time_rewards_list);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Both copy_time and the list entries are uint values written with write_int, matching the
		// Read_uint calls on decode.
		writer.write_int(copy_time);
		ushort size_copy_time_rewards_list = (ushort)copy_time_rewards_list.Count;
		writer.write_short(size_copy_time_rewards_list);
		for(int i=0; i<size_copy_time_rewards_list; i++){
			uint tmp_copy_time_rewards_list = copy_time_rewards_list[i];
			writer.write_int(tmp_copy_time_rewards_list);
		}
		return writer.data;
	}
} 
public class pt_copy_times_d206 : st.net.NetBase.Pt {
	//副本挑战次数信息
	public System.Collections.Generic.List<st.net.NetBase.copy_times> copys = new System.Collections.Generic.List<st.net.NetBase.copy_times>();
	public System.Collections.Generic.List<uint> passed = new System.Collections.Generic.List<uint>();
	public pt_copy_times_d206(){
		Id = 53766;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_copy_times_d206();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// Two counted lists follow each other. copys is read first, and its elements must be fully
		// consumed before the passed count can be read.
		ushort size_copys = reader.Read_ushort ();
		copys = new System.Collections.Generic.List<st.net.NetBase.copy_times>();
		for(int i=0; i<size_copys; i++){
			st.net.NetBase.copy_times tmp_copy = new st.net.NetBase.copy_times();
			tmp_copy.fromBinary(reader);
			copys.Add (tmp_copy);
		}
		// The passed count starts right after the last copy_times element. If copy_times reads a
		// different width than its toBinary writes, this count is read from the wrong place.
		ushort size_passed = reader.Read_ushort ();
		passed = new System.Collections.Generic.List<uint>();
		for(int i=0; i<size_passed; i++){
			uint tmp_passed = reader.Read_uint();
			passed.Add (tmp_passed);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Writes the copys list first, then the passed list, each with its own ushort count.
		// Swapping the blocks would break decoding in fromBinary.
		ushort size_copys = (ushort)copys.Count;
		writer.write_short(size_copys);
		for(int i=0; i<size_copys; i++){
			st.net.NetBase.copy_times tmp_copy = copys[i];
			tmp_copy.toBinary(writer);
		}
		ushort size_passed = (ushort)passed.Count;
		writer.write_short(size_passed);
		for(int i=0; i<size_passed; i++){
			uint tmp_passed = passed[i];
			writer.write_int(tmp_passed);
		}
		return writer.data;
	}
} 
public class pt_create_usr_list_a107 : st.net.NetBase.Pt {
	//指定帐号的创建角色列表
	public System.Collections.Generic.List<st.net.NetBase.create_usr_info> usr_list = new System.Collections.Generic.List<st.net.NetBase.create_usr_info>();
	public pt_create_usr_list_a107(){
		Id = 41223;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_create_usr_list_a107();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// The body is one counted list of create_usr_info records. A count of 0 gives an empty
		// usr_list.
		ushort size_usr_list = reader.Read_ushort ();
		usr_list = new System.Collections.Generic.List<st.net.NetBase.create_usr_info>();
		for(int i=0; i<size_usr_list; i++){
			st.net.NetBase.create_usr_info tmp_create_usr_info = new st.net.NetBase.create_usr_info();
			tmp_create_usr_info.fromBinary(reader);
			usr_list.Add (tmp_create_usr_info);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Each create_usr_info appends itself to the shared writer after the ushort count.
		ushort size_usr_list = (ushort)usr_list.Count;
		writer.write_short(size_usr_list);
		for(int i=0; i<size_usr_list; i++){
			st.net.NetBase.create_usr_info tmp_create_usr_info = usr_list[i];
			tmp_create_usr_info.toBinary(writer);
		}
		return writer.data;
	}
} 
public class pt_crusade_task_d424 : st.net.NetBase.Pt {
	//远征任务返回协议
	public uint crusade_task_time;
	public System.Collections.Generic.List<st.net.NetBase.crusade_task_list> crusade_task_info = new System.Collections.Generic.List<st.net.NetBase.crusade_task_list>();
	public pt_crusade_task_d424(){
		Id = 54308;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_crusade_task_d424();
	}
	public override void fromBinary(byte[] binary){
		// The wire order differs from the order the fields are declared in: the counted
		// crusade_task_info list comes first and crusade_task_time last.
		reader = new st.net.NetBase.ByteReader (binary);
		ushort size_crusade_task_info = reader.Read_ushort ();
		crusade_task_info = new System.Collections.Generic.List<st.net.NetBase.crusade_task_list>();
		for(int i=0; i<size_crusade_task_info; i++){
			st.net.NetBase.crusade_task_list tmp_crusade_task_info = new st.net.NetBase.crusade_task_list();
			tmp_crusade_task_info.fromBinary(reader);
			crusade_task_info.Add (tmp_crusade_task_info);
		}
		// crusade_task_time can only be read after every list element has been consumed, because
		// its position depends on how many bytes those elements took.
		crusade_task_time = reader.Read_uint ();
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		ushort size_crusade_task_info = (ushort)crusade_task_info.Count;
		writer.write_short(size_crusade_task_info);
		for(int i=0; i<size_crusade_task_info; i++){
			st.net.NetBase.crusade_task_list tmp_crusade_task_info = crusade_task_info[i];
			tmp_crusade_task_info.toBinary(writer);
		}
		// Written after the list to match fromBinary. Moving this write ahead of the list would
		// break decoding on the other side.
		writer.write_int(crusade_task_time);
		return writer.data;
	}
} 
public class pt_dart_activity_state_d152 : st.net.NetBase.Pt {
	//飙车押镖信息
	public uint activity_state;
	public System.Collections.Generic.List<st.net.NetBase.activity_id_list> activity_id_list = new System.Collections.Generic.List<st.net.NetBase.activity_id_list>();
	public pt_dart_activity_state_d152(){
		Id = 53586;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_dart_activity_state_d152();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// activity_state, a uint, precedes the counted activity_id_list records.
		activity_state = reader.Read_uint ();
		ushort size_activity_id_list = reader.Read_ushort ();
		activity_id_list = new System.Collections.Generic.List<st.net.NetBase.activity_id_list>();
		for(int i=0; i<size_activity_id_list; i++){
			st.net.NetBase.activity_id_list tmp_activity_id_list = new st.net.NetBase.activity_id_list();
			tmp_activity_id_list.fromBinary(reader);
			activity_id_list.Add (tmp_activity_id_list);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Writes activity_state, then the count, then each element, the same order fromBinary
		// uses.
		writer.write_int(activity_state);
		ushort size_activity_id_list = (ushort)activity_id_list.Count;
		writer.write_short(size_activity_id_list);
		for(int i=0; i<size_activity_id_list; i++){
			st.net.NetBase.activity_id_list tmp_activity_id_list = activity_id_list[i];
			tmp_activity_id_list.toBinary(writer);
		}
		return writer.data;
	}
} 
public class pt_dart_pos_d156 : st.net.NetBase.Pt {
	//押镖路线反馈
	public uint pos_x;
	public uint pos_y;
	public uint pos_z;
	public pt_dart_pos_d156(){
		Id = 53590;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_dart_pos_d156();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// Reads the coordinates in the order x, y, z. All three are uint values, so no negative
		// coordinate can be carried.
		pos_x = reader.Read_uint ();
		pos_y = reader.Read_uint ();
		pos_z = reader.Read_uint ();
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Writes x, y, z in the order fromBinary reads them, with nothing between them.
		writer.write_int(pos_x);
		writer.write_int(pos_y);
		writer.write_int(pos_z);
		return writer.data;
	}
} 
public class pt_dart_time_d157 : st.net.NetBase.Pt {
	//活动押镖剩余时间反馈
	public uint dart_time;
	public pt_dart_time_d157(){
		Id = 53591;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_dart_time_d157();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// The body is a single uint.
		dart_time = reader.Read_uint ();
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		writer.write_int(dart_time);
		return writer.data;
	}
} 
public class pt_del_guild_storehouse_item_d427 : st.net.NetBase.Pt {
	//删除仓库物品返回协议
	public System.Collections.Generic.List<uint> del_guild_storehouse_item_list = new System.Collections.Generic.List<uint>();
	public pt_del_guild_storehouse_item_d427(){
		Id = 54311;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_del_guild_storehouse_item_d427();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// The body is one counted list of uint values. A count of 0 yields an empty list.
		ushort size_del_guild_storehouse_item_list = reader.Read_ushort ();
		del_guild_storehouse_item_list = new System.Collections.Generic.List<uint>();
		for(int i=0; i<size_del_guild_storehouse_item_list; i++){
			uint tmp_del_guild_storehouse_item_list = reader.Read_uint();
			del_guild_storehouse_item_list.Add (tmp_del_guild_storehouse_item_list);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// The count and the loop bound both come from the ushort cast, so the decoder reads
		// exactly the entries written.
		ushort size_del_guild_storehouse_item_list = (ushort)del_guild_storehouse_item_list.Count;
		writer.write_short(size_del_guild_storehouse_item_list);
		for(int i=0; i<size_del_guild_storehouse_item_list; i++){
			uint tmp_del_guild_storehouse_item_list = del_guild_storehouse_item_list[i];
			writer.write_int(tmp_del_guild_storehouse_item_list);
		}
		return writer.data;
	}
} 
public class pt_del_mail_d20d : st.net.NetBase.Pt {
	//删除邮件
	public System.Collections.Generic.List<st.net.NetBase.id_list> mails = new System.Collections.Generic.List<st.net.NetBase.id_list>();
	public pt_del_mail_d20d(){
		Id = 53773;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_del_mail_d20d();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// Each mail entry is an id_list record that decodes itself from the shared reader.
		ushort size_mails = reader.Read_ushort ();
		mails = new System.Collections.Generic.List<st.net.NetBase.id_list>();
		for(int i=0; i<size_mails; i++){
			st.net.NetBase.id_list tmp_id = new st.net.NetBase.id_list();
			tmp_id.fromBinary(reader);
			mails.Add (tmp_id);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Writes the ushort count, then every id_list element in list order.
		ushort size_mails = (ushort)mails.Count;
		writer.write_short(size_mails);
		for(int i=0; i<size_mails; i++){
			st.net.NetBase.id_list tmp_id = mails[i];
			tmp_id.toBinary(writer);
		}
		return writer.data;
	}
} 
public class pt_delete_usr_a109 : st.net.NetBase.Pt {
	//删除角色
	public ulong uid;
	public pt_delete_usr_a109(){
		Id = 41225;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_delete_usr_a109();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// The body is a single ulong, read with Read_ulong.
		uid = reader.Read_ulong ();
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// write_long receives the ulong uid, the counterpart of Read_ulong in fromBinary.
		writer.write_long(uid);
		return writer.data;
	}
} 
public class pt_demage_broadcast_d29d : st.net.NetBase.Pt {
	//副本伤害广播
	public uint all_demage;
	public System.Collections.Generic.List<st.net.NetBase.demage_list> infos = new System.Collections.Generic.List<st.net.NetBase.demage_list>();
	public pt_demage_broadcast_d29d(){
		Id = 53917;
	}
	public override st.net.NetBase.Pt createNew(){
		return new pt_demage_broadcast_d29d();
	}
	public override void fromBinary(byte[] binary){
		reader = new st.net.NetBase.ByteReader (binary);
		// all_demage, a uint, precedes the counted list of demage_list records.
		all_demage = reader.Read_uint ();
		ushort size_infos = reader.Read_ushort ();
		infos = new System.Collections.Generic.List<st.net.NetBase.demage_list>();
		for(int i=0; i<size_infos; i++){
			st.net.NetBase.demage_list tmp_demage = new st.net.NetBase.demage_list();
			tmp_demage.fromBinary(reader);
			infos.Add (tmp_demage);
		}
	}
	public override byte[] toBinary(){
		writer = new st.net.NetBase.ByteWriter();
		// Writes all_demage, then the ushort count, then each demage_list element, the same order
		// fromBinary reads them.
		writer.write_int(all_demage);
		ushort size_infos = (ushort)infos.Count;
		writer.write_short(size_infos);
		for(int i=0; i<size_infos; i++){
			st.net.NetBase.demage_list tmp_demage = infos[i];
			tmp_demage.toBinary(writer);
		}
		return writer.data;
	}
} 
