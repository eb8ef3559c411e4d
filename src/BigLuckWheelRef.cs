/*
 * Config table for 幸运大转盘: rows holding an id and a wheelType.
 */
using System;
using System.Collections.Generic;

public class BigLuckWheelRefTable : AssetTable
{
    public List<BigLuckWheelRef> infoList = new List<BigLuckWheelRef>();
}

//幸运大转盘
[Serializable]
public class BigLuckWheelRef
{
    public int id;
    public int wheelType;
}
