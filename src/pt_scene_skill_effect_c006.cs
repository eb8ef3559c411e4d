using st.net.NetBase;

/// <summary>
/// Id 49158 is 0xC006.
/// </summary>
public class pt_scene_skill_effect_c006 : Pt
{
	public ulong oid;          //施法者
	public byte obj_sort;      //施法者类型
	public uint skill;         //技能ID
	public ulong target_id;    //目标
	public byte target_sort;   //目标类型
	public byte att_sort;      //结果(AttackResultType)
	public uint damage;        //伤害
	public uint target_hp;     //目标剩余血量

	public pt_scene_skill_effect_c006() { Id = 49158; }
	public override Pt createNew() { return new pt_scene_skill_effect_c006(); }
	/// <summary>
	/// The order is caster pair, skill, target pair, att_sort, damage, target_hp, and toBinary must
	/// keep exactly this order.
	/// </summary>
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		oid = reader.Read_ulong();
		obj_sort = reader.Read_byte();
		skill = reader.Read_uint();
		target_id = reader.Read_ulong();
		target_sort = reader.Read_byte();
		att_sort = reader.Read_byte();
		damage = reader.Read_uint();
		target_hp = reader.Read_uint();
	}
	public override byte[] toBinary()
	{
		// target_sort and att_sort are adjacent bytes, so swapping them still parses but changes
		// their meaning.
		writer = new ByteWriter();
		writer.write_long(oid);
		writer.write_byte(obj_sort);
		writer.write_int(skill);
		writer.write_long(target_id);
		writer.write_byte(target_sort);
		writer.write_byte(att_sort);
		writer.write_int(damage);
		writer.write_int(target_hp);
		return writer.data;
	}
}
