/*
 * An asset table that holds chapter configuration rows as a list of ChapterRef.
 */
using System;
using System.Collections.Generic;

public class ChapterRefTable : AssetTable
{
    public List<ChapterRef> infoList = new List<ChapterRef>();
}
