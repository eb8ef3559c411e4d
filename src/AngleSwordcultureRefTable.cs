/*
 * Config for sword cultivation, with one SwordcultureRef per item holding its step rows. After
 * loading, InitData builds an id lookup that GetAngelSwordcultureRef reads, while
 * GetCultureLevAngelSwordRef scans the list by level range.
 */
using System.Collections.Generic;

public class AngelSwordcultureRefTable : AssetTable
{
    public List<SwordcultureRef> infoList = new List<SwordcultureRef>();
}

[System.Serializable]
public class SwordcultureRef
{
    public int itemId;
    public List<AngelSwordcultureRef> itemIdList = new List<AngelSwordcultureRef>();
    /// <summary>
    /// Unity does not serialize Dictionary fields, so this stays empty until InitData runs.
    /// </summary>
    protected Dictionary<int, AngelSwordcultureRef> stepDic = new Dictionary<int, AngelSwordcultureRef>();

    /// <summary>
    /// Must run before GetAngelSwordcultureRef. If two rows share an id, the later row wins.
    /// </summary>
    public void InitData()
    {
        for (int i = 0; i < itemIdList.Count; i++)
        {
            stepDic[itemIdList[i].id] = itemIdList[i];
        }
    }

    public AngelSwordcultureRef GetAngelSwordcultureRef(int _step)
    {
        // Returns null for an unknown step, and for every step if InitData was not called.
        if (stepDic.ContainsKey(_step))
        {
            return stepDic[_step];
        }
        return null;
    }

    /// <summary>
    /// 通过等级获取修炼等级表里面的某阶
    /// </summary>
    /// <param name="lev"></param>
    /// <returns></returns>
    public AngelSwordcultureRef GetCultureLevAngelSwordRef(int lev)
    {
        // Returns the first row in list order whose inclusive startLevel..openLevel range holds
        // lev. With ranges 1–10 and 10–20, lev 10 returns the first row. Returns null if no range
        // matches.
        for (int i = 0; i < itemIdList.Count; i++)
        {
            if (itemIdList[i].startLevel <= lev && itemIdList[i].openLevel >= lev)
            {
                return itemIdList[i];
            }
        }
        return null;
    }
}

[System.Serializable]
public class AngelSwordcultureRef
{
    public int id;
    public int itemId;
    public int prof;  //职业ID
    public int group;
    public int startLevel;

    public int openLevel;//开放等级
    public string openIcon;   //图标名

    public int property;  //属性ID
    public int val;      //属性值

    public int materialName;//材料ID
    public int materialQuantity;//数量

    public int gs;//显示战斗力  弃用
}
