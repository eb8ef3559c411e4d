/*
 * Shows the two blessing purchases: coins, which are free once a cooldown ends and otherwise cost
 * diamonds, and experience, which always costs diamonds. Purchase requests go to the inventory
 * manager. On open it caches the buttons' sprites, draws the labels and the coin countdown, wires
 * the click handlers and asks the server for purchase counts. Each DiamondBuyGoldSuccessEvent
 * redraws everything through RefreshLabel. All values come from inventoryMng (CionTime, Times,
 * ExpTimes, CurBuyGoldRef, CurBuyExpRef) and from the VIP config for the player's active VIP
 * level.
 */
using UnityEngine;

//祈福
public class BlessingSubWnd : SubWnd
{
    public UILabel cion;
    public UILabel exp;
    public UILabel cionDiamond;
    public UILabel expDiamond;
    public UILabel cionTimes;
    public UILabel expTimes;

    public UIButton buyCionBtn;
    public UIButton buyExpBtn;

    public UILabel freeText;
    public UITimer cionTimeLab;//免费铜钱倒计时按钮

    /// <summary>
    /// Sprites under the buy buttons. They are turned gray when no purchases remain, and they stay
    /// null until OnOpen finds them.
    /// </summary>
    private UISpriteEx CionbuttonSprite;
    private UISpriteEx ExpbuttonSprite;

    /// <summary>
    /// Config rows captured by RefreshLabel. The click handlers read their diamond prices, so a
    /// click uses the values from the last refresh.
    /// </summary>
    private BuyGoldRef curGoldRef;
    private BuyGoldRef curExpRef;

    protected override void OnOpen()
    {
        // Both buttons must be assigned in the prefab, because they are dereferenced here to find
        // their sprites.
        CionbuttonSprite = buyCionBtn.gameObject.GetComponentInChildren<UISpriteEx>();
        ExpbuttonSprite = buyExpBtn.gameObject.GetComponentInChildren<UISpriteEx>();
        base.OnOpen();
        RefreshLabel();
        RefreshTime();
        if (buyCionBtn != null)
            UIEventListener.Get(buyCionBtn.gameObject).onClick = OnClickBuyCionBtn;
        if (buyExpBtn != null)
            UIEventListener.Get(buyExpBtn.gameObject).onClick = OnClickBuyExpBtn;
        // Requests current purchase counts from the server. The labels drawn above show whatever
        // counts inventoryMng held when the window opened.
        GameCenter.inventoryMng.C2S_DiamondBuyGoldCount();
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
            // Every successful purchase redraws the counts, the prices and the coin countdown,
            // because RefreshLabel also calls RefreshTime.
            GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent += RefreshLabel;
        }
        else
        {
            GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= RefreshLabel;
        }
    }

    /// <summary>
    /// 铜钱按钮刷新
    /// </summary>
    private void RefreshTime()
    {
        if (cionTimeLab != null)
        {
            // A positive CionTime means the free coin purchase is still cooling down, so the
            // countdown and the diamond price show and the free text hides. When the timer runs
            // out, the view switches back to the free state without waiting for a refresh.
            if (GameCenter.inventoryMng.CionTime > 0)
            {
                cionTimeLab.gameObject.SetActive(true);
                freeText.gameObject.SetActive(false);
                cionDiamond.gameObject.SetActive(true);

                int time = GameCenter.inventoryMng.CionTime;

                cionTimeLab.StartIntervalTimer(time);

                // The handler is assigned with "=", so repeated refreshes replace it instead of
                // stacking callbacks.
                cionTimeLab.onTimeOut = (x) =>
                {
                    cionTimeLab.gameObject.SetActive(false);
                    if (freeText != null)
                    {
                        freeText.gameObject.SetActive(true);
                    }
                    cionDiamond.gameObject.SetActive(false);
                };
            }
            else
            {
                // No cooldown is running, so the free label shows and the diamond price hides.
                cionTimeLab.gameObject.SetActive(false);
                freeText.gameObject.SetActive(true);
                cionDiamond.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 刷新界面上的显示
    /// </summary>
    private void RefreshLabel()
    {
        RefreshTime();
        curGoldRef = GameCenter.inventoryMng.CurBuyGoldRef;
        // When VIP is inactive, the level 0 VIP config supplies the buyGoldTimes limit shown.
        int vipLev = 0;
        if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
        {
            vipLev = GameCenter.mainPlayerMng.MainPlayerInfo.VipLev;
        }
        VIPexpRef info = ConfigMng.Instance.GetVipRef(vipLev);
        // When no purchases remain, the zero is drawn with NGUI color tags and the button sprite
        // turns gray. For example, Times 3 with a buyGoldTimes of 5 shows "3/5", while Times 0
        // shows a colored 0 followed by "/5".
        if (GameCenter.inventoryMng.Times > 0)
        {
            cionTimes.text = info == null ? string.Empty : GameCenter.inventoryMng.Times.ToString() + "/" + info.buyGoldTimes.ToString();
            if (CionbuttonSprite != null)
            {
                CionbuttonSprite.CurMaterialType = UISpriteEx.MaterialType.normal;
            }
        } 
        else
        {
            cionTimes.text = info == null ? string.Empty : ("[FF3C07FF]0[FFFFFFFF]/" + info.buyGoldTimes.ToString());
            if (CionbuttonSprite != null)
            {
                CionbuttonSprite.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
        }
        cionDiamond.text = curGoldRef == null ? string.Empty : curGoldRef.diamondCost.ToString();
        cion.text = curGoldRef == null ? string.Empty : curGoldRef.goldReward.ToString();

        curExpRef = GameCenter.inventoryMng.CurBuyExpRef;
        if (GameCenter.inventoryMng.ExpTimes > 0)
        {
            // The experience count is shown against buyGoldTimes, the same limit used for coins.
            expTimes.text = info == null ? string.Empty : GameCenter.inventoryMng.ExpTimes.ToString() + "/" + info.buyGoldTimes.ToString();
            if (ExpbuttonSprite != null)
            {
                ExpbuttonSprite.CurMaterialType = UISpriteEx.MaterialType.normal;
            }
        }
        else
        {
            expTimes.text = info == null ? string.Empty : ("[FF3C07FF]0[FFFFFFFF]/" + info.buyGoldTimes.ToString());
            if (ExpbuttonSprite != null)
            {
                ExpbuttonSprite.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
        }
        expDiamond.text = curExpRef == null ? string.Empty : curExpRef.expDiamo.ToString();
        // The experience amount comes from the player-level table for the current level. Only the
        // experience price comes from curExpRef.
        exp.text = ConfigMng.Instance.GetPlayerExpRef(GameCenter.mainPlayerMng.MainPlayerInfo.Level).buyExp.ToString();
    }

    private void OnClickBuyCionBtn(UnityEngine.GameObject obj)
    {
        // During the cooldown, a click buys with diamonds (second argument 2) only if the diamond
        // count covers diamondCost. Otherwise client message 137 is shown, and its confirm
        // callback opens the recharge window. With no curGoldRef, nothing is sent.
        if (GameCenter.inventoryMng.CionTime > 0)
        {
            cionTimeLab.gameObject.SetActive(true);
            if (curGoldRef != null)
            {
                if (curGoldRef.diamondCost <= GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
                {
                    GameCenter.inventoryMng.C2S_DiamondBuyGold(1, 2);
                    return;
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(137, (object[] a) =>
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                    }, (object[] b) =>
                    {

                    });
                    return;
                }
            }
        }
        else
        {
            // The cooldown is over, so the free purchase is requested with a second argument of 1.
            cionTimeLab.gameObject.SetActive(false);
            //铜钱类型1 是1次免费的   2就是新加的用钻石买的   3用一定的游戏币 
            GameCenter.inventoryMng.C2S_DiamondBuyGold(1, 1);
        }
    }

    private void OnClickBuyExpBtn(UnityEngine.GameObject obj)
    {
        // Experience has no free path: a shortfall in diamonds leads to the same recharge prompt
        // used for coins. Nothing happens until RefreshLabel has set curExpRef.
        if (curExpRef != null)
        {
            if (curExpRef.expDiamo <= GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
            {
                GameCenter.inventoryMng.C2S_DiamondBuyGold(2, 2);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(137, (object[] a) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                }, (object[] b) =>
                {

                });
            }
        }
    }
}
