using st.net.NetBase;

/// <summary>
/// No caller reads the entries; one reward id each.
/// </summary>
public class task_rewards_list
{
    public uint task_rewards_id;

    public task_rewards_list() { }

    public void fromBinary(ByteReader reader)
    {
        task_rewards_id = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(task_rewards_id);
    }
}
