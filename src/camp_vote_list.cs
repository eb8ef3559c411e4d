/*
 * One camp vote ranking row in its wire form: fromBinary reads a 64-bit uid, then rank, name,
 * military, fighting and vote_num. toBinary writes the same fields in the same order, so the two
 * methods must be changed together.
 */
using st.net.NetBase;

/// <summary>
/// 阵营投票排行.
/// </summary>
public class camp_vote_list
{
    public ulong uid;  //玩家ID
    public uint rank;  //排名
    public string name;  //名字
    public uint military;  //军衔
    public uint fighting;  //战力
    public uint vote_num;  //票数

    public camp_vote_list() { }

    public void fromBinary(ByteReader reader)
    {
        uid = reader.Read_ulong();
        rank = reader.Read_uint();
        name = reader.Read_str();
        military = reader.Read_uint();
        fighting = reader.Read_uint();
        vote_num = reader.Read_uint();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_long(uid);
        writer.write_int(rank);
        writer.write_str(name);
        writer.write_int(military);
        writer.write_int(fighting);
        writer.write_int(vote_num);
    }
}
