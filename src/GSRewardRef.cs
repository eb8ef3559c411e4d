/*
 * Table asset of rows that pair a gs value with a reward id and description.
 */
using System.Collections.Generic;
using UnityEngine;

public class GSRewardRefTable : AssetTable
{
    public List<GSRewardRef> infoList = new List<GSRewardRef>();
}
[System.Serializable]
public class GSRewardRef
{
    public int id;
    public int gs;
    public int reward;
    public string des;
}
