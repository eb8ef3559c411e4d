/*
 * One weekly reward id, carried as a single 4-byte big-endian uint in both directions.
 */
using st.net.NetBase;

/// <summary>
/// 周奖励.
/// </summary>
public class week_rewards_list
{
    public uint week_rewards_id;  //奖励ID

    public week_rewards_list() { }

    public void fromBinary(ByteReader reader)
    {
        week_rewards_id = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(week_rewards_id);
    }
}
