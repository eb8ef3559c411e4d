/*
 * Guild warehouse panel. It builds one item cell per depot slot for the guild level and a fixed
 * pool of record labels. It fills the cells from the guild manager's box data when the box event
 * fires, and the labels when the donation event fires. HandEvent wires those events and the guild
 * point event, and OnEnable resets the buttons, builds the empty grid and asks the server for
 * guild points. Cells can be switched to a selectable mode where clicks toggle a mark, and marked
 * cells are gathered into a destroy request. A second panel previews the guild point exchange
 * reward and sends the exchange once contribution and remaining count allow it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildBoxWnd : SubWnd
{
    public GameObject giveEquipe;
    public GameObject destoryEquip;
    public GameObject inClearBtn;
    public UILabel count;
    public GameObject outClearBtn;
    public UILabel labTemp;
    public UIGrid infoParent;
    public ItemUI tempItem;
    public UIGrid gridParent;
    public UIGrid rewardGrid;
    public DonateWnd donateWnd;
    public GuildBoxClearWnd clearWnd;
    public UIButton exchangeButton;       // 兑换按钮

    // MARK: 仓库兑换奖励
    public GameObject guildPointRewardPanle;    // 仓库兑换奖励面板
    public GameObject guildPointRewardClose;    // 仓库兑换奖励关闭按钮
    public GameObject guildPointRewardOpen;     // 仓库兑换奖励开启按钮
    public ItemUI rewardItem;                   // 显示的道具物品
    public UILabel remainTime;                  // 剩余次数
    public UILabel needPoint;                   // 需求贡献
    public UILabel NoLog;

    /// <summary>
    /// Number of record labels that Refresh builds. RecordInfo writes only labels whose index
    /// already exists, so at most this many records are shown.
    /// </summary>
    public int maxInfo = 50;
    /// <summary>
    /// Reused buffer of box ids gathered from marked cells; it is cleared before each destroy
    /// request.
    /// </summary>
    private List<uint> destoryList = new List<uint>();

    /// <summary>
    /// Warehouse cells keyed by grid position from 0. Refresh creates them up to the depot size,
    /// and NormalModel and ClearMode add more when the box holds more items than there are cells.
    /// </summary>
    private Dictionary<int, ItemUI> allGridDic = new Dictionary<int, ItemUI>();
    /// <summary>
    /// Record labels keyed 0 to maxInfo - 1, reused for every record refresh.
    /// </summary>
    private Dictionary<int, UILabel> infoDic = new Dictionary<int, UILabel>();

    // 显示的道具物品
    private Dictionary<int, ItemUI> rewardDic = new Dictionary<int, ItemUI>();

    /// <summary>
    /// Text fragments loaded from text replace entries 120 and 121 in RecordInfo; they stay empty
    /// until the first record event.
    /// </summary>
    private string donateText = string.Empty;
    private string deleteText = string.Empty;

    /// <summary>
    /// Handlers are attached with += once per component lifetime, and each button that is not
    /// assigned is skipped.
    /// </summary>
    void Awake()
    {
        // 仓库兑换奖励相关按钮
        if(guildPointRewardClose != null)
        {
            UIEventListener.Get(guildPointRewardClose).onClick += OnRewardPanelClose;
        }
        if(guildPointRewardOpen != null)
        {
            UIEventListener.Get(guildPointRewardOpen).onClick += OnRewardPanelOpen;
        }
        // 兑换按钮
        if (exchangeButton != null)
        {
            UIEventListener.Get(exchangeButton.gameObject).onClick += OnAskExchangeReward;
        }

        // 仓库相关
        if (giveEquipe != null)
        { 
            UIEventListener.Get(giveEquipe.gameObject).onClick += OnGiveEquip;
        }
        if (inClearBtn != null)
        {
            UIEventListener.Get(inClearBtn.gameObject).onClick += OnInCleanModel;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();

        // Hiding the clear window here means each open starts in the normal view.
        if (clearWnd != null)
        {
            clearWnd.gameObject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Binding clears the manager's record list first, so records from an earlier session are
        // dropped before new events arrive. Unbinding removes the same three handlers, so the
        // manager keeps no reference to a closed window.
        if (_bind)
        {
            GameCenter.guildMng.recordList.Clear();
            GameCenter.guildMng.OnGuildBoxEvent += FillData;
            GameCenter.guildMng.OnDonateEvent += RecordInfo;
            // 工会仓库兑换
            GameCenter.guildMng.OnGetGuildPoint += RefreshGuildPointPreview;
        }
        else
        {
            GameCenter.guildMng.OnGuildBoxEvent -= FillData;
            GameCenter.guildMng.OnDonateEvent -= RecordInfo;
            // 工会仓库兑换
            GameCenter.guildMng.OnGetGuildPoint -= RefreshGuildPointPreview;
        }
    }
    /// <summary>
    /// Runs each time the object becomes active. It restores the default buttons (donate and clear
    /// entry shown, destroy and exit hidden) and builds the empty grid through Refresh. It then
    /// requests guild points, whose reply reaches RefreshGuildPointPreview through OnGetGuildPoint.
    /// </summary>
    void OnEnable()
    {
        if (giveEquipe != null)
        {
            giveEquipe.SetActive(true);
        }
        if (destoryEquip != null)
        {
            destoryEquip.SetActive(false);
        }
        if (inClearBtn != null)
        {
            inClearBtn.SetActive(true);
        }
        if (outClearBtn != null)
        {
            outClearBtn.SetActive(false);
        }

        Refresh();

        GameCenter.guildMng.C2S_AskGuildPoint();
    }

    void OnDisable()
    {
    }

    void Refresh()
    {
        // Nothing is built when the player has no guild; only the label grid is repositioned.
        if (GameCenter.guildMng.MyGuildInfo != null)
        {
            GuildLevelRef refGuild = ConfigMng.Instance.GetGuildLevelRef(GameCenter.guildMng.MyGuildInfo.GuildLv);
            if (refGuild != null)
            {
                // Cells are added only while the grid holds no more than depotNum cells, and only
                // missing keys are filled. For example, 20 cells and depotNum 30 create keys 20 to
                // 29 as empty cells. Existing cells are not removed when the depot is smaller.
                if (allGridDic.Count <= refGuild.depotNum)
                {
                    for (int i = 0; i < refGuild.depotNum; i++)
                    {
                        if (!allGridDic.ContainsKey(i))
                        {
                            ItemUI item = GameObject.Instantiate<ItemUI>(tempItem);
                            item.transform.SetParent(gridParent.transform, false);
                            item.gameObject.SetActive(true);
                            item.FillInfo(null);
                            allGridDic.Add(i, item);
                        }

                    }

                }

            }
            if (gridParent != null)
            {
                gridParent.Reposition();
            }

            // Labels are created hidden once and afterwards only hidden again, so RecordInfo
            // decides which ones show.
            for (int i = 0; i < maxInfo; i++)
            {
                if (!infoDic.ContainsKey(i))
                {
                    UILabel lab = GameObject.Instantiate<UILabel>(labTemp);
                    lab.transform.SetParent(infoParent.transform, false);
                    lab.gameObject.SetActive(false);
                    infoDic.Add(i, lab);
                }
                else
                {
                    infoDic[i].gameObject.SetActive(false);
                }
            }
        }
        if (infoParent != null)
        {
            infoParent.Reposition();        // 尽量刷新
        }
    }
    void FillData()
    {
        NormalModel();
        // FillData redraws the grid in display mode, then hides the clear entry for anyone other
        // than the chairman. It reads MyGuildInfo without a null check when the box event fires.
        if (GameCenter.guildMng.MyGuildInfo.MyPosition != GuildMemPosition.CHAIRMAN && inClearBtn != null)
        {
            inClearBtn.SetActive(false);
        }

    }

    private void OnInCleanModel(GameObject _obj)
    {
        // Opens the clear window only when the authority entry for the player's position has
        // donate equal to 1. It then redraws the grid through FillData.
        AuthorityRef authority = ConfigMng.Instance.GetAuthority((int)GameCenter.guildMng.MyGuildInfo.MyPosition);
        if (authority.donate == 1)
        {
            if (clearWnd != null)
            {
                clearWnd.gameObject.SetActive(true);
            }
            FillData();
        }
    }

    private void OnOutCleanModel(GameObject _obj)
    {
        FillData();
    }

    private void OnDestroyEquip(GameObject _obj)
    {
        // Collects the GuildBoxID of every cell that is marked and has a nonzero id. Any found ids
        // go out in one destroy request. Fresh box data is always requested afterwards, so the
        // grid is rebuilt from the reply.
        destoryList.Clear();
        foreach (int key in allGridDic.Keys)
        {
            if (allGridDic[key].EQInfo != null && allGridDic[key].GuildBoxState && allGridDic[key].EQInfo.GuildBoxID != 0)
            {
                if (destoryList != null) destoryList.Add((uint)allGridDic[key].EQInfo.GuildBoxID);
            }
        }
        if (destoryList.Count > 0)
        {
            GameCenter.guildMng.C2S_AskListDestory(destoryList);
        }

        GameCenter.mainPlayerMng.guildMng.C2S_AskBoxData();
    }

    private void OnGiveEquip(GameObject _obj)
    {
        if (donateWnd != null)
        {
            donateWnd.gameObject.SetActive(true);
        }
    }

    #region 仓库展示
    /// <summary>
    /// 仓库捐献模式
    /// </summary>
    protected void NormalModel()
    {
        if (count != null)
        {
            count.text = "[b]" + GameCenter.guildMng.DanataValue;
        }

        // Every cell is first emptied and unmarked, so cells past the current item count show as
        // empty.
        foreach (int key in allGridDic.Keys)
        {
            if (allGridDic[key] != null)
            {
                allGridDic[key].FillInfo(null);
                allGridDic[key].OnSelectEvent = null;
                allGridDic[key].chonse.gameObject.SetActive(false);
            }
        }

        if (GameCenter.guildMng.GuildBoxData.Count > 0)
        {
            // Items fill cells in the enumeration order of GuildBoxData, one per index from 0.
            // When the box holds more items than cells, new cells are instantiated and appended,
            // so the grid can grow past depotNum.
            int index = 0;
            foreach (int boxId in GameCenter.guildMng.GuildBoxData.Keys)
            {
                EquipmentInfo einfo = new EquipmentInfo((int)GameCenter.guildMng.GuildBoxData[boxId].type, EquipmentBelongTo.PREVIEW);
                if (einfo != null)
                {
                    einfo.GuildBoxID = (int)GameCenter.guildMng.GuildBoxData[boxId].id;
                    if (allGridDic.ContainsKey(index))
                    {
                        allGridDic[index].FillInfo(einfo);
                        // Clearing GuildBoxState drops any mark left from the selection mode.
                        allGridDic[index].GuildBoxState = false;
                        allGridDic[index].ShowTooltip = true;      // 显示tip
                        if (allGridDic[index].OnSelectEvent != null)
                        {
                            allGridDic[index].OnSelectEvent = null;     // 置null
                        }
                        allGridDic[index].chonse.gameObject.SetActive(false);
                        index++;
                    }
                    else
                    {
                        ItemUI item = GameObject.Instantiate<ItemUI>(tempItem);
                        item.transform.SetParent(gridParent.transform, false);
                        item.ShowTooltip = true;
                        item.gameObject.SetActive(true);
                        item.FillInfo(einfo);
                        allGridDic.Add(index, item);
                        allGridDic[index].chonse.gameObject.SetActive(false);
                        index++;
                    }
                }
                else
                {
                    Debug.LogError("装备索引错误");
                }
            }
        }
    }

    /// <summary>
    /// Selection view with the same layout as NormalModel, but tooltips are off. Each filled cell
    /// sends clicks to OnGuildBoxItemSelect, so a click marks the cell instead of showing its tip.
    /// </summary>
    protected void ClearMode()
    {

        foreach (int key in allGridDic.Keys)
        {
            if (allGridDic[key] != null)
            {
                allGridDic[key].FillInfo(null);
                allGridDic[key].OnSelectEvent = null;
                allGridDic[key].chonse.gameObject.SetActive(false);
            }
        }

        if (GameCenter.guildMng.GuildBoxData.Count > 0)
        {
            int index = 0;
            foreach (int boxId in GameCenter.guildMng.GuildBoxData.Keys)
            {
                EquipmentInfo einfo = new EquipmentInfo((int)GameCenter.guildMng.GuildBoxData[boxId].type, EquipmentBelongTo.PREVIEW);
                if (einfo != null)
                {
                    einfo.GuildBoxID = (int)GameCenter.guildMng.GuildBoxData[boxId].id;
                    if (allGridDic.ContainsKey(index))
                    {
                        allGridDic[index].ShowTooltip = false;  // 不显示tips
                        allGridDic[index].FillInfo(einfo);
                        allGridDic[index].OnSelectEvent = OnGuildBoxItemSelect;
                        index++;
                    }
                    else
                    {
                        ItemUI item = GameObject.Instantiate<ItemUI>(tempItem);
                        item.ShowTooltip = false;   // 不显示tips
                        item.OnSelectEvent = OnGuildBoxItemSelect;  // 道具的点击响应
                        item.transform.SetParent(gridParent.transform, false);
                        item.gameObject.SetActive(true);
                        item.FillInfo(einfo);
                        allGridDic.Add(index, item);
                        index++;
                    }
                }
                else
                {
                    Debug.LogError("装备索引错误");
                }
            }
        }

    }

    private void OnGuildBoxItemSelect(ItemUI _itemUI)
    {
        if (_itemUI != null)
        {
            // The mark's visibility is the source of truth and GuildBoxState copies it, so two
            // clicks return a cell to unmarked.
            _itemUI.chonse.gameObject.SetActive(!_itemUI.chonse.gameObject.activeSelf);
            _itemUI.GuildBoxState = _itemUI.chonse.gameObject.activeSelf;
        }
        else
        {
            Debug.LogError("Method----->OnGuildBoxItemSelect:_itemUI is null");
        }
    }

    /// <summary>
    /// 仓库操作记录
    /// </summary>
    /// <param name="recordQ"></param>
    void RecordInfo(LimmitQueue<st.net.NetBase.donation_record_list> recordQ)
    {
        // Texts 120 and 121 are read again on every record event.
        TextReplaceConfigRef refData = ConfigMng.Instance.GetTextReplaceConfigRef(120);
        if (refData != null)
        {
            donateText = refData.textReplace;
        }
        TextReplaceConfigRef refData1 = ConfigMng.Instance.GetTextReplaceConfigRef(121);
        if (refData1 != null)
        {
            deleteText = refData1.textReplace;
        }

        // The empty-log hint shows only when the queue has no entries.
        NoLog.gameObject.SetActive(recordQ.Count == 0);
        int i = 0;
        if (recordQ != null)
        {
            // Records are written in queue order to labels 0, 1, 2 and so on. Once i reaches
            // maxInfo no label exists, and the remaining records are skipped.
            foreach (var v in recordQ)
            {
                if (infoDic.ContainsKey(i))
                {
                    EquipmentInfo einfo = new EquipmentInfo((int)v.building_num, EquipmentBelongTo.PREVIEW);
                    if (einfo != null)
                    {
                        // Sort 0 renders as subscriber, then donate text, then item name. Any
                        // other sort renders as item name, then delete text. The item name comes
                        // from building_num used as an item id.
                        if (v.sort == 0)
                        {
                            infoDic[i].text = v.donation_subscriber + donateText + einfo.ItemName;
                        }
                        else
                        {
                            infoDic[i].text = einfo.ItemName + deleteText;
                        }
                        infoDic[i].gameObject.SetActive(true);
                        i++;
                    }
                    else
                    {
                        Debug.LogError("装备索引错误");
                    }
                }
            }
        }

        if (infoParent != null)
        {
            infoParent.Reposition();        // 尽量刷新
        }
    }

    #endregion
    #region 仓库工会兑换奖励

    /// <summary>
    /// 询问兑换工会奖励
    /// </summary>
    /// <param name="_obj"></param>
    private void OnAskExchangeReward(GameObject _obj)
    {
        // Checks run in order: contribution against the level's point cost, then remaining
        // exchange count, then the request. Only one message or request results from each click.
        GuildPointRef guildPointRef = ConfigMng.Instance.GetGuildPointRef(GameCenter.mainPlayerMng.MainPlayerInfo.Level);
        if(GameCenter.guildMng.DanataValue < guildPointRef.point)
        {
            // 贡献值不足的提示
            GameCenter.messageMng.AddClientMsg(12, new string[]{new EquipmentInfo(28, EquipmentBelongTo.PREVIEW).ItemName});
        }
        else if(GameCenter.mainPlayerMng.guildMng.canGuildPointExchangeCount <= 0)
        {
            // 次数不足
            GameCenter.messageMng.AddClientMsg(338);
        }
        else
        {
            // MARK: 兑换工会点奖励
            GameCenter.mainPlayerMng.guildMng.C2S_AskGuildPointExchangeReward();
        }
    }
    /// <summary>
    /// 开启预览兑换工会奖励
    /// </summary>
    private void OnRewardPanelOpen(GameObject _obj)
    {
        // Opening shows the panel and redraws it at once, rather than waiting for the next guild
        // point event.
        guildPointRewardPanle.SetActive(true);
        RefreshGuildPointPreview();
    }
    /// <summary>
    /// 奖励兑换面板的关闭
    /// </summary>
    /// <param name="_obj"></param>
    private void OnRewardPanelClose(GameObject _obj)
    {
        guildPointRewardPanle.SetActive(false);

    }
    /// <summary>
    /// 刷新预览界面
    /// </summary>
    private void RefreshGuildPointPreview()
    {
        // Reward, cost and remaining count are all read for the main player's current level. This
        // runs when the panel opens and on every guild point event, even while the panel is
        // hidden.
        GuildPointRef guildPointRef = ConfigMng.Instance.GetGuildPointRef(GameCenter.mainPlayerMng.MainPlayerInfo.Level);
        if(guildPointRef != null)
        {
            List<EquipmentInfo> _rewardList = GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(guildPointRef.reward);
            FillRewardItems(_rewardList);
            if(remainTime != null)
            {
                remainTime.text = GameCenter.mainPlayerMng.guildMng.canGuildPointExchangeCount.ToString();
            }
            if(needPoint != null)
            {
                needPoint.text = guildPointRef.point.ToString();
            }
            if (count != null)
            {
                count.text = "[b]" + GameCenter.guildMng.DanataValue;
            }
        }
        else
        {
            Debug.LogError("guildPointRef is null!");
        }
    }
    /// <summary>
    /// 展示兑换奖励
    /// </summary>
    /// <param name="_rewardList"></param>
    private void FillRewardItems(List<EquipmentInfo> _rewardList)
    {
        if(_rewardList != null)
        {
            // All slots are hidden first, so rewards missing from the new list disappear.
            foreach (ItemUI slot in rewardDic.Values)
            {
                if (slot != null)
                {
                    slot.gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < _rewardList.Count; i++)
            {
                // Slots are keyed by item EID and reused across refreshes; if two rewards share an
                // EID, the later one refills the same slot. A new slot is registered only when
                // AddChild reports success.
                if(!rewardDic.ContainsKey(_rewardList[i].EID))
                {
                    ItemUI item = GameObject.Instantiate<ItemUI>(rewardItem);
                    item.FillInfo(_rewardList[i]);
                    if(UsualAPI.AddChild(rewardGrid.gameObject, item.gameObject))
                    {
                        rewardDic.Add(_rewardList[i].EID, item);
                        item.gameObject.SetActive(true);
                    }
                    else
                    {
                        Debug.LogError("guild reward add child failure!");
                    }
                }
                else
                {
                    rewardDic[_rewardList[i].EID].FillInfo(_rewardList[i]);
                    rewardDic[_rewardList[i].EID].gameObject.SetActive(true);
                }
            }
        }
        else
        {
            Debug.LogError("_rewardList is null");
        }


    }
    #endregion
}
