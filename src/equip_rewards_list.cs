using st.net.NetBase;

/// <summary>
/// No caller reads the entries; one reward id each.
/// </summary>
public class equip_rewards_list
{
    public uint equip_rewards_id;

    public equip_rewards_list() { }

    public void fromBinary(ByteReader reader)
    {
        equip_rewards_id = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(equip_rewards_id);
    }
}
