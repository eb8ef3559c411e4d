/*
 * Drives the fast find-back window, where the player picks diamond or coin recovery with two
 * toggles. Every toggle click or re-enable asks the server for the list again. The reply arrives
 * through OnSystemFindBackItemInfoUpdate, bound in HandEvent. InitWndHere then redraws the total
 * cost, the currency icon and the rows, which are SystemFindBackItem copies cloned from temp.
 * curType is shared state: SwitchTag sets it, FillFindBackUIGrid passes it to each row, and BuyAll
 * uses it to pick which buy-all request to send.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 极速寻回界面，类似寻宝
/// </summary>
public class SystemFindBackWnd : SubWnd
{

    #region 公共字段   
    public UIToggle[] choseFindWay;                                 //找回方式
    public SystemFindBackItem temp;                                 //寻回模板
    public UISprite icon;                                           //钻石货币图标
    public UIGrid parentGird;                                       //父物体
    public GameObject onKeyFind;                                    //一键找回   
    public UILabel totalDiamondLabel;                               //找回总共需要钻石
    public GameObject noSystemFindBack;                             //没有待找回内容
    #endregion

    #region 私有字段
    /// <summary>
    /// Starts as Diamond, and SwitchTag overwrites it from the toggles before each request.
    /// </summary>
    private FindType curType = FindType.Diamond;   //钻石找回还是铜币找回,默认为钻石
    /// <summary>
    /// Rows keyed by list index 0..n-1, reused across refreshes.
    /// </summary>
    Dictionary<int , SystemFindBackItem> itemDic = new Dictionary<int, SystemFindBackItem>();
    #endregion

    #region 重写父类方法
    #endregion

    #region 公共方法



    #endregion

    #region Unity回调
    protected void Awake()
    {
        itemDic.Clear();
        if(onKeyFind != null) {
            UIEventListener.Get(onKeyFind).onClick = BuyAll;
        }
        // Each toggle click reruns SwitchTag, which reads the state of the toggles instead of the
        // clicked object.
        for(int i = 0;i < choseFindWay.Length;i++) {
            if(choseFindWay[i] != null) {
                UIEventListener.Get(choseFindWay[i].gameObject).onClick = (x) => {
                    SwitchTag();
                };
            }
        }
    }

    void OnEnable() {
        // Refreshes the list each time the window becomes active, using the current toggle state.
        SwitchTag();

    }

    void SwitchTag() {
        // Toggle 0 selects diamonds and toggle 1 selects coins. If neither is on, curType and the
        // list stay as they are, and with fewer than two toggles nothing is requested.
        if(choseFindWay.Length >= 2) {
            if(choseFindWay[0].value) {
                curType = FindType.Diamond;
                GameCenter.systemFindBackMng.C2S_ApplySystemFindBackInfoList();
            }
            else if(choseFindWay[1].value) {
                curType = FindType.Coin;
                GameCenter.systemFindBackMng.C2S_ApplySystemFindBackInfoList();
            }
        }
    }

    void BuyAll(GameObject go) {
        if (GameCenter.inventoryMng.IsBagFull) {
            GameCenter.messageMng.AddClientMsg(18);
            return;
        }
        if(curType == FindType.Coin) {
            // Same checks as a single row's purchase, but against the manager's totals over all
            // entries.
            if(GameCenter.systemFindBackMng.TotalCoin <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount) {
                GameCenter.systemFindBackMng.C2S_CoinBuyAll();
            }
            else {
                GameCenter.messageMng.AddClientMsg(12, ConfigMng.Instance.GetEquipmentRef(1).name);
            }
        }
        if(curType == FindType.Diamond) {
            if(GameCenter.systemFindBackMng.TotalDiamond <= GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount) {
                GameCenter.systemFindBackMng.C2S_DiamondBuyAll();
            }
            else {
                System.Text.StringBuilder str = new System.Text.StringBuilder();
                str.Append(ConfigMng.Instance.GetEquipmentRef(5).name + "和" + ConfigMng.Instance.GetEquipmentRef(2).name);
                GameCenter.messageMng.AddClientMsg(12, str.ToString());
            }
        }
    }

    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if(_bind) {
            // Server replies reach InitWndHere only while bound, so each request from SwitchTag is
            // followed by a redraw.
            GameCenter.systemFindBackMng.OnSystemFindBackItemInfoUpdate += InitWndHere;
        }
        else {
            GameCenter.systemFindBackMng.OnSystemFindBackItemInfoUpdate -= InitWndHere;
        }
    }

    void InitWndHere(int maxCoin , int maxDiamond) {
        // All rows are hidden first. FillFindBackUIGrid re-enables one per entry, so rows beyond
        // the new count stay hidden.
        foreach(int item in itemDic.Keys) {
            if(itemDic[item] != null) {
                itemDic[item].gameObject.SetActive(false);
            }
        }

        // The total label shows maxCoin or maxDiamond according to the mode, with the matching
        // currency sprite.
        switch(curType) {
            case FindType.Coin:
                if(totalDiamondLabel != null) {
                    totalDiamondLabel.text = maxCoin.ToString();
                    icon.spriteName = "Icon_jinbi";
                }
                break;
            case FindType.Diamond:
                if(totalDiamondLabel != null) {
                    totalDiamondLabel.text = maxDiamond.ToString();
                    icon.spriteName = "Icon_bangzuan";
                }
                break;
        }

        if(noSystemFindBack != null) {
            // With no entries, the placeholder is shown and the method returns before touching the
            // grid, so every row stays hidden.
            if(GameCenter.systemFindBackMng.totalInfoList.Count == 0) {
                noSystemFindBack.gameObject.SetActive(true);
                return;
            }
            else {
                noSystemFindBack.gameObject.SetActive(false);
            }
        }
        FillFindBackUIGrid(GameCenter.mainPlayerMng.systemFindbackMng.totalInfoList);
        parentGird.Reposition();
    }
    /// <summary>
    /// 创建寻回列表
    /// </summary>
    /// <param name="_sysFindBackItemInfoList"></param>
    void FillFindBackUIGrid(List<SystemFindBackItemInfo> _sysFindBackItemInfoList) {
        if(_sysFindBackItemInfoList == null) {
            Debug.LogError("Method----->FillFindBackUIGrid:_sysFindBackItemInfoList is null");
            return;
        }
        //格子多于数据时删除多余的格子
        //即格子20个，目前是16个，那删除四个，留16个
        int curChildCount = parentGird.transform.childCount;
        int needListCount = _sysFindBackItemInfoList.Count;
        int overCount = curChildCount - needListCount;

        if(overCount > 0) {//移除多余的格子
            // Dropping keys from needListCount upward keeps itemDic keyed 0..needListCount-1.
            int removeIdx = needListCount;
            for(int i = 0;i < overCount;i++) {
                itemDic.Remove(removeIdx);
                removeIdx++;
            }
            UsualAPI.UIGrid_RemoveItemImmediate(parentGird , overCount);

        }

        for(int i = 0;i < _sysFindBackItemInfoList.Count;i++) {
            if(!itemDic.ContainsKey(i)) {
                // New rows are cloned from temp and parented with worldPositionStays false, so
                // they take the grid's local layout.
                SystemFindBackItem item = Instantiate(temp) as SystemFindBackItem;
                item.transform.SetParent(parentGird.transform , false);
                item.InitWay(_sysFindBackItemInfoList[i] , curType);
                item.gameObject.SetActive(true);
                itemDic.Add(i , item);
            }
            else {
                // Existing rows are re-initialised with the current mode, so switching toggles
                // redraws rewards and prices without creating objects.
                itemDic[i].InitWay(_sysFindBackItemInfoList[i] , curType);
                itemDic[i].gameObject.SetActive(true);
            }
        }
    }
    #endregion
}
