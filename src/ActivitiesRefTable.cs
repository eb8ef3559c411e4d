/*
 * AssetTable that holds the ActivitiesRef rows as one list.
 */
using System;
using System.Collections.Generic;

public class ActivitiesRefTable : AssetTable
{
    public List<ActivitiesRef> infoList = new List<ActivitiesRef>();
}
