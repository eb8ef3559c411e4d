/*
 * A daily-charge window with three tiers of 60, 300 and 680 diamonds. The left side shows the
 * selected tier's reward preview plus one of three states: charge, receive or finished. The right
 * side fills fixed InvestmentUI slots from the manager's EveryDayChargeList. OnOpen requests data
 * from the server, builds the three preview lists from config drop tables filtered by the player's
 * profession, then simulates a click on the 60 toggle. Toggle clicks set diamondNum and selectId
 * and redraw the left side; the server update event redraws both sides.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DailyChargeWnd : GUIBase
{
    public GameObject closeBtn;
    public UIToggle sixtyToggle;
    public UIToggle threeHundredToggle;
    public UIToggle sixHundredEightyToggle;
    public UIGrid grid;
    public GameObject chargeBtn;
    public GameObject receiveBtn;
    public GameObject finishObj;
    /// <summary>
    /// Pooled reward icons keyed by slot index from 0 upward and reused across tier switches.
    /// OnDestroy hands them back to the spawner.
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    protected List<EquipmentInfo> sixtyList=new List<EquipmentInfo>();
    protected List<EquipmentInfo> threeHundredList=new List<EquipmentInfo>();
    protected List<EquipmentInfo> sixHundredEightyList=new List<EquipmentInfo>();
    /// <summary>
    /// diamondNum is the selected tier's threshold. selectId (1 to 3) identifies the tier in the
    /// receive request, in the claimed-tier lookup and in RefLift's switch. The click handlers
    /// always set the two together.
    /// </summary>
    protected int diamondNum=60;
    protected int selectId=1;
    /// <summary>
    /// Three pre-placed slot objects that RefreshRight fills directly instead of instantiating;
    /// each is stored in allItems under its entry's ID minus one.
    /// </summary>
    public InvestmentUI[] prefab = new InvestmentUI[3];
    private Dictionary<int, InvestmentUI> allItems = new Dictionary<int, InvestmentUI>();

    private void Awake()
    {
        mutualExclusion = true;
        if (closeBtn!=null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
        if (sixtyToggle!=null)
        {
            UIEventListener.Get(sixtyToggle.gameObject).onClick = OnClickSixty;
        } 
        if (threeHundredToggle!=null)
        {
            UIEventListener.Get(threeHundredToggle.gameObject).onClick = OnClickThreeHundred; 
        }
        if (sixHundredEightyToggle!=null)
        {
            UIEventListener.Get(sixHundredEightyToggle.gameObject).onClick = OnClickSixHundredEighty; 
        }
        if (chargeBtn!=null)
        {
            UIEventListener.Get(chargeBtn).onClick = OnClickRecharge;
        }
        if (receiveBtn!=null)
        {
            UIEventListener.Get(receiveBtn).onClick = OnClickReceice;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.investmentMng.C2S_RequestEveryDayData();
        AddParaData();
        if (sixtyToggle!=null)
        {
            // Sending OnClick reaches every component on the toggle's object that has an OnClick
            // method. That includes the listener wired to OnClickSixty in Awake, so each open
            // starts on the 60 tier.
            sixtyToggle.SendMessage("OnClick", sixtyToggle.gameObject, SendMessageOptions.DontRequireReceiver);
        }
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
            // Removing first keeps a repeated bind from registering Refresh twice.
            GameCenter.investmentMng.OnGetEveryDayChargeUpdate -= Refresh;
            GameCenter.investmentMng.OnGetEveryDayChargeUpdate += Refresh;  
        }
        else
        {
            GameCenter.investmentMng.OnGetEveryDayChargeUpdate -= Refresh;
        }      
    }

    void OnDestroy()
    {
        // Indexing by 0..Count-1 works because RefItem adds keys in ascending order without gaps.
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i]!=null)
            {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);
            }
        }
    }

    void OnClickClose(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.EVERYDAYCHARGE);
    }

    void OnClickRecharge(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
    }
    void OnClickReceice(GameObject go)
    {
        // The first argument is fixed at 1; the second carries the selected tier id.
        GameCenter.investmentMng.C2S_RequestReceiveEveryDay(1,selectId);
    }
    void OnClickSixty(GameObject go)
    {
        diamondNum = 60;
        selectId = 1;
        RefLift();
    }
    void OnClickThreeHundred(GameObject go)
    {
        diamondNum = 300;
        selectId = 2;
        RefLift();
    }
    void OnClickSixHundredEighty(GameObject go)
    {
        diamondNum = 680;
        selectId = 3;
        RefLift();
    }

    void Refresh()
    {
        RefLift();
        RefreshRight();
    }

    /// <summary>
    /// 刷新左側物品
    /// </summary>
    void RefLift()
    {
        // All three are hidden first, so only the one chosen below ends up visible.
        if (chargeBtn!=null)
        {
            chargeBtn.SetActive(false);
        }
        if (receiveBtn!=null)
        {
            receiveBtn.SetActive(false);
        }
        if (finishObj!=null)
        {
            finishObj.SetActive(false);
        }
        // Below the threshold only the charge button shows. At or above it, a record from
        // SixtyOrThreeHundredDicById for this tier shows finished; otherwise the receive button
        // shows. For example, with 300 charged today and the 680 tier selected, 300 < 680, so only
        // chargeBtn appears.
        if (GameCenter.investmentMng.dailyChargeDiamond>=diamondNum)
        {
            CumulativeData cd = GameCenter.investmentMng.SixtyOrThreeHundredDicById(selectId);         
            if (cd!=null)
            {
                if (finishObj!=null)
                {
                    finishObj.SetActive(true);
                }
            }
            else
            {
                if (receiveBtn!=null)
                {
                    receiveBtn.SetActive(true);
                }
            }
        }
        else
        {
            if (chargeBtn!=null)
            {
                chargeBtn.SetActive(true);
            }
        }
        switch (selectId)
        {
            case 1:
                RefItem(sixtyList);
                break;
            case 2:
                RefItem(threeHundredList);
                break;
            case 3:
                RefItem(sixHundredEightyList);
                break;
        }
    }

    /// <summary>
    /// 显示物品
    /// </summary>
    void RefItem(List<EquipmentInfo> rewardList)
    {
        // Every existing icon is hidden first. When a tier has fewer rewards than the tier shown
        // before it, the extra icons therefore stay hidden.
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            itemsItemUI[i].gameObject.SetActive(false);
        }
        if (grid != null)
        {
            for (int i = 0; i < rewardList.Count; i++)
            {
                EquipmentInfo equipInfo = rewardList[i];
                if (!itemsItemUI.ContainsKey(i))
                {

                    ItemUI itemUI = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                    itemUI.FillInfo(equipInfo);
                    itemsItemUI.Add(i, itemUI);
                }
                else
                {
                    itemsItemUI[i].FillInfo(equipInfo);
                }
                itemsItemUI[i].gameObject.SetActive(true);
            }
            grid.Reposition();
        }
    }

    /// <summary>
    /// 刷新右边
    /// </summary>
    void RefreshRight()
    {
        // The first time an index is seen, slot prefab[i] is filled only if i is inside the array
        // and the entry's ID is at most the array length; it is stored under ID - 1. Later calls
        // look up allItems by the loop index i. With entries whose IDs are 1, 2, 3 in that order,
        // slots 0, 1, 2 land under keys 0, 1, 2, so both lookups agree.
        for (int i = 0; i < GameCenter.investmentMng.EveryDayChargeList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                if (i < prefab.Length && prefab[i]!=null && GameCenter.investmentMng.EveryDayChargeList[i].ID <= prefab.Length)
                {
                    prefab[i].SetDailyCharge(GameCenter.investmentMng.EveryDayChargeList[i]);
                    allItems.Add(GameCenter.investmentMng.EveryDayChargeList[i].ID - 1, prefab[i]);
                }
            }
            else
            {
                allItems[i].SetDailyCharge(GameCenter.investmentMng.EveryDayChargeList[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }
    void AddParaData()
    {
        // AddParaData runs on every open, so the lists are cleared first to keep rewards from
        // being appended twice.
        sixtyList.Clear();
        threeHundredList.Clear();
        sixHundredEightyList.Clear();
        // Each para config value is used as a drop id, and that drop's entries become the tier's
        // preview list.
        ParaConfigRef sixty = ConfigMng.Instance.GetParaRef(1048);//60
        ParaConfigRef threeHundred = ConfigMng.Instance.GetParaRef(1049);//300
        ParaConfigRef sixHundredEightyRef = ConfigMng.Instance.GetParaRef(1094);//680
        // Only drop entries whose first required profession is this profession or 0 are kept;
        // entries with an empty profession list are dropped.
        int prof= GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
        if (sixty!=null)
	    {
            List<DropContentRef> dropItems=ConfigMng.Instance.GetDropItemListByDropId((int)sixty.val);
            List<DropContentRef> showDropItems = null;
            if (dropItems!=null)
            {
                showDropItems = dropItems.FindAll(temp => { return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == prof || temp.profNeededList[0] == 0); });
            }
            else
            {
                // A missing drop id only logs an error and leaves this tier's list empty.
                Debug.LogError("掉落表中找不到："+sixty.val+" 的掉落id配置。");
            }
            if (showDropItems!=null)
            {
                for (int i = 0; i < showDropItems.Count; i++)
                {
                    int itemID= showDropItems[i].rewardItemId;
                    int itemNum = showDropItems[i].rewardNum;
                    // Items are built as PREVIEW equipment for display only, using the drop
                    // entry's item id and count.
                    sixtyList.Add(new EquipmentInfo(itemID, itemNum, EquipmentBelongTo.PREVIEW));
                }
            }
	    }
        if (threeHundred!=null)
        {
            List<DropContentRef> dropItems = ConfigMng.Instance.GetDropItemListByDropId((int)threeHundred.val);
            List<DropContentRef> showDropItems = null;
            if (dropItems != null)
            {
                showDropItems = dropItems.FindAll(temp => { return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == prof || temp.profNeededList[0] == 0); });
            }
            else
            {
                Debug.LogError("掉落表中找不到：" + threeHundred.val + " 的掉落id配置。");
            }
            if (showDropItems != null)
            {
                for (int i = 0; i < showDropItems.Count; i++)
                {
                    int itemID = showDropItems[i].rewardItemId;
                    int itemNum = showDropItems[i].rewardNum;
                    threeHundredList.Add(new EquipmentInfo(itemID, itemNum, EquipmentBelongTo.PREVIEW));
                }
            }
        }
        if (sixHundredEightyRef!=null)
        {
            List<DropContentRef> dropItems = ConfigMng.Instance.GetDropItemListByDropId((int)sixHundredEightyRef.val);
            List<DropContentRef> showDropItems = null;
            if (dropItems != null)
            {
                showDropItems = dropItems.FindAll(temp => { return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == prof || temp.profNeededList[0] == 0); });
            }
            else
            {
                Debug.LogError("掉落表中找不到：" + sixHundredEightyRef.val + " 的掉落id配置。");
            }
            if (showDropItems != null)
            {
                for (int i = 0; i < showDropItems.Count; i++)
                {
                    int itemID = showDropItems[i].rewardItemId;
                    int itemNum = showDropItems[i].rewardNum;
                    sixHundredEightyList.Add(new EquipmentInfo(itemID, itemNum, EquipmentBelongTo.PREVIEW));
                }
            }
            Debug.Log("sixHundredEightyList    " + sixHundredEightyList.Count);
        }    

    }
}
