/*
 * One trial's counters: a uint id, a 1-byte free count, a uint bought count and two 8-byte ulongs,
 * 25 bytes read and written in that order.
 */
using st.net.NetBase;

/// <summary>
/// 试炼次数.
/// </summary>
public class trial_nums
{
    public uint trialid;  //试炼ID
    public byte num;  //免费次数
    public uint buynum;  //购买次数
    public ulong hurt;  //伤害
    public ulong award;  //扫荡奖励

    public trial_nums() { }

    public void fromBinary(ByteReader reader)
    {
        trialid = reader.Read_uint();
        // The free count is one byte, so it ranges from 0 to 255.
        num = reader.Read_byte();
        buynum = reader.Read_uint();
        hurt = reader.Read_ulong();
        award = reader.Read_ulong();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(trialid);
        writer.write_byte(num);
        writer.write_int(buynum);
        writer.write_long(hurt);
        writer.write_long(award);
    }
}
