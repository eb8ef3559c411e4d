/*
 * Sign-in window. Data is requested in Awake, and OnOpen subscribes two refreshes to the manager's
 * data event. Each reply rebuilds the current month's calendar from the config table, then updates
 * the stage reward entries, the signed/remaining counts and the open reward popup's button.
 * Calendar cells and popup items come from pools that are reused: extras are hidden, and new ones
 * are instantiated only when the pool is too short.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewDailySignWnd : GUIBase
{
    public UIScrollView scrollView;
    public UIGrid itemGird;
    public GameObject itemPrefab;

    public UILabel totalDay;
    public UILabel haveDay;

    public GameObject rewardGo;
    public UIButton getTotalRewardBtn;
    public UISpriteEx btnSpEx;
    public GameObject haveGetGo;
    public UIButton closeTkBtn;
    public UIGrid rewardGird;
    public GameObject prefab;

    /// <summary>
    /// Last reward popup opened, with its claimability. Both are kept so the parameterless
    /// RefreshTkBtn can redraw the button after new data arrives.
    /// </summary>
    protected SignsRewardsRef curSignRewardRef;
    protected bool canGet;

    /// <summary>
    /// Entry i shows stage reward i+1.
    /// </summary>
    public List<SignRewardUI> rewardList = new List<SignRewardUI>();
    protected List<ItemUI> rewardItemList = new List<ItemUI>();

    protected List<NewDailyItemUI> itemList = new List<NewDailyItemUI>();

    /// <summary> 存储当前号</summary>
    protected int curDay = 1;
    /// <summary>当前月份</summary>
    protected int curMonth = 1;
    /// <summary>储存当前月份每一天的信息 </summary>
    protected List<SignsRef> curMonthList = new List<SignsRef>();

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        GameCenter.newDailySignMng.C2S_GetDailyData();

        // This button only hides the reward popup.
        if (closeTkBtn != null)
        {
            UIEventListener.Get(closeTkBtn.gameObject).onClick = delegate(GameObject a) 
            {
                if (rewardGo != null)
                {
                    rewardGo.SetActive(false);
                }
            };
        }
    }

    /// <summary>
    /// The date is reread on every open so the month filter follows the current date.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        //每次打开前刷新当前日期
        curDay = GameCenter.mainPlayerMng.TimeDate.Day;
        curMonth = GameCenter.mainPlayerMng.TimeDate.Month;
        GameCenter.newDailySignMng.OnGetDailySignData += CreateItemAndRefresh;
        GameCenter.newDailySignMng.OnGetDailySignData += RefreshTkBtn;
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.newDailySignMng.OnGetDailySignData -= CreateItemAndRefresh;
        GameCenter.newDailySignMng.OnGetDailySignData -= RefreshTkBtn;
    }

    private void CreateItemAndRefresh()
    {
        // Only config rows whose month matches the current month are kept, in table order.
        curMonthList.Clear();
        for (int i = 0; i < ConfigMng.Instance.GetDailyCheckTable().Count; i++)
        {
            SignsRef cad2 = ConfigMng.Instance.GetDailyCheckTable()[i] as SignsRef;
            if (cad2 == null)
                continue;
            
            if (cad2.month == curMonth)
            {
                curMonthList.Add(cad2);
            }
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] != null)
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
        // Pool cells are reused by index. Example: 31 rows with a pool of 30 reuses 30 cells and
        // instantiates one.
        for (int i = 0; i < curMonthList.Count; i++)
        {
            if (itemList.Count < (i+1))
            {
                GameObject go = GameObject.Instantiate(itemPrefab) as GameObject;
                NewDailyItemUI item2 = go.GetComponent<NewDailyItemUI>();

                go.transform.parent = itemGird.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;

                itemList.Add(item2);
            }
            itemList[i].gameObject.SetActive(true);
            itemList[i].SetInfo(curMonthList[i]);
        }

        if (itemGird != null)
        {
            itemGird.Reposition();
        }

        RefreshReward();
    }

    private void RefreshReward()
    {
        for (int i = 0; i < rewardList.Count; i++)
        {
            SignsRewardsRef signRef = ConfigMng.Instance.GetDailyCheckStageRewardRef(i + 1);
            if (signRef != null)
            {
                rewardList[i].SetInfo(signRef, OpenRewardTk);
            }
        }

        int haveNum = 0;
        // Signed days count CurSignDay if today is signed, otherwise one less. Example: CurSignDay
        // 5 with state 0 gives 4 signed and 26 remaining out of 30.
        if (GameCenter.newDailySignMng.CurDayState == 1) 
            haveNum = GameCenter.newDailySignMng.CurSignDay;
        else
            haveNum = GameCenter.newDailySignMng.CurSignDay - 1;

        if (totalDay != null)
            totalDay.text = haveNum.ToString();

        if (haveDay != null)
            haveDay.text = (30 - haveNum).ToString();
    }

    /// <summary>
    /// Callback given to each SignRewardUI. It opens the popup, lists the stage's items from the
    /// pool and sets the claim button.
    /// </summary>
    private void OpenRewardTk(SignsRewardsRef _data, bool _canGetReward)
    {
        if (rewardGo != null)
        {
            rewardGo.SetActive(true);
        }
        if (_data != null)
        {
            curSignRewardRef = _data;
            canGet = _canGetReward;

            for (int i = 0; i < rewardItemList.Count; i++)
            {
                if (rewardItemList[i] != null)
                {
                    rewardItemList[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < _data.signRewardItem.Count; i++)
            {
                if (rewardItemList.Count <= i)
                {
                    GameObject go = GameObject.Instantiate(prefab) as GameObject;
                    ItemUI item = go.GetComponent<ItemUI>();

                    go.transform.parent = rewardGird.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;

                    rewardItemList.Add(item);
                }

                rewardItemList[i].gameObject.SetActive(true);
                rewardItemList[i].FillInfo(new EquipmentInfo(_data.signRewardItem[i].eid, _data.signRewardItem[i].count,EquipmentBelongTo.PREVIEW));
            }

            if (rewardGird != null)
            {
                rewardGird.Reposition();
            }


            RefreshTkBtn(_data, _canGetReward);

            #region 按钮功能
            if (getTotalRewardBtn != null)
            {
                // Reassigned on every open so the click claims the id of the stage currently
                // shown.
                UIEventListener.Get(getTotalRewardBtn.gameObject).onClick = delegate(GameObject a) 
                {
                    GameCenter.newDailySignMng.C2S_GetDailyReward(_data.id);
                };
            }
            #endregion
        }
    }

    private void RefreshTkBtn()
    {
        RefreshTkBtn(curSignRewardRef, canGet);
    }

    /// <summary>
    /// An already-claimed stage shows the claimed marker in place of the button. Otherwise the
    /// button is shown, grey and unclickable when it cannot be claimed yet; disabling the collider
    /// is what blocks the click.
    /// </summary>
    private void RefreshTkBtn(SignsRewardsRef _data, bool _canGetReward)
    {
        if (_data != null)
        {
            if(GameCenter.newDailySignMng.HaveGetRewardList.Contains(_data.id))
            {
                if (haveGetGo != null)
                {
                    haveGetGo.SetActive(true);
                }
                if (getTotalRewardBtn != null)
                {
                    getTotalRewardBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                if (getTotalRewardBtn != null)
                {
                    getTotalRewardBtn.gameObject.SetActive(true);
                }
                if (haveGetGo != null)
                {
                    haveGetGo.SetActive(false);
                }
                if (btnSpEx != null)
                {
                    btnSpEx.CurMaterialType = _canGetReward ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
                }
                
                BoxCollider boxC = getTotalRewardBtn.GetComponent<BoxCollider>();
                if (boxC != null)
                {
                    boxC.enabled = _canGetReward;
                }
            }
        }
    }
}
