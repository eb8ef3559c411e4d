using System;

//技能buff
[Serializable]
public class SkillBuffRef
{
    public int id;
    public string name;
    public string icon;
    public string des;
    /// <summary> 增益buff </summary>
    public bool positive;
    /// <summary> 在buff栏显示 </summary>
    public bool clientShow;
}
