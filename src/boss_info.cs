/*
 * Reads a boss id and a stat as two unsigned 32-bit values; toBinary writes them back in the same
 * order.
 */
using st.net.NetBase;

/// <summary>
/// 阵营Boss状态.
/// </summary>
public class boss_info
{
    public uint boss_id;  //BossID
    public uint stat;  //EStateType

    public boss_info() { }

    public void fromBinary(ByteReader reader)
    {
        boss_id = reader.Read_uint();
        stat = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(boss_id);
        writer.write_int(stat);
    }
}
