/// <summary>
/// Defines network message classes that turn a message's fields into a byte array and back, each
/// extending st.net.NetBase.Pt and working through the inherited reader and writer fields. Each
/// class sets its numeric Id in the constructor, and createNew returns a fresh instance of the same
/// class. fromBinary reads fields from the start of the byte array in a fixed order, and toBinary
/// writes them in the same order, so the two methods of a class must always change together. A list
/// is sent as a ushort count followed by its entries; list elements of NetBase types read from and
/// write to the shared reader or writer themselves.
/// </summary>
public class pt_growth_bible_info_d178 : st.net.NetBase.Pt {
/// <summary>
/// Never null after construction or after fromBinary, because fromBinary replaces it with a new
/// list before filling it.
/// </summary>
public System.Collections.Generic.List<st.net.NetBase.growth_bible_info> growth_bible_info = new System.Collections.Generic.List<st.net.NetBase.growth_bible_info>();
/// <summary>
/// Written in hexadecimal, 53624 is 0xD178, which matches the class-name suffix; the other classes
/// here follow the same pattern.
/// </summary>
public pt_growth_bible_info_d178()
{
	Id = 53624;
}
/// <summary>
/// Returns a new, empty instance of this exact class, whose constructor has already set its Id;
/// this instance is not copied into it.
/// </summary>
public override st.net.NetBase.Pt createNew()
{
	return new pt_growth_bible_info_d178();
}
/// <summary>
/// Creates a new reader over the whole array and reads a count followed by that many entries; any
/// bytes left after the last entry are ignored.
/// </summary>
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	// The count prefix is read first because it sets how many entries the loop below decodes; a
	// count of zero leaves the list empty.
	ushort length7 = reader.Read_ushort();
	// A new list is made so a reused instance does not keep entries from an earlier message.
	growth_bible_info = new System.Collections.Generic.List<st.net.NetBase.growth_bible_info>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.growth_bible_info item1 = new st.net.NetBase.growth_bible_info();
		// Each entry decodes itself from the same reader, so it continues where the previous entry
		// stopped; an entry that reads too few or too many bytes shifts every entry after it.
		item1.fromBinary(reader);
		growth_bible_info.Add(item1);
	}
}
/// <summary>
/// Builds a new writer on each call, so repeated calls encode the list's current contents from
/// scratch rather than appending to an earlier result.
/// </summary>
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	// The list must hold at most 65535 entries, because the count goes on the wire as a ushort and
	// fromBinary uses that value as its loop bound.
	ushort length7 = (ushort)growth_bible_info.Count;
	writer.write_short(length7);
	// The loop is bounded by the cast count rather than by Count, so exactly as many entries are
	// written as the prefix announces.
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.growth_bible_info item1 = growth_bible_info[i0];
		item1.toBinary(writer);
	}

	// Returns the writer's accumulated bytes, laid out in the order in which fromBinary expects to
	// read them.
	return writer.data;
} 
}

/// <summary>
/// Fixed layout: a ushort, a uint, then a ushort, with no count prefix because there is no list.
/// </summary>
public class pt_guild_angel_d42e : st.net.NetBase.Pt {
public ushort angel_lev;
public uint angel_exp;
public ushort angel_time;
public pt_guild_angel_d42e()
{
	Id = 54318;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_angel_d42e();
}
/// <summary>
/// The read order must match the write order in toBinary exactly, because the fields carry no tags
/// and are identified only by their position.
/// </summary>
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	angel_lev = reader.Read_ushort();

	angel_exp = reader.Read_uint();

	angel_time = reader.Read_ushort();

}
/// <summary>
/// Each field goes through the writer method used for its width, write_short for the ushort fields
/// and write_int for the uint field, mirroring the reads in fromBinary.
/// </summary>
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	writer.write_short(angel_lev);
	writer.write_int(angel_exp);
	writer.write_short(angel_time);

	return writer.data;
} 
}

/// <summary>
/// Holds a single uint field, so its encoded form is just that one value.
/// </summary>
public class pt_guild_call_upon_broadcast_d194 : st.net.NetBase.Pt {
public uint call_upon_id;
public pt_guild_call_upon_broadcast_d194()
{
	Id = 53652;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_call_upon_broadcast_d194();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	call_upon_id = reader.Read_uint();

}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	writer.write_int(call_upon_id);

	return writer.data;
} 
}

/// <summary>
/// Same count-then-entries layout as the first class, with guild_copy_info elements that decode
/// themselves from the shared reader.
/// </summary>
public class pt_guild_ex_copy_list_d431 : st.net.NetBase.Pt {
public System.Collections.Generic.List<st.net.NetBase.guild_copy_info> guild_copy_info = new System.Collections.Generic.List<st.net.NetBase.guild_copy_info>();
public pt_guild_ex_copy_list_d431()
{
	Id = 54321;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_ex_copy_list_d431();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	// A zero count produces an empty list; the count is not checked against the number of bytes
	// that remain.
	ushort length7 = reader.Read_ushort();
	guild_copy_info = new System.Collections.Generic.List<st.net.NetBase.guild_copy_info>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_copy_info item1 = new st.net.NetBase.guild_copy_info();
		item1.fromBinary(reader);
		guild_copy_info.Add(item1);
	}
}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	ushort length7 = (ushort)guild_copy_info.Count;
	writer.write_short(length7);
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_copy_info item1 = guild_copy_info[i0];
		item1.toBinary(writer);
	}

	return writer.data;
} 
}

/// <summary>
/// Holds a single uint field, encoded with write_int and read back with Read_uint.
/// </summary>
public class pt_guild_impeach_president_d180 : st.net.NetBase.Pt {
public uint guild_impeach_president_poll;
public pt_guild_impeach_president_d180()
{
	Id = 53632;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_impeach_president_d180();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	guild_impeach_president_poll = reader.Read_uint();

}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	writer.write_int(guild_impeach_president_poll);

	return writer.data;
} 
}

/// <summary>
/// Holds a single uint field, wave_number, so encoding and decoding each take one call.
/// </summary>
public class pt_guild_invasion_monster_d529 : st.net.NetBase.Pt {
public uint wave_number;
public pt_guild_invasion_monster_d529()
{
	Id = 54569;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_invasion_monster_d529();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	wave_number = reader.Read_uint();

}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	writer.write_int(wave_number);

	return writer.data;
} 
}

/// <summary>
/// A count-prefixed list of guild_member_list entries, with no fields before or after it.
/// </summary>
public class pt_guild_member_info_d112 : st.net.NetBase.Pt {
public System.Collections.Generic.List<st.net.NetBase.guild_member_list> guild_member_list = new System.Collections.Generic.List<st.net.NetBase.guild_member_list>();
public pt_guild_member_info_d112()
{
	Id = 53522;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_member_info_d112();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	ushort length7 = reader.Read_ushort();
	guild_member_list = new System.Collections.Generic.List<st.net.NetBase.guild_member_list>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_member_list item1 = new st.net.NetBase.guild_member_list();
		item1.fromBinary(reader);
		guild_member_list.Add(item1);
	}
}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	ushort length7 = (ushort)guild_member_list.Count;
	writer.write_short(length7);
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_member_list item1 = guild_member_list[i0];
		item1.toBinary(writer);
	}

	return writer.data;
} 
}

/// <summary>
/// Holds a single uint field, post_id.
/// </summary>
public class pt_guild_post_d171 : st.net.NetBase.Pt {
public uint post_id;
public pt_guild_post_d171()
{
	Id = 53617;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_post_d171();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	post_id = reader.Read_uint();

}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	writer.write_int(post_id);

	return writer.data;
} 
}

/// <summary>
/// The field is named reds even though its element type is guild_red_list; the wire layout is a
/// count followed by that many entries.
/// </summary>
public class pt_guild_red_info_d283 : st.net.NetBase.Pt {
public System.Collections.Generic.List<st.net.NetBase.guild_red_list> reds = new System.Collections.Generic.List<st.net.NetBase.guild_red_list>();
public pt_guild_red_info_d283()
{
	Id = 53891;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_red_info_d283();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	ushort length7 = reader.Read_ushort();
	reds = new System.Collections.Generic.List<st.net.NetBase.guild_red_list>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_red_list item1 = new st.net.NetBase.guild_red_list();
		item1.fromBinary(reader);
		reds.Add(item1);
	}
}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	ushort length7 = (ushort)reds.Count;
	writer.write_short(length7);
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_red_list item1 = reds[i0];
		item1.toBinary(writer);
	}

	return writer.data;
} 
}

/// <summary>
/// Layout: a count-prefixed list of plain uints, then two more uints, so the list is not the last
/// thing in the message.
/// </summary>
public class pt_guild_sign_info_d425 : st.net.NetBase.Pt {
public System.Collections.Generic.List<uint> guild_sign_rewards = new System.Collections.Generic.List<uint>();
public uint guild_sign_players;
public uint guild_sign_state;
public pt_guild_sign_info_d425()
{
	Id = 54309;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_sign_info_d425();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	// The count applies to the reward list alone; once the loop has read that many uints, the next
	// two values are the scalar fields.
	ushort length7 = reader.Read_ushort();
	guild_sign_rewards = new System.Collections.Generic.List<uint>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		// The list elements are plain numbers read straight from the reader, not objects that
		// decode themselves.
		uint item1 = reader.Read_uint();
		guild_sign_rewards.Add(item1);
	}
	// These two scalars can only be read correctly after the whole list has been read, because
	// their position depends on its length; with 3 rewards they come right after the count and
	// three uints.
	guild_sign_players = reader.Read_uint();

	guild_sign_state = reader.Read_uint();

}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	// As in the other list messages, the reward list must hold at most 65535 entries for the count
	// prefix to describe it.
	ushort length7 = (ushort)guild_sign_rewards.Count;
	writer.write_short(length7);
	for (int i0 = 0; i0 < length7; ++i0)
	{
		uint item1 = guild_sign_rewards[i0];
		writer.write_int(item1);
	}
	// Written after the loop to match the read order in fromBinary.
	writer.write_int(guild_sign_players);
	writer.write_int(guild_sign_state);

	return writer.data;
} 
}

/// <summary>
/// Layout: one uint first, then a count-prefixed list of item_des entries.
/// </summary>
public class pt_guild_storehouse_info_d426 : st.net.NetBase.Pt {
public uint guild_integral;
public System.Collections.Generic.List<st.net.NetBase.item_des> guild_storehouse_info = new System.Collections.Generic.List<st.net.NetBase.item_des>();
public pt_guild_storehouse_info_d426()
{
	Id = 54310;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_storehouse_info_d426();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	// guild_integral comes before the count, so the count must be read second, not first.
	guild_integral = reader.Read_uint();

	ushort length7 = reader.Read_ushort();
	guild_storehouse_info = new System.Collections.Generic.List<st.net.NetBase.item_des>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.item_des item1 = new st.net.NetBase.item_des();
		item1.fromBinary(reader);
		guild_storehouse_info.Add(item1);
	}
}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	// The scalar is written before the count prefix, in the same order in which fromBinary reads
	// them.
	writer.write_int(guild_integral);
	ushort length7 = (ushort)guild_storehouse_info.Count;
	writer.write_short(length7);
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.item_des item1 = guild_storehouse_info[i0];
		item1.toBinary(writer);
	}

	return writer.data;
} 
}

/// <summary>
/// Four uints in a fixed order, with no list.
/// </summary>
public class pt_guild_task_d166 : st.net.NetBase.Pt {
public uint guild_task_reset_num;
public uint guild_task_star;
public uint guild_task_loop;
public uint guild_task_rewards_state;
public pt_guild_task_d166()
{
	Id = 53606;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_task_d166();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	// The order of these reads defines which wire value lands in which field; if two were swapped,
	// the values would be exchanged without any error.
	guild_task_reset_num = reader.Read_uint();

	guild_task_star = reader.Read_uint();

	guild_task_loop = reader.Read_uint();

	guild_task_rewards_state = reader.Read_uint();

}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	writer.write_int(guild_task_reset_num);
	writer.write_int(guild_task_star);
	writer.write_int(guild_task_loop);
	writer.write_int(guild_task_rewards_state);

	return writer.data;
} 
}

/// <summary>
/// Layout: a uint, a ulong, a uint, then a count-prefixed list of guild_team_copy_list entries.
/// </summary>
public class pt_guild_team_copy_info_d191 : st.net.NetBase.Pt {
public uint call_upon_id;
public ulong call_upon_uid;
public uint join_scene_id;
public System.Collections.Generic.List<st.net.NetBase.guild_team_copy_list> guild_team_copy_list = new System.Collections.Generic.List<st.net.NetBase.guild_team_copy_list>();
public pt_guild_team_copy_info_d191()
{
	Id = 53649;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_team_copy_info_d191();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	call_upon_id = reader.Read_uint();

	// call_upon_uid is the only 64-bit field in these messages; it is read with Read_ulong and
	// written with write_long, and each must pair with the other.
	call_upon_uid = reader.Read_ulong();

	join_scene_id = reader.Read_uint();

	// The list count is read only after all three header fields have been consumed.
	ushort length7 = reader.Read_ushort();
	guild_team_copy_list = new System.Collections.Generic.List<st.net.NetBase.guild_team_copy_list>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_team_copy_list item1 = new st.net.NetBase.guild_team_copy_list();
		item1.fromBinary(reader);
		guild_team_copy_list.Add(item1);
	}
}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	writer.write_int(call_upon_id);
	// Mirrors the Read_ulong call in fromBinary, so that the following join_scene_id lines up with
	// its read.
	writer.write_long(call_upon_uid);
	writer.write_int(join_scene_id);
	ushort length7 = (ushort)guild_team_copy_list.Count;
	writer.write_short(length7);
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_team_copy_list item1 = guild_team_copy_list[i0];
		item1.toBinary(writer);
	}

	return writer.data;
} 
}

/// <summary>
/// A count-prefixed list of get_success_list entries and nothing else.
/// </summary>
public class pt_guild_team_copy_succeed_d195 : st.net.NetBase.Pt {
public System.Collections.Generic.List<st.net.NetBase.get_success_list> get_success_list = new System.Collections.Generic.List<st.net.NetBase.get_success_list>();
public pt_guild_team_copy_succeed_d195()
{
	Id = 53653;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_team_copy_succeed_d195();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	// The prefix tells the loop how many get_success_list entries to decode in sequence from the
	// reader.
	ushort length7 = reader.Read_ushort();
	get_success_list = new System.Collections.Generic.List<st.net.NetBase.get_success_list>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.get_success_list item1 = new st.net.NetBase.get_success_list();
		item1.fromBinary(reader);
		get_success_list.Add(item1);
	}
}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	ushort length7 = (ushort)get_success_list.Count;
	writer.write_short(length7);
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.get_success_list item1 = get_success_list[i0];
		item1.toBinary(writer);
	}

	return writer.data;
} 
}

/// <summary>
/// A count-prefixed list of guild_team_list entries and nothing else.
/// </summary>
public class pt_guild_team_info_d192 : st.net.NetBase.Pt {
public System.Collections.Generic.List<st.net.NetBase.guild_team_list> guild_team_list = new System.Collections.Generic.List<st.net.NetBase.guild_team_list>();
public pt_guild_team_info_d192()
{
	Id = 53650;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guild_team_info_d192();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	// The entries are decoded in wire order and appended, so the list keeps the order of the
	// sender.
	ushort length7 = reader.Read_ushort();
	guild_team_list = new System.Collections.Generic.List<st.net.NetBase.guild_team_list>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_team_list item1 = new st.net.NetBase.guild_team_list();
		item1.fromBinary(reader);
		guild_team_list.Add(item1);
	}
}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	ushort length7 = (ushort)guild_team_list.Count;
	writer.write_short(length7);
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.guild_team_list item1 = guild_team_list[i0];
		item1.toBinary(writer);
	}

	return writer.data;
} 
}

/// <summary>
/// Holds a single uint field, can_num.
/// </summary>
public class pt_guildpoint_reward_d510 : st.net.NetBase.Pt {
public uint can_num;
public pt_guildpoint_reward_d510()
{
	Id = 54544;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_guildpoint_reward_d510();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	can_num = reader.Read_uint();

}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	writer.write_int(can_num);

	return writer.data;
} 
}

/// <summary>
/// Seven uints in the fixed order count, exp, lev, green, blue, purple, orange.
/// </summary>
public class pt_hang_up_gains_d273 : st.net.NetBase.Pt {
public uint count;
public uint exp;
public uint lev;
public uint green;
public uint blue;
public uint purple;
public uint orange;
public pt_hang_up_gains_d273()
{
	Id = 53875;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_hang_up_gains_d273();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	// Every field here is a uint of the same width, so a change in order would not change the
	// message length and would go unnoticed at the byte level.
	count = reader.Read_uint();

	exp = reader.Read_uint();

	lev = reader.Read_uint();

	green = reader.Read_uint();

	blue = reader.Read_uint();

	purple = reader.Read_uint();

	orange = reader.Read_uint();

}
public override byte[] toBinary()
{
	// The write order matches the read order in fromBinary field for field.
	writer = new st.net.NetBase.ByteWriter();
	writer.write_int(count);
	writer.write_int(exp);
	writer.write_int(lev);
	writer.write_int(green);
	writer.write_int(blue);
	writer.write_int(purple);
	writer.write_int(orange);

	return writer.data;
} 
}

/// <summary>
/// Layout: two uints, then a count-prefixed history list of happy_buy_list entries.
/// </summary>
public class pt_happy_buy_data_d538 : st.net.NetBase.Pt {
public uint my_buy;
public uint svr_num;
public System.Collections.Generic.List<st.net.NetBase.happy_buy_list> history = new System.Collections.Generic.List<st.net.NetBase.happy_buy_list>();
public pt_happy_buy_data_d538()
{
	Id = 54584;
}
public override st.net.NetBase.Pt createNew()
{
	return new pt_happy_buy_data_d538();
}
public override void fromBinary(byte[] binary)
{
	reader = new st.net.NetBase.ByteReader(binary);
	// my_buy and svr_num are read before the history count, matching their order in toBinary.
	my_buy = reader.Read_uint();

	svr_num = reader.Read_uint();

	// The history count follows the two scalars; a zero count leaves history empty.
	ushort length7 = reader.Read_ushort();
	history = new System.Collections.Generic.List<st.net.NetBase.happy_buy_list>();
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.happy_buy_list item1 = new st.net.NetBase.happy_buy_list();
		item1.fromBinary(reader);
		history.Add(item1);
	}
}
public override byte[] toBinary()
{
	writer = new st.net.NetBase.ByteWriter();
	writer.write_int(my_buy);
	writer.write_int(svr_num);
	// The history list must hold at most 65535 entries for the ushort count prefix to describe it.
	ushort length7 = (ushort)history.Count;
	writer.write_short(length7);
	for (int i0 = 0; i0 < length7; ++i0)
	{
		st.net.NetBase.happy_buy_list item1 = history[i0];
		item1.toBinary(writer);
	}

	return writer.data;
} 
}
