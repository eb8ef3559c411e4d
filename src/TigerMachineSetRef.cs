/*
 * Declares an AssetTable of TigerMachineSetRef rows, each holding cost settings plus lists of
 * Rewardtype and Iconeffects entries. It also declares those two element records.
 */
using System;
using System.Collections.Generic;

public class TigerMachineSetRefTable : AssetTable
{
    public List<TigerMachineSetRef> infoList = new List<TigerMachineSetRef>();
}

[Serializable]
public class TigerMachineSetRef
{
    public int typeID;
    public int costItemID;
    public int oneCostNum;
    public int tenCostNum;
    /// <summary>
    /// freeCdTime is an int, and this code applies no unit or range check to it.
    /// </summary>
    public int freeCdTime;
    /// <summary>
    /// Both lists start empty, so a row with no rewards has Count zero.
    /// </summary>
    public List<Rewardtype> rewardList = new List<Rewardtype>();
    public List<Iconeffects> iconEffects = new List<Iconeffects>();
}

[Serializable]
public class Rewardtype
{
    public int id;
    public int itemId;
    public int rewardId;
    /// <summary>
    /// probability is a plain int, and nothing here normalizes the values or checks that they sum
    /// to any total.
    /// </summary>
    public int probability;
}

[Serializable]
public class Iconeffects
{
    public int id;
    public int effectId;
}
