/*
 * Shows a limited-time shop. On open, LimitTimeLimitBuyWnd asks the activity manager for the
 * offers. Its Refresh copies the manager's offer dictionary into a list, sorts it by item id with
 * LimitTimeBuyCompare, and fills one LimitTimeBuyUI row per offer from a pool keyed by position.
 * Each row shows the item, discount, remaining buys and both prices. Its buy button checks
 * diamonds and remaining buys before sending a buy request with the item id. New data arrives
 * through the manager's event, which runs Refresh again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LimitTimeBuyUI : MonoBehaviour
{
    public ItemUI itemui;
    public UILabel itemNameLab;
    public UILabel discountLab;
    public UILabel buyTimeLab;
    public UILabel yPriceLab;
    public UILabel xPriceLab;
    public GameObject buyBtn;

    void Awake()
    {

    }
    /// <summary>
    /// Fills the row from one offer and rebinds the buy button on each call, so the handler always
    /// acts on the offer passed in last.
    /// </summary>
    public void SetDate(LimittimeLimitbuyData info)
    {
        if(info != null)
        {
            EquipmentInfo ef = new EquipmentInfo(info.itemId, info.itemNum, EquipmentBelongTo.PREVIEW);
            if (ef != null)
            {
                if(itemui != null)
                {
                    itemui.FillInfo(ef);
                }
                if(itemNameLab != null)
                {
                    itemNameLab.text = ef.ItemName;
                }
            }
            if (discountLab != null)
            {
                discountLab.text = info.discount.ToString();
            }
            if (buyTimeLab != null)
            {
                buyTimeLab.text = info.canBuyNum.ToString();
            }
            if (yPriceLab != null)
            {
                yPriceLab.text = info.originalPrice.ToString();
            }
            if (xPriceLab != null)
            {
                xPriceLab.text = info.presentPrice.ToString();
            }
            if (buyBtn != null)
            {
                // Checks the price against the player's diamonds first and the remaining buys
                // second; too few diamonds brings up the recharge tip instead of a message.
                UIEventListener.Get(buyBtn).onClick = (g) =>
                {
                    //请求购买

                    if (info.presentPrice <= GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
                    {
                        if (info.canBuyNum > 0)
                        {
                            GameCenter.gmActivityMng.C2S_AskBuyLilittimeLimitbuyItems(info.itemId);
                        }
                        else
                        {
                            //剩余次数不足
                            GameCenter.messageMng.AddClientMsg(271);
                        }
                    }
                    else
                    {
                        GameCenter.rechargeMng.TipRechargeDiamond();
                    }

                };
            }
        }
    }


}

public class LimitTimeLimitBuyWnd : GUIBase
{
    public UILabel activeTime;
    public UIGrid grid;
    public LimitTimeBuyUI prefab;
    /// <summary>
    /// Rows keyed by their position in the sorted list, not by item id.
    /// </summary>
    Dictionary<int, LimitTimeBuyUI> allItems = new Dictionary<int, LimitTimeBuyUI>();
    /// <summary>
    /// Scratch list rebuilt on every refresh.
    /// </summary>
    List<LimittimeLimitbuyData> list = new List<LimittimeLimitbuyData>();
    void Awake()
    {
        mutualExclusion = true;
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.gmActivityMng.C2S_AskLilittimeLimitbuyInfo();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.gmActivityMng.OnLimitTimeLimitbuyDataEvent += Refresh;
        }
        else
        {
            GameCenter.gmActivityMng.OnLimitTimeLimitbuyDataEvent -= Refresh;
        }
    }
    void Refresh()
    {
        if(activeTime != null)
        {
            activeTime.text = TimeStamp.TimeToDayString(GameCenter.gmActivityMng.LimitTimeLimitbuyStartTime) + " ~ " + TimeStamp.TimeToDayString(GameCenter.gmActivityMng.LimitTimeLimitbuyEndTime);
        }
        FDictionary dictionary = GameCenter.gmActivityMng.LimitTimeLimitbuyDic;
        list.Clear();
        foreach (object pair in dictionary.Keys) 
        {
            // Each dictionary value is cast to the offer type; a value of another type becomes
            // null, which the comparer logs and treats as equal.
            list.Add(dictionary[pair] as LimittimeLimitbuyData);
        }
        list.Sort(LimitTimeBuyCompare.Instance);
        // Rows are matched by sorted position, not item id; rows past the new count are hidden
        // below.
        for (int i = 0; i < list.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                LimitTimeBuyUI temp = CreateNew(grid.transform);
                temp.SetDate(list[i]);
                allItems.Add(i, temp);
            }
            else
            {
                allItems[i].SetDate(list[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }
        foreach (KeyValuePair<int, LimitTimeBuyUI> row in allItems)
        {
            if (row.Key >= list.Count)
            {
                row.Value.gameObject.SetActive(false);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }
    LimitTimeBuyUI CreateNew(Transform _parent)
    {
        // Clones the row prefab under the given parent at zero local position and unit scale,
        // already active.
        LimitTimeBuyUI pop = Instantiate(prefab) as LimitTimeBuyUI;
        pop.transform.parent = _parent;
        pop.transform.localPosition = Vector3.zero;
        pop.transform.localScale = Vector3.one;
        pop.gameObject.SetActive(true);
        return pop;
    }
}

/// <summary>
/// Orders offers by ascending item id, so ids 30, 12, 25 sort to 12, 25, 30. A null on either side
/// logs an error and counts as equal. One shared instance is created on first use.
/// </summary>
public class LimitTimeBuyCompare : IComparer<LimittimeLimitbuyData>
{
    static LimitTimeBuyCompare instance;
    public static LimitTimeBuyCompare Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LimitTimeBuyCompare();
            }
            return instance;
        }
    }

    public int Compare(LimittimeLimitbuyData x, LimittimeLimitbuyData y)
    {
        if (x != null && y != null)
        {
            int result = x.itemId.CompareTo(y.itemId);
            if (result != 0)
                return result;
            return 0;
        }
        else
        {
            Debug.LogError("比较数据为空，比较失败");
            return 0;
        }
    }
}
