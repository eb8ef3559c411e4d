/*
 * Declares an AssetTable of StarPropertyRef rows, each holding a star number, an effect string, an
 * int and a list of EntourageProp entries.
 */
using System;
using System.Collections.Generic;

public class StarPropertyRefTable : AssetTable
{
    public List<StarPropertyRef> infoList = new List<StarPropertyRef>();
}

[Serializable]
public class StarPropertyRef
{
    public int starNum;
    public string effect;
    public int gs;
    /// <summary>
    /// Starts as an empty list, so a new row has zero props rather than null.
    /// </summary>
    public List<EntourageProp> propList = new List<EntourageProp>();
}
