/*
 * Keeps the client's copy of store data. Store packets become MallMngData entries filed by store
 * id in mallDic. Mystery-store packets rebuild a table keyed by item type plus an ordered list of
 * AdventureStoreInfo. CreateNew either builds a manager or reuses the player's existing one,
 * removing and re-adding its two message handlers; Init then immediately asks the server for
 * mystery-store data. Arriving data is announced through OnRefreshMallEvent and
 * OnAdventureStoreUpdate, while the refresh, buy and close requests only send messages and leave
 * local tables unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Snapshot of one store as sent by the server. Both dictionaries are keyed by position in the
/// packet's lists, not by cell id, so the first listed cell is key 0.
/// </summary>
public class MallMngData : ActorData
{
    public int mallID;
    public int autoFreshTimes;
    public int freshTimes;
    public Dictionary<int, st.net.NetBase.store_cell_info> mallCellDic = new Dictionary<int, st.net.NetBase.store_cell_info>();
    public Dictionary<int, st.net.NetBase.store_cell_info> mallAdvDic = new Dictionary<int, st.net.NetBase.store_cell_info>();

    public MallMngData()
    {
    }

    /// <summary>
    /// Copies the counters with int casts and fills both dictionaries in list order. For example, a
    /// packet with three cells and one shown cell yields cell keys 0, 1 and 2 and advert key 0.
    /// </summary>
    public MallMngData(pt_store_info_d033 _info)
    {
        mallID = (int)_info.store_id;
        autoFreshTimes = (int)_info.auto_fresh_time;
        freshTimes = (int)_info.fresh_times;
        mallCellDic.Clear();
        mallAdvDic.Clear();
        for (int i = 0; i < _info.cell_list.Count; i++)
        {
            mallCellDic[i] = _info.cell_list[i];
        }
        for (int i = 0; i < _info.show_cell_list.Count; i++)
        {
            mallAdvDic[i] = _info.show_cell_list[i];
        }
    }
}

/// <summary>
/// Wraps one mystery-store entry from the server and finds its price row in the config table by
/// item type.
/// </summary>
public class AdventureStoreInfo
{
    protected mystery_store_item_list serverData;
    protected AdventureStoreRef refData;
    public AdventureStoreInfo(mystery_store_item_list _serverData)
    {
        serverData = _serverData;
    }


    /// <summary>
    /// Looks the row up by item_type and returns null after logging an error when the table has
    /// none. CostNum and NewCostNum read fields from the result, so they need a config row for the
    /// item type.
    /// </summary>
    protected AdventureStoreRef RefDate
    {
        get
        {
            if (refData == null)
            {
                if (ConfigMng.Instance.GetAdventureStoreRef((int)serverData.item_type) == null)
                {
                    Debug.LogError("奇遇商店表有问题");
                    return null;
                }
                else return ConfigMng.Instance.GetAdventureStoreRef((int)serverData.item_type);
            }
            else return refData;
        }
    }

    public int ItemId
    {
        get { return (int)serverData.item_type; }
    }

    public int ItemNum
    {
        get { return (int)serverData.item_num; }
    }

    /// <summary>
    /// 原始购买所需代币数量
    /// </summary>
    public int CostNum
    {
        get { return RefDate.costnum; }
    }

    /// <summary>
    /// 最新购买代币数量
    /// </summary>
    public int NewCostNum
    {
        get { return RefDate.newcostnum; }
    }

}
/// <summary>
/// Client-side store manager for the main player.
/// </summary>
public class MallMng
{
    public System.Action<int> OnRefreshMallEvent;
    /// <summary>
    /// Maps store id to MallMngData; each store packet replaces the entry for its id.
    /// </summary>
    protected FDictionary mallDic = new FDictionary();
    public FDictionary MallDic { get { return mallDic; } }

    /// <summary>
    /// Set only when a store packet arrives while OnRefreshMallEvent has a listener.
    /// </summary>
    public int CurMallID { get; private set; }

    MallType mallType = MallType.EVERYDAYLIMIT;//当前刷新类型
    public MallType CurMallType { get { return mallType; } set { mallType = value; } }
    /// <summary>
    /// Returns null for a store id that has not been received yet.
    /// </summary>
    public MallMngData GetMallDicByMallId(int _id)
    {
        if (mallDic.ContainsKey(_id))
        {
            return mallDic[_id] as MallMngData;
        }
        else return null;
    }

    /// <summary>
    /// Filled from the mystery-store packet's finish-time field and reset to 0 in UnRegist.
    /// </summary>
    protected int freshTimes;//当前刷新次数
    public int FreshTimes { get { return freshTimes; } set { freshTimes = value; } }

    /// <summary>
    /// Treats _time as Unix seconds. It converts the 1970 epoch to local time, then adds _time ×
    /// 10,000,000 ticks, because one tick is 100 ns. The long cast comes before the multiplication
    /// so large values do not overflow int. For example, 3600 adds 36,000,000,000 ticks, one hour
    /// past the local epoch.
    /// </summary>
    public string ToDateTime(int _time)
    {
        System.DateTime localTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long lTicks = localTime.Ticks + (long)_time * 10000 * 1000;
        System.DateTime dt = new System.DateTime(lTicks);
        return dt.ToShortTimeString().ToString();
    }
    /// <summary>
    /// On reuse, the handlers are removed before Init adds them again, so each message code keeps
    /// one handler from this object. The same instance is returned with its tables intact. A new
    /// manager is returned but is not stored on _main here.
    /// </summary>
    public static MallMng CreateNew(MainPlayerMng _main)
    {
        if (_main.mallMng == null)
        {
            var _mgr = new MallMng();
            _mgr.Init();
            return _mgr;
        }
        else
        {
            _main.mallMng.UnRegist();
            _main.mallMng.Init();
            return _main.mallMng;
        }
    }
    void Init()
    {
        // Handlers are registered before the mystery-store request goes out, so the reply has
        // somewhere to land.
        MsgHander.Regist(MsgCodes.GotMallData, S2C_GetMallList);
        MsgHander.Regist(MsgCodes.MysteryStoreData, S2C_GetMysteryStoreData);
        C2S_AskRefAdventureMall();
    }
    void UnRegist()
    {
        MsgHander.UnRegist(MsgCodes.GotMallData, S2C_GetMallList);
        MsgHander.UnRegist(MsgCodes.MysteryStoreData, S2C_GetMysteryStoreData);
        FreshTimes = 0;
    }

    /// <summary>
    /// Ignores packets of other types. It builds a new MallMngData and overwrites any entry with
    /// the same id.
    /// </summary>
    protected void S2C_GetMallList(Pt _pt)
    {
        pt_store_info_d033 info = _pt as pt_store_info_d033;
        if (info != null)
        {
            var _mall = new MallMngData(info);
            if (mallDic.ContainsKey(_mall.mallID))
            {
                mallDic[_mall.mallID] = _mall;
            }
            else
            {
                mallDic.Add(_mall.mallID, _mall);
            }
            if (OnRefreshMallEvent != null)
            {
                // CurMallID changes only inside this check, so with no listener it keeps its old
                // value.
                CurMallID = _mall.mallID;
                OnRefreshMallEvent(_mall.mallID);
            }
        }
    }

    /// <summary>
    /// 请求刷新
    /// </summary>
    public void C2S_AskRefresh(int _action, int id)
    {
        // _action selects the request kind; id travels in the unsigned data field.
        var _pt = new pt_action_int_d003();
        _pt.action = _action;
        _pt.data = (ulong)id;
        NetMsgMng.SendMsg(_pt);
    }
    /// <summary>
    /// 购买道具
    /// </summary>
    /// <param name="cellsId">单元表ID（gds_index）</param>
    public void C2S_BuyItem(int _mallId, int cellsId, int num)
    {
        var _pt = new pt_store_buy_d034();
        _pt.cell_id = (uint)cellsId;
        _pt.store_id = (uint)_mallId;
        _pt.buy_num = (uint)num;
        // Each purchase gets a new serial id from NetMsgMng.
        _pt.seq = NetMsgMng.CreateNewSerializeID();
        NetMsgMng.SendMsg(_pt);
    }


    /// <summary>
    /// Keyed by item type; adventureMallList holds the same objects in packet order.
    /// </summary>
    protected FDictionary adventureMallDic = new FDictionary();
    public FDictionary AdventureMallDic { get { return adventureMallDic; } }
    protected List<AdventureStoreInfo> adventureMallList = new List<AdventureStoreInfo>();
    public List<AdventureStoreInfo> AdventureMallList { get { return adventureMallList; } }
    public System.Action OnAdventureStoreUpdate;
    /// <summary>
    /// 收到奇遇商店所有的商品数据
    /// </summary>
    void S2C_GetMysteryStoreData(Pt _pt)
    {
        pt_mystery_store_data_d413 info = _pt as pt_mystery_store_data_d413;
        if (info != null)
        {
            FreshTimes = (int)info.mystery_store_finish_time;
            // Both containers are cleared first, so each packet replaces the whole mystery-store
            // contents. An empty list leaves them empty but still raises the update event.
            adventureMallDic.Clear();
            adventureMallList.Clear();
            if (info.mystery_store_item_list.Count > 0)
            {
                for (int i = 0; i < info.mystery_store_item_list.Count; i++)
                {
                    mystery_store_item_list _item = info.mystery_store_item_list[i];
                    // Only the first entry for an item type is kept and later duplicates are
                    // skipped, so the list and the dictionary stay the same length.
                    if (!adventureMallDic.ContainsKey((int)_item.item_type))
                    {
                        adventureMallDic[(int)_item.item_type] = new AdventureStoreInfo(_item);
                        adventureMallList.Add(adventureMallDic[(int)_item.item_type] as AdventureStoreInfo);
                    }
                }
            }
            if (OnAdventureStoreUpdate != null)
            {
                OnAdventureStoreUpdate();
            }
        }
    }

    /// <summary>
    /// 请求神秘商店数据
    /// </summary>
    public void C2S_AskRefAdventureMall()
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = (int)RequestType.MysteryStoreData;
        NetMsgMng.SendMsg(_pt);
    }
    /// <summary>
    /// Only notifies the server; nothing local is cleared.
    /// </summary>
    public void C2S_AskCloseAdventureMall()
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = (int)RequestType.MysteryStoreClose;
        NetMsgMng.SendMsg(_pt);
    }

    /// <summary>
    /// Sends the chosen entries as given with a new serial id; local tables are not touched here.
    /// </summary>
    public void C2S_BuyAdventureMallItem(List<mystery_store_item_list> list)
    {
        var _pt = new pt_mystery_store_buy_d414();
        _pt.buy_item_info = list;
        _pt.seq = NetMsgMng.CreateNewSerializeID();
        NetMsgMng.SendMsg(_pt);
    }



}
