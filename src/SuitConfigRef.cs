/*
 * Declares an AssetTable of SuitConfigRef rows, each listing member item ids and the SuitProp
 * bonuses, and also declares SuitProp.
 */
using System.Collections.Generic;
using System;


public class SuitConfigRefTable : AssetTable
{
    public List<SuitConfigRef> infoList = new List<SuitConfigRef>();
}

[Serializable]
public class SuitConfigRef
{
    public int id;
    public string name;
    /// <summary>
    /// suitItem and suitPropList are independent lists, and nothing here checks that they line up.
    /// </summary>
    public List<int> suitItem = new List<int>();
    public List<SuitProp> suitPropList = new List<SuitProp>();
}

[Serializable]
public class SuitProp
{
    public int effect;
    public int propType;
    public int propValue;
}
