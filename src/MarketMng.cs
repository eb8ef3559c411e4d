/*
 * Keeps the client's view of the auction market: other players' listings in autionShopDic and the
 * player's own listings in myGoodsDic, both keyed by shop id. Server packets merge entries into
 * these tables, then raise OnAutionShopUpdate or OnMyGoodsUpdate. Requesting page 0 of listings,
 * or requesting the player's goods, clears the matching table so the reply rebuilds it. CreateNew
 * reuses the GameCenter instance by removing and re-adding its handlers, which also empties both
 * tables. Two singleton comparers order MarketData by Lev.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class MarketMng
{
    public System.Action OnAutionShopUpdate;//拍卖商店商品刷新协议
    public System.Action OnMyGoodsUpdate;//我的商品刷新协议
    /// <summary>
    /// The public field and the AutionShopDic property expose the same table.
    /// </summary>
    public FDictionary autionShopDic = new FDictionary();
    protected FDictionary myGoodsDic = new FDictionary();
    public FDictionary AutionShopDic
    {
        get
        {
            return autionShopDic;
        }
    }
    public FDictionary MyGoodsDic
    {
        get { return myGoodsDic; }
    }
    public System.Action<EquipmentInfo> OnSelectMarketEvent;


    public static MarketMng CreateNew()
    {
        if (GameCenter.marketMng == null)
        {
            var _mgr = new MarketMng();
            _mgr.Init();
            return _mgr;
        }
        else
        {
            GameCenter.marketMng.UnRegist();
            GameCenter.marketMng.Init();
            return GameCenter.marketMng;
        }
    }

    /// <summary>
    /// Clears both tables before registering, so a reused manager starts empty.
    /// </summary>
    void Init()
    {
        autionShopDic.Clear();
        myGoodsDic.Clear();
        MsgHander.Regist(MsgCodes.SendAutionShopInfo, S2C_GotAutionShop);
        MsgHander.Regist(MsgCodes.SendMyGoods, S2C_GotMyGoodsData);
    }
    void UnRegist()
    {
        MsgHander.UnRegist(MsgCodes.SendAutionShopInfo, S2C_GotAutionShop);
        MsgHander.UnRegist(MsgCodes.SendMyGoods, S2C_GotMyGoodsData);
        autionShopDic.Clear();
        myGoodsDic.Clear();
    }

    /// <summary>
    /// 收到拍卖商品的数据
    /// </summary>
    protected void S2C_GotAutionShop(Pt info)
    {
        pt_auction_shop_d429 _news = info as pt_auction_shop_d429;
        if (_news != null)
        {
            for (int i = 0; i < _news.auction_shop_list.Count; i++)
            {
                MarketData _md = new MarketData(_news.auction_shop_list[i]);
                // Merge rule for each entry: a new id is added as is, even with count 0. An
                // existing id with count 0 is removed, otherwise it is replaced.
                if (!autionShopDic.ContainsKey(_md.ShopId))
                {
                    autionShopDic.Add(_md.ShopId, _md);
                }
                else
                {
                    if (_md.ItemNum != 0)
                    {
                        autionShopDic[_md.ShopId] = _md;
                    }
                    else
                    {
                        autionShopDic.Remove(_md.ShopId);
                    }
                }
            }

            if (OnAutionShopUpdate != null)
            {
                OnAutionShopUpdate();
            }
        }
    }
    /// <summary>
    /// 收到我的商品的数据
    /// </summary>
    protected void S2C_GotMyGoodsData(Pt info)
    {
        pt_putaway_data_d42a _news = info as pt_putaway_data_d42a;
        if (_news != null)
        {
            for (int i = 0; i < _news.putaway_data_info.Count; i++)
            {
                MyGoodsData _md = new MyGoodsData(_news.putaway_data_info[i]);
                // Same merge rule as the auction table: add new ids, replace on a nonzero count,
                // remove on 0.
                if (!myGoodsDic.ContainsKey(_md.ShopId))
                {
                    myGoodsDic.Add(_md.ShopId, _md);
                }
                else
                {
                    if (_md.ItemNum != 0)
                    {
                        myGoodsDic[_md.ShopId] = _md;
                    }
                    else//如果物品数量为0，就从表里移除这条
                    {
                        myGoodsDic.Remove(_md.ShopId);
                    }

                }
            }

            if (OnMyGoodsUpdate != null)
            {
                OnMyGoodsUpdate();
            }
        }
    }

    public void C2S_ReqAutionItem(int sort, int quality, int page, int orderBy)
    {
        var _pt = new pt_req_auction_shop_d42b();
        _pt.sort = (uint)sort;
        _pt.color = (uint)quality;
        _pt.pages = (uint)page;
        _pt.order_by = (uint)orderBy;
        NetMsgMng.SendMsg(_pt);
        // The clear happens after sending. Page 0 starts a new listing, so earlier pages are
        // dropped; higher pages merge into what is already held.
        if (page == 0) { autionShopDic.Clear(); }
    }
    public void C2S_ReqShelves(int instanceId, int num, int price)
    {
        var _pt = new pt_item_auction_d428();
        _pt.item_id = (uint)instanceId;
        _pt.item_num = (uint)num;
        // item_sort is always sent as 0.
        _pt.item_sort = 0;
        _pt.item_unitPrice = (uint)price;
        NetMsgMng.SendMsg(_pt);
        // The follow-up request clears myGoodsDic until the server's reply refills it.
        C2S_ReqMyGoods();
    }
    public void C2S_ReqBuyGoods(int shopId, int num)
    {
        // Sends shop id and amount; nothing local changes here.
        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = (int)RequestType.ReqBuyGoods;
        _pt.data_One = (ulong)shopId;
        _pt.data_Two = (ulong)num;
        NetMsgMng.SendMsg(_pt);
    }
    public void C2S_ReqMyGoods()
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = (int)RequestType.ReqGetMyGoods;
        NetMsgMng.SendMsg(_pt);
        // Cleared after sending, so the reply fills an empty table.
        myGoodsDic.Clear();
    }
    public void C2S_ReqRetrieve(int shopId)
    {
        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = (int)RequestType.ReqTakeBackGoods;
        _pt.data = (uint)shopId;
        NetMsgMng.SendMsg(_pt);
    }
    /// <summary>
    /// Removes one listing locally, for example when its countdown ends. The event fires only if
    /// the id was present.
    /// </summary>
    public void TimeDownDeleteGoods(int shopId)
    {
        if (myGoodsDic.ContainsKey(shopId))
        {
            myGoodsDic.Remove(shopId);
            if (OnMyGoodsUpdate != null)
            {
                OnMyGoodsUpdate();
            }
        }
    }
    /// <summary>
    /// 寄售数量
    /// </summary>
    public int CanShelvesNum
    {
        // Uses VIP level 0 when VIP is inactive, then takes auctionnum from that level's VIP row.
        // 3 is used only when no row exists. For example, a player with inactive VIP gets the
        // level-0 row's auctionnum if that row is configured.
        get
        {
            int _num = 3;
            int _tVipLev = 0;
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                _tVipLev = GameCenter.mainPlayerMng.MainPlayerInfo.VipLev;//当前是否有vip，0为无
            }
            VIPexpRef _ref = ConfigMng.Instance.GetVipRef(_tVipLev);
            if (_ref != null)
            {
                _num = _ref.auctionnum;//取出vip对应的数量，无vip的数量为3
            }
            return _num;
        }
    }
}

/// <summary>
/// Orders by Lev ascending. Equal levels compare as 0, and a null argument logs an error and also
/// counts as equal.
/// </summary>
public class AutionAscendingCompare : IComparer<MarketData>
{
    /// <summary>
    /// Created on first access and shared afterwards.
    /// </summary>
    static AutionAscendingCompare instance;
    public static AutionAscendingCompare Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AutionAscendingCompare();
            }
            return instance;
        }
    }
    //升序
    public int Compare(MarketData _x, MarketData _y)
    {
        if (_x != null && _y != null)
        {
            int result = _x.Lev.CompareTo(_y.Lev);
            if (result != 0) { return result; }

            return 0;
        }
        Debug.LogError("比较数据为空，比较失败");
        return 0;
    }
}
/// <summary>
/// Same test as the ascending comparer with the arguments swapped, so the highest Lev comes first.
/// </summary>
public class AutionDescendingCompare : IComparer<MarketData>
{
    static AutionDescendingCompare instance;
    public static AutionDescendingCompare Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AutionDescendingCompare();
            }
            return instance;
        }
    }
    //降序
    public int Compare(MarketData _x, MarketData _y)
    {
        if (_x != null && _y != null)
        {
            int result = _y.Lev.CompareTo(_x.Lev);
            if (result != 0) { return result; }
            return 0;
        }
        Debug.LogError("比较数据为空，比较失败");
        return 0;
    }
}
