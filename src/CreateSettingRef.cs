/*
 * Declares an asset table whose infoList holds CreateSettingRef rows, each carrying only an int
 * id.
 */
using System;
using System.Collections.Generic;

public class CreateSettingRefTable : AssetTable
{
    public List<CreateSettingRef> infoList = new List<CreateSettingRef>();
}

//创角设置
[Serializable]
public class CreateSettingRef
{
    public int id;
}
