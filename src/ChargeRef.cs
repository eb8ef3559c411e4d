/*
 * Recharge option rows are kept in a list-based asset table; each row holds an amount, a preview
 * value, name, picture and label strings, and a list of ints.
 */
using System;
using System.Collections.Generic;

public class ChargeRefTable : AssetTable
{
    public List<ChargeRef> infoList = new List<ChargeRef>();
}

//充值
[Serializable]
public class ChargeRef
{
    public int id;
    public int chargeAmount;
    public int preview;
    public string chargeName;
    public string chargePic;
    public string titlePic;
    public string titleLabel;
    public string titleLabelBefore;
    public List<int> fistChargePrize;
}
