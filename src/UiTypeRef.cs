/*
 * Declares an AssetTable of UiTypeRef rows, each mapping a GUIType to a list of strings.
 */
using System;
using System.Collections.Generic;

public class UiTypeRefTable : AssetTable
{
    public List<UiTypeRef> infoList = new List<UiTypeRef>();
}

[Serializable]
public class UiTypeRef
{
    public GUIType guiType;
    public List<string> openList = new List<string>();
}
