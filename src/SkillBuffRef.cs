using System;

//技能buff
[Serializable]
public class SkillBuffRef
{
    public int id;
}
