/*
 * Reads and writes one war record, time then win_camp, as two uint fields on a reader or writer
 * that the enclosing message owns and shares.
 */
using st.net.NetBase;

/// <summary>
/// 国战记录.
/// </summary>
public class national_war_record
{
    public uint time;  //时间
    public uint win_camp;  //胜利阵营

    public national_war_record() { }

    public void fromBinary(ByteReader reader)
    {
        time = reader.Read_uint();
        win_camp = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(time);
        writer.write_int(win_camp);
    }
}
