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
    /// <summary>
    /// Starts empty, so equips is never null on a new instance.
    /// </summary>
    public List<id_list> equips = new List<id_list>();  //装备
}
