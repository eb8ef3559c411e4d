/*
 * Shows the player's gold, diamonds, bound diamonds and stamina in a top-layer bar, and offers
 * stamina purchase and recharge entry points. Refresh fills all the labels on start and on open,
 * and RefreshCount then updates them one at a time as actorInfo reports base changes. A stamina
 * click asks dungeonMng for the purchase count. The reply event builds a confirm prompt whose
 * callback checks limits and funds before sending the buy request. Closing restores the tip flags
 * in inventoryMng and messageMng and clears InventoryUtility's queued next window.
 */
using UnityEngine;

public class CommonWnd : GUIBase
{
    public UILabel GoldCount;                               //标签-金币
    public UILabel DiamondCount;                            //标签-钻石
    public UIButton diamondBtn;                             //按钮增加钻石
    public UILabel TDiamondCount;                           //标签-T币
    public UIButton tDiamondBtn;                            //按钮-T币充值
    public UILabel PhysicalLabel;                           //标签-体力
    public UIButton PhysicalBtn;                            //体力按钮

    /// <summary>
    /// Set by a stamina button click and consumed by RefreshPhiceTime, so only a reply that follows
    /// a click here raises the purchase prompt.
    /// </summary>
    private bool isClickAddPhy;

    /// <summary>
    /// Stamina cap shown after the slash; it stays 50 when parameter 934 is missing from config.
    /// </summary>
    private int bigPhysicalNum = 50;

    void Start()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        if (diamondBtn != null)
        {
            UIEventListener.Get(diamondBtn.gameObject).onClick = OnClickOpenRechargeWnd;
        }
        if (tDiamondBtn != null)
        {
            UIEventListener.Get(tDiamondBtn.gameObject).onClick = OnClickOpenRechargeWnd;
        }
        if (PhysicalBtn != null)
        {
            UIEventListener.Get(PhysicalBtn.gameObject).onClick = OnclickPhysicalBtn;
        }

        Refresh();

        HideBtnByEioWnd();


        ParaConfigRef physicalRef = ConfigMng.Instance.GetParaRef(934);
        if (physicalRef != null)
        {
            bigPhysicalNum = (int)physicalRef.val;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();

        HideBtnByEioWnd();
    }
    protected override void OnClose()
    {
        base.OnClose();

        if (GameCenter.inventoryMng != null)
            GameCenter.inventoryMng.SetIsNeedTipWhenQuickBuy(true);

        if (GameCenter.messageMng != null)
            GameCenter.messageMng.SetIsNeedTipWhenDiamond(true);
        InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.curMainPlayer.actorInfo.OnBaseUpdate += RefreshCount;
            GameCenter.dungeonMng.OnPhiscTimeUpdate += RefreshPhiceTime;
        }
        else
        {
            GameCenter.curMainPlayer.actorInfo.OnBaseUpdate -= RefreshCount;
            GameCenter.dungeonMng.OnPhiscTimeUpdate -= RefreshPhiceTime;
        }
    }

    protected void RefreshCount(ActorBaseTag tag, int value, bool _fromAbility)
    {
        switch (tag)
        { 
            case ActorBaseTag.Coin:
                if (GoldCount != null)
                {
                    // Amounts of 10,000,000 or more are shown divided by 10000 with a W suffix, so
                    // 25,000,000 shows as 2500W.
                    if (GameCenter.curMainPlayer.actorInfo.GoldCount < 10000000)
                    {
                        GoldCount.text = GameCenter.curMainPlayer.actorInfo.GoldCount.ToString();
                    }
                    else
                    {
                        GoldCount.text = (GameCenter.curMainPlayer.actorInfo.GoldCount / 10000).ToString() + "W";
                    }
                }
                break;
            case ActorBaseTag.Diamond:
                if (DiamondCount != null)
                {
                    DiamondCount.text = GameCenter.curMainPlayer.actorInfo.DiamondCount.ToString();
                }
                break;
            case ActorBaseTag.BindDiamond:
                if (TDiamondCount != null)
                {
                    TDiamondCount.text = GameCenter.curMainPlayer.actorInfo.BindDiamondCount.ToString();
                }
                break;
            // Only the tag that changed is redrawn; other tags fall through to default and leave
            // every label as it is.
            case ActorBaseTag.Physical:
                if (PhysicalLabel != null)
                {
                    PhysicalLabel.text = GameCenter.curMainPlayer.actorInfo.PhysicalCount.ToString() + "/" + bigPhysicalNum;
                }
                break;
            default: break;
        }
    }

    private void Refresh()
    {
        if (GoldCount != null)
        {
            if (GameCenter.curMainPlayer.actorInfo.GoldCount < 10000000)
            {
                GoldCount.text = GameCenter.curMainPlayer.actorInfo.GoldCount.ToString();
            }
            else
            {
                GoldCount.text = (GameCenter.curMainPlayer.actorInfo.GoldCount / 10000).ToString() + "W";
            }
        }
        if (DiamondCount != null)
        {
            DiamondCount.text = GameCenter.curMainPlayer.actorInfo.DiamondCount.ToString();
        }
        if (TDiamondCount != null)
        {
            TDiamondCount.text = GameCenter.curMainPlayer.actorInfo.BindDiamondCount.ToString();
        }
        if (PhysicalLabel != null)
        {
            PhysicalLabel.text = GameCenter.curMainPlayer.actorInfo.PhysicalCount.ToString() + "/" + bigPhysicalNum;
        }
    }

    //材料副本发包
    void OnclickPhysicalBtn(GameObject go)
    {
        // The flag is raised right after the request so the matching OnPhiscTimeUpdate reply opens
        // the prompt.
        GameCenter.dungeonMng.C2S_ReqGetPhiceTime();
        isClickAddPhy = true;
    }

    private void RefreshPhiceTime()
    {
        if (!isClickAddPhy)
        {
            return;
        }
        // Cleared at once so one click yields at most one prompt.
        isClickAddPhy = false;
        /**
         * baseCostItem基础体力消耗钻石数量
         * physicalCost每点体力消耗钻石数量
         * 每次需要消耗钻石数量  baseCostItem+physicalCost*baseItem[当前已恢复次数]
        **/
        int key = 0;
        ParaConfigRef physicalKeyRef = ConfigMng.Instance.GetParaRef(935);
        if (physicalKeyRef != null)
        {
            key = (int)physicalKeyRef.val;
        }
        int buyTime = GameCenter.dungeonMng.CurPhiscTime;

        int needDimont = 0;

        ParaConfigRef baseItemRef = ConfigMng.Instance.GetParaRef(936);
        if (baseItemRef != null)
        {
            // For example, with a base of 20, a step of 10 and buyTime 2 purchases already made,
            // the next purchase costs 20 + 2 * 10 = 40 diamonds. Without parameter 936 the cost
            // stays 0.
            needDimont = (int)baseItemRef.val + buyTime * (int)ConfigMng.Instance.GetParaRef(937).val;
        }

        //根据当前vip等级和已经恢复体力次数
        //可以恢复次数
        int canGetTime = 0;
        // The VIP level's buycost is taken as the total number of purchases allowed. The prompt
        // shows that total minus the purchases made, along with the cost and the parameter 935
        // value.
        VIPexpRef vIPexpRef = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel);
        if (vIPexpRef != null)
        {
            canGetTime = vIPexpRef.buycost;
        }
        GameCenter.messageMng.AddClientMsg(473, new string[] { (canGetTime - buyTime).ToString(), needDimont.ToString(), key.ToString() }, (object[] a) =>
        {
            // Checked when the player confirms. If there is no allowance or none left, message 475
            // is posted. If normal and bound diamonds together are too few, message 137 is posted
            // and its confirm opens the recharge tab. Only otherwise is the buy request sent.
            if (canGetTime <= 0 || canGetTime - buyTime <= 0)
            {
                GameCenter.messageMng.AddClientMsg(475);
                return;
            }
            if (GameCenter.curMainPlayer.actorInfo.DiamondCount + GameCenter.curMainPlayer.actorInfo.BindDiamondCount < needDimont)
            {
                GameCenter.messageMng.AddClientMsg(137, (object[] b) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                });
                return;
            }
            GameCenter.dungeonMng.C2S_ReqBuyPhiceTime();
        });
    }

    void OnClickOpenRechargeWnd(GameObject _obj)
    {
        // Does nothing while a VipRechargeMainWnd is already present.
        if (GameCenter.uIMng.GetGui<VipRechargeMainWnd>() == null)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);//关闭其它界面

            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
        }
    }

    //隐藏充值按钮
    void HideBtnByEioWnd()
    {
        // Runs on Start and on every open, so the recharge buttons stay hidden while this bar is
        // shown.
        diamondBtn.gameObject.SetActive(false);
        tDiamondBtn.gameObject.SetActive(false);
    }

    //打开购买金币界面
    public void OpenDimaondBuyGoldWnd()
    {
        GameCenter.uIMng.GenGUI(GUIType.DIAMONDBUYGOLD, true);
    }
}
