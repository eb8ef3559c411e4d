/*
 * One damage ranking row: a 32-bit copy_id, a string name and a 32-bit damage. toBinary follows
 * the read order, so the string stays between the two numbers.
 */
using st.net.NetBase;

/// <summary>
/// 公会副本伤害排行：副本ID、玩家名与伤害.
/// </summary>
public class guild_copy_damage_ranking
{
    public uint copy_id;
    public string name;
    public uint damage;

    public guild_copy_damage_ranking() { }

    public void fromBinary(ByteReader reader)
    {
        copy_id = reader.Read_uint();
        name = reader.Read_str();
        damage = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(copy_id);
        writer.write_str(name);
        writer.write_int(damage);
    }
}
