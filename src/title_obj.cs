/*
 * One owned title: a signed int id and a uint end time, 8 bytes in all, read and written in that
 * order.
 */
using st.net.NetBase;

/// <summary>
/// 已获得的称号.
/// </summary>
public class title_obj
{
    public int title;  //称号ID
    public uint end_time;  //结束时间

    public title_obj() { }

    public void fromBinary(ByteReader reader)
    {
        title = reader.Read_int();
        end_time = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(title);
        writer.write_int(end_time);
    }
}
