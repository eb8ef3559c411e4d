/*
 * Declares an AssetTable of TaskgroupRef rows, each holding an id, a name, an actId and an icon
 * string.
 */
using System;
using System.Collections.Generic;

public class TaskgroupRefTable : AssetTable
{
    public List<TaskgroupRef> infoList = new List<TaskgroupRef>();
}

[Serializable]
public class TaskgroupRef
{
    public int id;
    public string name;
    public int actId;
    public string icon;
}
