/*
 * Asset table of rows giving an id, a donation item and value, a number and a guild resource
 * amount.
 */
using System;
using System.Collections.Generic;

public class DonationRefTable : AssetTable
{
    public List<DonationRef> infoList = new List<DonationRef>();
}

//公会捐献
[Serializable]
public class DonationRef
{
    public int id;
    public int donationItem;
    public int donationVal;
    public int number;
    public int guildResNum;
}
