using st.net.NetBase;

/// <summary>
/// No caller reads the entries; one reward id each.
/// </summary>
public class entourage_star_rewards
{
    public uint star_rewards_id;

    public entourage_star_rewards() { }

    public void fromBinary(ByteReader reader)
    {
        star_rewards_id = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(star_rewards_id);
    }
}
