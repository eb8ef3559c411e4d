using st.net.NetBase;

/// <summary>
/// No caller reads the entries; one reward id each.
/// </summary>
public class vip_rewards_list
{
    public uint vip_rewards_id;

    public vip_rewards_list() { }

    public void fromBinary(ByteReader reader)
    {
        vip_rewards_id = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(vip_rewards_id);
    }
}
