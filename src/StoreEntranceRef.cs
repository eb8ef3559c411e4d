/*
 * Declares an AssetTable of StoreEntranceRef rows, each holding an id, a description and a list of
 * int group references.
 */
using System.Collections.Generic;
using System;

public class StoreEntranceRefTable : AssetTable
{
    public List<StoreEntranceRef> infoList = new List<StoreEntranceRef>();
}

[Serializable]
public class StoreEntranceRef
{
    public int storeEntranceId;
    public string des;
    /// <summary>
    /// Starts empty, so an entrance with no groups has Count zero.
    /// </summary>
    public List<int> storeGroupList = new List<int>();
}
