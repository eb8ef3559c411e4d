/*
 * Declares an AssetTable of SourceRef rows, each pairing display strings and ids with a GUIType
 * and a SubGUIType.
 */
using System;
using System.Collections.Generic;

public class SourceRefTable : AssetTable
{
    public List<SourceRef> infoList = new List<SourceRef>();
}

[Serializable]
public class SourceRef
{
    public int id;
    public string sourceName;
    public string pic;
    public int sysId;
    public int tab;
    /// <summary>
    /// Typed as enums rather than ints, so stored values map onto GUIType and SubGUIType members.
    /// </summary>
    public GUIType guiType;
    public SubGUIType subWndType;
}
