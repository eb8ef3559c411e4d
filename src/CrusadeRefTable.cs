/*
 * Config rows that map an item id to the exp it gives for upgrading.
 */
using System.Collections.Generic;

public class CrusadeRefTable : AssetTable
{
    public List<CrusadeRef> infoList = new List<CrusadeRef>();
}


[System.Serializable]
public class CrusadeRef
{
    public int id;
    /// <summary>
    /// 对应的道具ID
    /// </summary>
    public int item;
    /// <summary>
    /// 升级所获得的经验
    /// </summary>
    public int exp;
}
