/*
 * Declares an AssetTable of SystemRetrieveRef rows, each with opening conditions and two parallel
 * reward sets whose names carry a and s prefixes.
 */
using System;
using System.Collections.Generic;

public class SystemRetrieveRefTable : AssetTable
{
    public List<SystemRetrieveRef> infoList = new List<SystemRetrieveRef>();
}

[Serializable]
public class SystemRetrieveRef
{
    public int id;
    public string name;
    public string pic;
    /// <summary>
    /// openlevel, opentask and step are stored together, and nothing here decides how they combine.
    /// </summary>
    public int openlevel;
    public int opentask;
    public int step;
    /// <summary>
    /// The a* and s* fields mirror each other with the same three ints for reward, number and
    /// spend.
    /// </summary>
    public int aReward;
    public int aNumber;
    public int aSpend;
    public int sReward;
    public int sNumber;
    public int sSpend;
}
