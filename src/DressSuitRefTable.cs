/*
 * Asset table that holds only a list of DressSuitRef rows.
 */
using System;
using System.Collections.Generic;

public class DressSuitRefTable : AssetTable
{
    public List<DressSuitRef> infoList = new List<DressSuitRef>();
}
