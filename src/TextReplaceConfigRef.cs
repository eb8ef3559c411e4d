/*
 * Declares an AssetTable of TextReplaceConfigRef rows, each pairing an int id with one replacement
 * string.
 */
using System;
using System.Collections.Generic;

public class TextReplaceConfigRefTable : AssetTable
{
    public List<TextReplaceConfigRef> infoList = new List<TextReplaceConfigRef>();
}

[Serializable]
public class TextReplaceConfigRef
{
    public int id;
    public string textReplace;
}
