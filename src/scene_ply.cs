using st.net.NetBase;

/// <summary>
/// 场景中的其他玩家, in the order OtherPlayerData reads it, then the mount part MountInfo reads.
/// </summary>
public class scene_ply
{
    /// <summary>
    /// pid is 4 bytes here while team_leader is 8; changing either width shifts every later field.
    /// </summary>
    public uint pid;  //玩家ID
    public string name;  //名字
    public byte camp_leader;  //阵营盟主
    public string guildName;  //公会名字
    public ushort model_clothes;  //时装外观
    public uint level;  //等级
    public byte prof;  //职业
    public float x;
    public float y;
    public float z;
    public uint dir;  //朝向
    public byte camp;  //阵营
    public uint team_id;  //队伍ID
    /// <summary>
    /// title is signed, unlike the other 4-byte fields.
    /// </summary>
    public int title;  //称号ID
    public ulong team_leader;  //队长ID
    public uint stone_id;  //魔法水晶
    public uint max_hp;  //HP上限
    public uint hp;  //当前HP
    public uint military;  //军衔等级
    public uint paragon_level;  //巅峰等级
    public uint fighting;  //战斗力
    public uint vip_lev;  //vip等级
    public uint vip_state;  //vip状态
    public ushort ride_type;  //坐骑ID
    public uint eq1;  //马鞍
    public uint eq2;  //马蹄
    public uint eq3;  //头饰
    public uint eq4;  //铠甲
    public uint eq5;  //缰绳
    public uint eq6;  //脚蹬
    public ushort currskin;  //当前幻化
    public byte ride_state;  //1骑乘

    public scene_ply() { }

    /// <summary>
    /// Fixed fields total 110 bytes, plus the UTF-8 bytes of name and guildName; name "Ann" with an
    /// empty guildName gives 113.
    /// </summary>
    public void fromBinary(ByteReader reader)
    {
        pid = reader.Read_uint();
        name = reader.Read_str();
        camp_leader = reader.Read_byte();
        guildName = reader.Read_str();
        model_clothes = reader.Read_ushort();
        level = reader.Read_uint();
        prof = reader.Read_byte();
        x = reader.Read_float();
        y = reader.Read_float();
        z = reader.Read_float();
        dir = reader.Read_uint();
        camp = reader.Read_byte();
        team_id = reader.Read_uint();
        title = reader.Read_int();
        team_leader = reader.Read_ulong();
        stone_id = reader.Read_uint();
        max_hp = reader.Read_uint();
        hp = reader.Read_uint();
        military = reader.Read_uint();
        paragon_level = reader.Read_uint();
        fighting = reader.Read_uint();
        vip_lev = reader.Read_uint();
        vip_state = reader.Read_uint();
        // The mount part starts here: ride_type, six 4-byte equipment IDs, currskin and
        // ride_state, 29 bytes.
        ride_type = reader.Read_ushort();
        eq1 = reader.Read_uint();
        eq2 = reader.Read_uint();
        eq3 = reader.Read_uint();
        eq4 = reader.Read_uint();
        eq5 = reader.Read_uint();
        eq6 = reader.Read_uint();
        currskin = reader.Read_ushort();
        ride_state = reader.Read_byte();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(pid);
        writer.write_str(name);
        writer.write_byte(camp_leader);
        writer.write_str(guildName);
        writer.write_short(model_clothes);
        writer.write_int(level);
        writer.write_byte(prof);
        writer.write_float(x);
        writer.write_float(y);
        writer.write_float(z);
        writer.write_int(dir);
        writer.write_byte(camp);
        writer.write_int(team_id);
        writer.write_int(title);
        writer.write_long(team_leader);
        writer.write_int(stone_id);
        writer.write_int(max_hp);
        writer.write_int(hp);
        writer.write_int(military);
        writer.write_int(paragon_level);
        writer.write_int(fighting);
        writer.write_int(vip_lev);
        writer.write_int(vip_state);
        writer.write_short(ride_type);
        writer.write_int(eq1);
        writer.write_int(eq2);
        writer.write_int(eq3);
        writer.write_int(eq4);
        writer.write_int(eq5);
        writer.write_int(eq6);
        writer.write_short(currskin);
        writer.write_byte(ride_state);
    }
}
