using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 主城阵营模型玩家.
/// </summary>
public class camp_model_list
{
    public uint pid;  //玩家ID
    public string name;  //名字
    public byte prof;  //职业
    public float x;
    public float y;
    public float z;
    public uint dir;  //朝向
    public byte camp;  //阵营
    public ushort model_clothes;  //时装外观
    public byte is_camp_model;  //大于0为阵营模型
    public List<id_list> equips = new List<id_list>();  //装备

    public camp_model_list() { }

    public void fromBinary(ByteReader reader)
    {
        pid = reader.Read_uint();
        name = reader.Read_str();
        prof = reader.Read_byte();
        x = reader.Read_float();
        y = reader.Read_float();
        z = reader.Read_float();
        dir = reader.Read_uint();
        camp = reader.Read_byte();
        model_clothes = reader.Read_ushort();
        is_camp_model = reader.Read_byte();
        ushort equips_n = reader.Read_ushort();
        equips = new List<id_list>();
        for (int i = 0; i < equips_n; i++)
        {
            id_list item = new id_list();
            item.fromBinary(reader);
            equips.Add(item);
        }
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(pid);
        writer.write_str(name);
        writer.write_byte(prof);
        writer.write_float(x);
        writer.write_float(y);
        writer.write_float(z);
        writer.write_int(dir);
        writer.write_byte(camp);
        writer.write_short(model_clothes);
        writer.write_byte(is_camp_model);
        ushort equips_n = (ushort)equips.Count;
        writer.write_short(equips_n);
        for (int i = 0; i < equips_n; i++)
        {
            equips[i].toBinary(writer);
        }
    }
}
