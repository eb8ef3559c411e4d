/*
 * Serializable NPC type row: name, resource, two functions with button name and open levels, talk
 * and tip text.
 */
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
    /// <summary> 对白、头顶提示图标 </summary>
    public string talk;
    public string tip;
    /// <summary> 功能按钮的名字，两个功能的开放等级 </summary>
    public string function1Name;
    public int function1Level;
    public int function2Level;
}
