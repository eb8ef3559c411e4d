/*
 * Declares an AssetTable of UseLimitRef rows, each pairing an id with a limitTimes count.
 */
using System.Collections.Generic;
using System;
 

public class UseLimitRefTable : AssetTable
{
    public List<UseLimitRef> infoList = new List<UseLimitRef>();

}

[Serializable]
public class UseLimitRef
{
    public int id;
    public int limitTimes;
}
