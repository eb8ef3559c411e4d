/*
 * A table asset whose only data is the list of GemIntoPropRef rows.
 */
using System;
using System.Collections.Generic;

public class GemIntoPropRefTable : AssetTable
{
    public List<GemIntoPropRef> infoList = new List<GemIntoPropRef>();
}
