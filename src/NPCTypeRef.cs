using System;

//NPC类型
[Serializable]
public class NPCTypeRef
{
    public int id;
    public string name;
    public string res;
    public int function1;
    public int function2;
}
