/*
 * Config table for 气泡对话: rows holding only an id.
 */
using System;
using System.Collections.Generic;

public class BubbleRefTable : AssetTable
{
    public List<BubbleRef> infoList = new List<BubbleRef>();
}

//气泡对话
[Serializable]
public class BubbleRef
{
    public int id;
}
