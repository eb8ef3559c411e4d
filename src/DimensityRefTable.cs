/*
 * Config rows for breakthrough levels, giving the creation-value cost, the success rate and its
 * increase, and the property and item lists.
 */
using System.Collections.Generic;

public class DimensityRefTable : AssetTable
{
    public List<DimensityRef> infoList = new List<DimensityRef>();
}

[System.Serializable]
public class DimensityRef
{
    public int level;//突破等级
    public int consume;//消耗造物值
    /// <summary>
    /// Stored as a double, so the rate can be fractional.
    /// </summary>
    public double rate;//突破概率
    public double nextRate;//增加概率
    public List<NatureProp> NatureList = new List<NatureProp>();//突破性能
    public List<itemProp> itemList = new List<itemProp>(); //突破道具
}

[System.Serializable]
public class NatureProp
{
    public ActorPropertyTag propOne;
    public int propTwo;
}
