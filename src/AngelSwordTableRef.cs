/*
 * Config rows for angel sword breakthroughs: the required level, the consumed item, the unlocked
 * results, and the property and item lists before and after each break.
 */
using System.Collections.Generic;

public class AngelSwordRefTable : AssetTable
{
    public List<AngelSwordRef> infoList = new List<AngelSwordRef>();
}

[System.Serializable]
public class AngelSwordRef
{
    //所需造物等级
    public int level;
    //消耗道具
    public int consume;
    //突破后解锁的性能
    public int resOne;
    public int resTwo;
    public int resThree;
    public int resFour;
    //突破阶层
    public int breakLvl;
    //id
    public int id;

    /// <summary>
    /// Each PropertyProp pairs a property tag with an integer value.
    /// </summary>
    public List<PropertyProp> propertyList = new List<PropertyProp>();
    //性能
    public List<itemProp> itemProp = new List<itemProp>();
    //突破后下一阶性能
    public List<PropertyProp> nextList = new List<PropertyProp>();
    //突破所需挑战场景
    public int challengeScene;
}

[System.Serializable]
public class PropertyProp
{
    public ActorPropertyTag propOne;
    public int propTwo;
}

[System.Serializable]
public class itemProp
{
    public int itemId;
    public int itemNum;
}
