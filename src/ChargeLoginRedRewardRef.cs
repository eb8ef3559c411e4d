/*
 * Login bonus reward rows; ChargeLoginRewardInfo copies each row's preId, day, reward (used as a
 * drop id) and des into a reward entry.
 */
using System;
using System.Collections.Generic;

public class ChargeLoginRedRewardRefTable : AssetTable
{
    public List<ChargeLoginRedRewardRef> infoList = new List<ChargeLoginRedRewardRef>();
}

//充值登录红包
[Serializable]
public class ChargeLoginRedRewardRef
{
    public int id;
    public int preId;
    public int day;
    public int reward;
    public string des;
}
