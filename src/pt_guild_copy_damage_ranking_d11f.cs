/*
 * Carries the damage ranking as a list of guild_copy_damage_ranking records. The layout is a
 * ushort count followed by that many records, each of which reads or writes itself through the
 * shared reader or writer. Entries keep the order they arrive in, because no sorting happens here.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_guild_copy_damage_ranking_d11f : Pt
{
	public List<guild_copy_damage_ranking> guild_copy_damage_ranking = new List<guild_copy_damage_ranking>();

	public pt_guild_copy_damage_ranking_d11f() { Id = 53535; }
	public override Pt createNew() { return new pt_guild_copy_damage_ranking_d11f(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort guild_copy_damage_ranking_n = reader.Read_ushort();
		guild_copy_damage_ranking = new List<guild_copy_damage_ranking>();
		for (int i = 0; i < guild_copy_damage_ranking_n; ++i) { guild_copy_damage_ranking item = new guild_copy_damage_ranking(); item.fromBinary(reader); guild_copy_damage_ranking.Add(item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// If there are 65536 entries the cast makes the count 0, and no records are written.
		ushort guild_copy_damage_ranking_n = (ushort)guild_copy_damage_ranking.Count;
		writer.write_short(guild_copy_damage_ranking_n);
		for (int i = 0; i < guild_copy_damage_ranking_n; ++i) guild_copy_damage_ranking[i].toBinary(writer);
		return writer.data;
	}
}
