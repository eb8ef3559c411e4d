/*
 * Config rows that tie a charge-sum amount to a drop content id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChargeSumsetRefTabel : AssetTable
{
    public List<ChargeSumsetRef> infoList = new List<ChargeSumsetRef>();
}


[System.Serializable]
public class ChargeSumsetRef
{
    public int id;
    /// <summary>
    /// 增特惠基金
    /// </summary>
    public int chargeSumNum;
    public int dropContentId;
}
