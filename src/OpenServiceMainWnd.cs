/*
 * Runs the opening-server activity window: a row of tabs, one per activity type, and a content
 * area for the selected activity. Opening the window points it at the manager's info dictionary,
 * requests data for the manager's preferred type, and syncs the tabs. Server replies arrive
 * through events bound in HandEvent. OnGetOpenServiceDataEvent rebuilds the content from
 * curOpenServiceInfo, OnGetRedPointEvent updates the tab red dots, and OnRankUpdate fills an
 * inline leaderboard panel. Tab index i corresponds to OpenServiceType i + 1 throughout, and the
 * tier rows, icon buttons and rank rows are all pooled lists that grow on demand and are hidden
 * before reuse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 开服活动主面板
/// </summary>
public class OpenServiceMainWnd : GUIBase
{

    public UIGrid itemGrid;

    public GameObject itemPrefab;

    public UIScrollView itemScrollView;

    public UITexture bgTexture;

    public UILabel desOneTitle;

    public UILabel desOneLabel;

    public UILabel desTwoTitle;

    public UILabel desTwoLabel;

    public UILabel desThreeTitle;

    public GameObject noRank;

    public UIGrid goGird;

    public GameObject goPrefab;

    public UITimer remainTime;

    public UIButton goToRank;

    public List<OPenServiceBtnUI> toggleList = new List<OPenServiceBtnUI>();

    public List<GameObject> redTipList = new List<GameObject>();

    public UIButton closeBtn;

    /// <summary>
    /// The activity type currently shown. It is set by RefreshToggle on open and by OnChangeToggle
    /// on tab clicks, and read when the rank button or rank panel decides what to do.
    /// </summary>
    protected OpenServiceType curOpenType;

    public GameObject endGo;

    public GameObject notEndGo;

    public GameObject rankGo;

    public UIGrid rankGird;

    public GameObject rankPrefab;

    public UIButton closeRankGo;

    public GameObject rechargeTitle;

    public GameObject gemIntoTitle;

    //用来判断开服日期 字典 比较效率高
    protected Dictionary<OpenServiceType, OpenServiceInfo> openServiceDic =
        new Dictionary<OpenServiceType, OpenServiceInfo>();

    protected List<OpenServiceItemUI> openSeviceItemList = new List<OpenServiceItemUI>();

    protected List<OPenServiceBtnUI> openSeviceBtnList = new List<OPenServiceBtnUI>();

    protected List<OpenSerRankItem> openSeviceRankList = new List<OpenSerRankItem>();


    /// <summary>
    /// Each tab's click parameter is its list index, which OnChangeToggle turns back into an
    /// activity type.
    /// </summary>
    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        for (int i = 0; i < toggleList.Count; i++)
        {
            if (toggleList[i] != null)
            {
                UIEventListener.Get(toggleList[i].gameObject).onClick = OnChangeToggle;
                UIEventListener.Get(toggleList[i].gameObject).parameter = i;
            }
        }

        if (goToRank != null)
        {
            UIEventListener.Get(goToRank.gameObject).onClick = OnClickGoToRank;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }

        if (closeRankGo != null)
        {
            UIEventListener.Get(closeRankGo.gameObject).onClick = (go) =>
            {
                if (rankGo != null)
                {
                    rankGo.SetActive(false);
                }
            };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The dictionary is taken before RefreshToggle, which iterates it to set the tab lock
        // states and red dots.
        openServiceDic = GameCenter.openServiceMng.openServiceInfoDic;
        // The content area is filled only when the server reply raises OnGetOpenServiceDataEvent
        // and CreateAndRefresh runs.
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(GameCenter.openServiceMng.curNeedOpenType);
        RefreshToggle();
        SetRankBtnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Binding and unbinding use the same three handlers, so a closed window stops reacting to
    /// activity data, rank updates and red-dot changes.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent( _bind );
        if (_bind)
        {
            //创建和更新 主界面
            GameCenter.openServiceMng.OnGetOpenServiceDataEvent += CreateAndRefresh;
            //监听排行榜信息发送和打开排行榜界面
            GameCenter.rankingMng.OnRankUpdate += ShowRankTk;
            GameCenter.openServiceMng.OnGetRedPointEvent += RefreshRedTip;
        }
        else
        {
            GameCenter.openServiceMng.OnGetOpenServiceDataEvent -= CreateAndRefresh;
            GameCenter.rankingMng.OnRankUpdate -= ShowRankTk;
            GameCenter.openServiceMng.OnGetRedPointEvent -= RefreshRedTip;
        }
    }

    //对应各自按钮做出的反应
    void OnChangeToggle(GameObject _go)
    {
        // The +1 maps tab index to activity type. For example, the tab at index 0 requests type 1,
        // which matches the "(int)curOpenType - 1" used in RefreshToggle and the "Type - 1" used
        // in RefreshRedTip.
        curOpenType = (OpenServiceType)((int)UIEventListener.Get(_go).parameter + 1);
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(curOpenType);

        //玩家可重置滚动框的滚动位置
        if (itemScrollView != null)
        {
            itemScrollView.ResetPosition();
        }
    }

    //对应查看排行榜的按钮做出相应 马上到排行榜界面:
    void OnClickGoToRank(GameObject _go)
    {
        // Five rank activities set the ranking manager's target board and switch to the full
        // ranking window. Daily recharge and gem inlay only request rank data, and the reply comes
        // back through OnRankUpdate into ShowRankTk's inline panel. Other types do nothing.
        switch (curOpenType)
        {
            case OpenServiceType.EntourageRank:
                GameCenter.rankingMng.needOpenRankType = NewRankType.ENTOUREAGETOTAL;
                GameCenter.uIMng.SwitchToUI(GUIType.RANKING);
                break;
            case OpenServiceType.FightRank:
                GameCenter.rankingMng.needOpenRankType = NewRankType.FIGHTTOTAL;
                GameCenter.uIMng.SwitchToUI(GUIType.RANKING);
                break;
            case OpenServiceType.UpLevHero:
                GameCenter.rankingMng.needOpenRankType = NewRankType.LEVTOTAL;
                GameCenter.uIMng.SwitchToUI(GUIType.RANKING);
                break;
            case OpenServiceType.UpMountHero:
                GameCenter.rankingMng.needOpenRankType = NewRankType.MOUNTTOTAL;
                GameCenter.uIMng.SwitchToUI(GUIType.RANKING);
                break;
            case OpenServiceType.Pet:
                GameCenter.rankingMng.needOpenRankType = NewRankType.PETTOTAL;
                GameCenter.uIMng.SwitchToUI(GUIType.RANKING);
                break;
            case OpenServiceType.TodayRecharge:
                GameCenter.rankingMng.C2S_RequestRankDate(NewRankType.EVERDAYRECHARGE);
                break;
            case OpenServiceType.GemInto:
                GameCenter.rankingMng.C2S_RequestRankDate(NewRankType.GEMINTO);
                break;

        }
    }

    //对对应toggle 进行初始化并未和服务器公共数据一致
    void RefreshToggle()
    {
        // Tabs and red dots are paired with dictionary values by enumeration position, not by
        // Type. This display therefore depends on the dictionary yielding entries in tab order,
        // unlike RefreshRedTip, which indexes by Type.
        int _index = 0;
        foreach (OpenServiceInfo _info in openServiceDic.Values)
        {
            if (toggleList.Count > _index && toggleList[_index] != null)
            {
                toggleList[_index].SetOpenDayToggle(_info);
            }

            if (redTipList.Count > _index && redTipList[_index] != null)
            {
                redTipList[_index].SetActive(_info.ShowRedPoint);
            }
            _index++;
        }

        curOpenType = GameCenter.openServiceMng.curNeedOpenType;
        // Checks the tab whose index is curOpenType - 1. For example, type 3 selects
        // toggleList[2].
        for (int _k = 0 ; _k < toggleList.Count ; _k ++)
        {
            if (toggleList[_k] != null && _k == (int)curOpenType - 1)
            {
                toggleList[_k].GetComponent<UIToggle>().value = true;
            }
           
        }
    }

    //红点提示  获取主界面开服活动信息
    private void RefreshRedTip()
    {
        foreach (OpenServiceInfo _info in openServiceDic.Values)
        {
            // The red dot for an activity sits at index Type - 1. For example, Type 2 updates
            // redTipList[1], and a Type beyond the list is skipped.
            if (redTipList.Count > _info.Type - 1 && redTipList[_info.Type - 1] != null)
            {
                redTipList[_info.Type - 1].SetActive(_info.ShowRedPoint);
            }
        }
    }

    //接受服务器发送过来的开服活动信息 更新窗体
    private void CreateAndRefresh()
    {
        // The no-argument overload matches the event signature and always renders the manager's
        // current info, not the tab's own entry.
        CreateAndRefresh(GameCenter.openServiceMng.curOpenServiceInfo);
    }

    
    private void CreateAndRefresh(OpenServiceInfo _info)
    {
        if (_info != null)
        {
            if (bgTexture != null)
            {
                // The background is replaced only when the resource loads. If the load fails, the
                // previous activity's picture stays.
                Texture _texture = exResources.GetResource(ResourceType.TEXTURE, _info.PicIcon) as Texture;
                if (_texture != null)
                {
                    bgTexture.mainTexture = _texture;

                    _texture = null;
                }                
            }

            //set numericSet 内容
            for (int _k = 0; _k < openSeviceItemList.Count; _k++)
            {
                if (openSeviceItemList[_k] != null)
                {
                    openSeviceItemList[_k].gameObject.SetActive(false);
                }
            }
            // One tier row per Parameter entry. Rows are instantiated from itemPrefab under
            // itemGrid only when the pool is shorter than the tier count, and they are reused in
            // place otherwise.
            for (int i = 0, max = _info.Parameter.Count; i < max; i++)
            {
                if (openSeviceItemList.Count <= i)
                {
                    GameObject item = GameObject.Instantiate(itemPrefab) as GameObject;
                    item.transform.parent = itemGrid.transform;
                    item.transform.localPosition = Vector3.zero;
                    item.transform.localScale = Vector3.one;

                    OpenServiceItemUI ui = item.GetComponent<OpenServiceItemUI>();
                    openSeviceItemList.Add(ui);

                }

                if ( openSeviceItemList[i] != null)
                {
                    openSeviceItemList[i].gameObject.SetActive(true);
                    openSeviceItemList[i].SetOpenServiceData(_info ,i );
                }

               

            }

            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }           

            //set 开福活动的Icon信息 和 go前往 按钮:
            for (int _k = 0; _k < openSeviceBtnList.Count; _k++)
            {
                if (openSeviceBtnList[_k] != null)
                {
                    openSeviceBtnList[_k].gameObject.SetActive(false);
                }
            }
            // IconType and GoType are read at the same index, so GoType needs at least as many
            // entries as IconType.
            for (int _j = 0, max = _info.IconType.Count; _j < max; _j++)
            {
                if (openSeviceBtnList.Count <= _j)
                {
                    GameObject go = GameObject.Instantiate(goPrefab) as GameObject;
                    go.transform.parent = goGird.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;

                    OPenServiceBtnUI btnUI = go.GetComponent<OPenServiceBtnUI>();
                    openSeviceBtnList.Add(btnUI);                                         
                }

                if (openSeviceBtnList[_j] != null )
                {
                    openSeviceBtnList[_j].gameObject.SetActive(true);
                    openSeviceBtnList[_j].SetOPenServiceBtnUI(_info.IconType[_j],_info.GoType[_j]);
                }
            }

            if (goGird != null)
            {
                goGird.Reposition();
            }


            //set 下方数据显示:
            if (desOneTitle != null)
            {
                desOneTitle.text = _info.Des1;
            }

            if (desTwoTitle != null)
            {
                desTwoTitle.text = _info.Des2;
            }

            if (desThreeTitle != null)
            {
                desThreeTitle.text = _info.Des3;
            }

            // A MyRank of 0 or less counts as unranked: the "no rank" object replaces the rank
            // label, which is filled only when ranked.
            bool _isHaveRank = _info.MyRank > 0;
            if (noRank != null)
            {
                noRank.SetActive(!_isHaveRank);
            }

            if (desOneLabel != null)
            {
                desOneLabel.gameObject.SetActive(_isHaveRank);
            }

            if (desOneLabel != null && _isHaveRank)
            {
                desOneLabel.text = _info.MyRank.ToString();
            }

            if (desTwoLabel != null)
            {
                desTwoLabel.text = _info.MyValue.ToString();
            }

            // The activity counts as ended only after its last day. For example, with EndTime 7,
            // day 7 still shows the countdown, and day 8 shows the ended object.
            bool _isEnd = GameCenter.openServiceMng.curOpenServiceDay > _info.EndTime;
            if (endGo != null)
            {
                endGo.SetActive(_isEnd);
            }

            if (notEndGo != null)
            {
                notEndGo.SetActive(!_isEnd);
            }

            if (remainTime != null && notEndGo.activeSelf)
            {
                // The countdown runs to the server end time. On timeout it only activates endGo,
                // and notEndGo stays as it was. onTimeOut is reassigned on each refresh, so only
                // the latest handler fires.
                remainTime.StartIntervalTimer(_info.ServerEndTime);
                remainTime.onTimeOut = (x) =>
                {
                    if (endGo != null)
                    {
                        endGo.SetActive( true );
                    }
                };
            }
        }
    }

    /// <summary>
    /// Opens the inline rank panel. Only the daily recharge and gem inlay titles are toggled by the
    /// current type, so the panel is meant for the two types whose rank button requests data
    /// instead of switching windows.
    /// </summary>
    private void ShowRankTk(List<RankingInfo> _list)
    {
        if (rankGo != null)
        {
            rankGo.SetActive(true);
        }

        if (rechargeTitle != null)
        {
            rechargeTitle.SetActive(curOpenType == OpenServiceType.TodayRecharge);
        }

        if (gemIntoTitle != null)
        {
            gemIntoTitle.SetActive( curOpenType == OpenServiceType.GemInto);
        }

        // Same pooling as the tier rows: hide every rank row, then reuse or instantiate one per
        // entry in _list and fill it.
        for (int _k = 0; _k < openSeviceRankList.Count; _k++)
        {
            if (openSeviceRankList[_k] != null)
            {
                openSeviceRankList[_k].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < _list.Count; ++i)
        {
            
            if (openSeviceRankList.Count <= i)
            {
                GameObject item = GameObject.Instantiate(rankPrefab) as GameObject;
                item.transform.parent = rankGird.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;

                OpenSerRankItem ui = item.GetComponent<OpenSerRankItem>();
                openSeviceRankList.Add(ui);

            }

            if (openSeviceRankList[i] != null)
            {
                openSeviceRankList[i].gameObject.SetActive(true);
                openSeviceRankList[i].SetOpenSerRankItem(_list[i]);
            }
        }

         if (rankGird != null)
        {
            rankGird.Reposition();
         }
    }

    private void SetRankBtnOpen()
    {
        if (goToRank != null)
        {
            // The rank button is visible only when the player manager reports FunctionType.Rand as
            // open. It is evaluated once per window open.
            goToRank.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Rand));
        }
    }

}
