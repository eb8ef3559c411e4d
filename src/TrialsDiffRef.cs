using System;
using System.Collections.Generic;

public class TrialsDiffRefTable : AssetTable
{
    public List<TrialsDiffRef> infoList = new List<TrialsDiffRef>();
}

/// <summary>
/// Each row carries trialId and diffID; nothing here checks that the pair is unique.
/// </summary>
[Serializable]
public class TrialsDiffStepRef
{
    public int Id;
    public int trialId;
    public int diffID;
    public string diffName;
    public string produceDesc;
    public int diffOpenLev;
    public int dungeonId;
    public string produceIcon;
    public int produceNum;
}
