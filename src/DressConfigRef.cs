/*
 * Asset table of dress rows, each with an id, a prof value, name, icon and description strings,
 * the granting item, a max level, an upgrade item with base and per-level counts, a list of
 * equipment ids, and base and per-upgrade attribute pairs.
 */
using System;
using System.Collections.Generic;

public class DressConfigRefTable : AssetTable
{
    public List<DressConfigRef> infoList = new List<DressConfigRef>();
}

//时装
[Serializable]
public class DressConfigRef
{
    public int id;
    public int prof;
    public string dressName;
    public string dressIcon;
    public string des;
    public int dressItem;
    public int maxLv;
    public int upgradeItem;
    public int baseupgradeNum;
    public int incUpgradeNum;
    public List<int> dressEquip = new List<int>();
    public List<AttributePair> baseProp = new List<AttributePair>();
    public List<AttributePair> upgradeProp = new List<AttributePair>();
}
