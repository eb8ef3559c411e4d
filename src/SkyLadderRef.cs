/*
 * Declares an AssetTable of SkyLadderRef rows, where each row holds an id, a name, two time
 * strings and a list of week numbers.
 */
using System;
using System.Collections.Generic;

public class SkyLadderRefTable : AssetTable
{
    public List<SkyLadderRef> infoList = new List<SkyLadderRef>();
}

[Serializable]
public class SkyLadderRef
{
    public int id;
    public string name;
    /// <summary>
    /// startTime and endTime stay raw strings, and nothing here parses or checks them.
    /// </summary>
    public string startTime;
    public string endTime;
    /// <summary>
    /// Starts as an empty list, so a fresh row has no weeks rather than null.
    /// </summary>
    public List<int> openWeeks = new List<int>();
}
