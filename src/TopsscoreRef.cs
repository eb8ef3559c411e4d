/*
 * Declares an AssetTable of TopsscoreRef rows holding a score, picture, type, label and star
 * count.
 */
using System;
using System.Collections.Generic;

public class TopsscoreRefTable : AssetTable
{
    public List<TopsscoreRef> infoList = new List<TopsscoreRef>();
}

[Serializable]
public class TopsscoreRef
{
    public int sscore;
    public string pic;
    public int type;
    public string label;
    public int star;
}
