/*
 * Declares an AssetTable of TechnologyRef rows, each holding an id, an opening level and display
 * strings.
 */
using System;
using System.Collections.Generic;

public class TechnologyRefTable : AssetTable
{
    public List<TechnologyRef> infoList = new List<TechnologyRef>();
}

[Serializable]
public class TechnologyRef
{
    public int id;
    public int openLevel;
    public string technologyName;
    public string pic;
    public string text;
}
