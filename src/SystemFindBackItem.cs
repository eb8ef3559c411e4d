/*
 * Shows one recoverable activity entry in the find-back list and lets the player buy it back.
 * SystemFindBackWnd calls InitWay with the entry data and the chosen currency. InitWay stores both
 * in thisinfo and curType, fills the labels and rebuilds the reward grid through FillReawrd, which
 * reuses ItemUI objects kept in rewardItemDic by grid index. A button click then reads the same
 * thisinfo and curType in OnFindBack, so InitWay must run before a click. OnDestroy hands the
 * pooled reward items back to the spawner.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using st.net.NetBase;

public class SystemFindBackItem : MonoBehaviour {
    public UISprite iconWay;                          //任务途径大图标
    public UILabel playWayName;                       //任务途径名称
    public UILabel timesNotfinish;                    //任务途径还剩挂机X分钟
    public UILabel needCoin;                          //找回需要铜币
    public UILabel needDiamond;                       //找回需要钻石
    public GameObject buyByDiamond;                   //找回按钮

    public UIGrid rewardUIGrid;                        //奖励列表

    /// <summary>
    /// Set only by InitWay. It decides which reward lists are shown and which currency OnFindBack
    /// checks and spends.
    /// </summary>
    private FindType curType;
    /// <summary>
    /// Maps grid positions 0..n-1 to the pooled ItemUI shown there, so a refill updates existing
    /// slots instead of spawning new ones.
    /// </summary>
    private Dictionary<int , ItemUI> rewardItemDic = new Dictionary<int, ItemUI>();

    public SystemFindBackItemInfo thisinfo = new SystemFindBackItemInfo();

    void Awake() {
        if(buyByDiamond != null) {
            // One handler serves both currencies and branches on curType when clicked.
            UIEventListener.Get(buyByDiamond).onClick = OnFindBack;
        }
    }

    /// <summary>
    /// Builds a preview item from thisinfo.AId with no owner and shows its tooltip anchored at the
    /// clicked object.
    /// </summary>
    void AShowDails(GameObject go) {
        EquipmentInfo info = new EquipmentInfo(thisinfo.AId , EquipmentBelongTo.NONE);
        if(info != null) {
            ToolTipMng.ShowEquipmentTooltip(info , ItemActionType.None , ItemActionType.None , ItemActionType.None , go.gameObject);
        }
    }

    void OnFindBack(GameObject go) {
        // A full bag stops the method before any currency check, so no buy request is sent.
        if (GameCenter.inventoryMng.IsBagFull) {
            GameCenter.messageMng.AddClientMsg(18);
            return;
        }
        if(curType == FindType.Coin) {
            // Coin cost is compared only with GoldCount, and the request goes out when the balance
            // is equal or larger.
            if(thisinfo.NeedCoin <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount) {
                GameCenter.systemFindBackMng.C2S_CoinBuy(thisinfo.ConfigID);
                UnityEngine.Debug.Log("configID:"+ thisinfo.ConfigID);
            }
            else {
                GameCenter.messageMng.AddClientMsg(12, ConfigMng.Instance.GetEquipmentRef(1).name);
            }
        }
        if(curType == FindType.Diamond) {
            // The diamond cost may be covered by normal and bound diamonds together. For example,
            // 30 plus 25 covers a cost of 50.
            if(thisinfo.NeedDiamond <= GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount) {
                GameCenter.systemFindBackMng.C2S_DiamondBuy(thisinfo.ConfigID);
            }
            else {
                StringBuilder str = new StringBuilder();
                // The shortage message names both items 5 and 2, since both balances count toward
                // the price.
                str.Append(ConfigMng.Instance.GetEquipmentRef(5).name + "和" + ConfigMng.Instance.GetEquipmentRef(2).name);
                GameCenter.messageMng.AddClientMsg(12, str.ToString() );
            }
        }
    }

    void FillReawrd(List<int> _rewardList , List<int> _rewardNum) {
        if(_rewardList == null) {
            Debug.LogError("Method----->FillReawrd:_rewardList is null");
            return;
        }
        // Surplus slots are trimmed first. With 5 children and 3 rewards, overCount is 2, so keys
        // 3 and 4 leave the dictionary and two grid items are removed, leaving keys 0..2.
        int curChildCount = rewardUIGrid.transform.childCount;
        int needListCount = _rewardList.Count;
        int overCount = curChildCount - needListCount;

        if(overCount > 0) {
            int removeIdx = needListCount;
            for(int i = 0;i < overCount;i++) {
                rewardItemDic.Remove(removeIdx);
                removeIdx++;
            }
            UsualAPI.UIGrid_RemoveItemImmediate(rewardUIGrid , overCount);
        }

        for(int i = 0;i < _rewardList.Count;i++) {
            if(!rewardItemDic.ContainsKey(i)) {
                ItemUI item = GameCenter.spawner.SpawnItemUI(rewardUIGrid.transform , Vector3.zero , Vector3.one , true);
                // _rewardNum is read with the same index, so it must be at least as long as
                // _rewardList.
                item.FillInfo(new EquipmentInfo(_rewardList[i] , _rewardNum[i] , EquipmentBelongTo.PREVIEW));
                rewardItemDic.Add(i , item);
            }
            else {
                rewardItemDic[i].FillInfo(new EquipmentInfo(_rewardList[i] , _rewardNum[i] , EquipmentBelongTo.PREVIEW));
            }
        }

        // Lays the grid out again after children were added or removed.
        rewardUIGrid.Reposition();
    }
    /// <summary>
    /// 单个路线显示
    /// </summary>
    /// <param name="_info"></param>
    /// <param name="cur"></param>
    public void InitWay(SystemFindBackItemInfo _info, FindType cur) {
        if(_info == null) {
            Debug.LogError("Method----->InitWay:_info is null");
            return;
        }
        // Both values are kept because OnFindBack reads them later, on click.
        curType = cur;
        thisinfo = _info;
        if(iconWay != null) {
        }
        if(playWayName != null) {
            playWayName.text = thisinfo.PlayWayName;
        }
        if(timesNotfinish != null) {
            timesNotfinish.text = thisinfo.SystemTimes.ToString();
        }
        // Coin mode shows the areward/anumber pair and only the coin cost. The other branch uses
        // sreward/snumber and only the diamond cost, toggling the parent containers so that a
        // single price is visible.
        if(cur == FindType.Coin) {
            if(_info.RetrieveReward == null) {
                Debug.LogError("Method----->Method:RetrieveReward is null");
                return;
            }
            FillReawrd(_info.RetrieveReward.areward , _info.RetrieveReward.anumber);
            if (needCoin.transform.parent != null)
            {
                needCoin.transform.parent.gameObject.SetActive(true);
            }
            if (needCoin != null)
            {
                needCoin.text = thisinfo.NeedCoin.ToString();
            }

            if (needDiamond.transform.parent != null)
            {
                needDiamond.transform.parent.gameObject.SetActive(false);
            }
        }
        else {
            if(_info.RetrieveReward == null) {
                Debug.LogError("Method----->Method:RetrieveReward is null");
                return;
            }
            FillReawrd(_info.RetrieveReward.sreward , _info.RetrieveReward.snumber);
            if (needDiamond.transform.parent != null)
            {
                needDiamond.transform.parent.gameObject.SetActive(true);
            }
            if (needDiamond != null)
            {
                needDiamond.text = thisinfo.NeedDiamond.ToString();
            }

            if (needCoin.transform.parent != null)
            {
                needCoin.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    void OnDestroy() {
        if(rewardItemDic != null) {
            foreach(ItemUI item in rewardItemDic.Values) {
                // The items came from GameCenter.spawner, so they go back to it instead of being
                // destroyed with this object.
                GameCenter.spawner.DespawnItemUI(item);
            }
            rewardItemDic.Clear();
        }
    }
}
