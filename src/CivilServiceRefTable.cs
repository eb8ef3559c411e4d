/*
 * Config rows for civil service ranks, with property bonuses, reward items and prayer items.
 */
using System.Collections.Generic;

public class CivilServiceRefTable : AssetTable
{
    public List<CivilServiceRef> infoList = new List<CivilServiceRef>();
}

[System.Serializable]
public class CivilServiceRef
{
    public int id;
    public string name;
    public int gagTime;
    public int aggTime;
    public List<PropertyProp> angelProp = new List<PropertyProp>();
    public List<itemProp> rewardProp = new List<itemProp>();
    public List<itemProp> prayItemProp = new List<itemProp>();
}
