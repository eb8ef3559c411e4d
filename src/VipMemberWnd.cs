/*
 * Lets the player pick one VIP card and buy it with diamonds. On open, Refresh fills the prefab
 * card UIs from VipCardRef ids 1 up to the prefab count. The first card is then clicked through
 * SendMessage, so VipCardCallBack selects it, lists its VIP privileges and highlights its effect.
 * Buying asks for confirmation through client message 1056 and then sends the request, or it
 * switches to charging when diamonds fall short. When the VIP level changes while VIP is active,
 * the window closes and raises OnOpenVipEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//VIP会员界面
public class VipMemberWnd : SubWnd
{
    public InvestmentUI[] prefab = new InvestmentUI[3];
    public UnityEngine.GameObject[] effectObj = new UnityEngine.GameObject[3];
    public UIScrollView scrollView;
    public UIGrid desGrid;
    public VipDesSingle vipDes;

    public UnityEngine.GameObject chargeBtn;
    public UnityEngine.GameObject onceOpenBtn;

    /// <summary>
    /// Callbacks set by the owner. Each one is raised after CloseUI.
    /// </summary>
    public Action OnOpenChargeEvent;//打开充值界面
    public Action OnOpenVipEvent;//打开vip界面

    /// <summary>
    /// 投资计划总数据
    /// </summary>
    private Dictionary<int, InvestmentUI> allItems = new Dictionary<int, InvestmentUI>();

    /// <summary>
    /// Privilege rows that have been created, keyed by position and reused across card selections.
    /// </summary>
    private Dictionary<int, VipDesSingle> vipDesItems = new Dictionary<int, VipDesSingle>();

    /// <summary>
    /// 选择会员卡数据
    /// </summary>
    private VipCardRef refDate;

    private void Awake()
    {
        if (chargeBtn != null)
            UIEventListener.Get(chargeBtn).onClick = OnClickOpenCharge;
        if (onceOpenBtn != null)
            UIEventListener.Get(onceOpenBtn).onClick = OnClickBuyVip;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Cleared so that a selection from the previous opening cannot be bought before a card is
        // selected again.
        refDate = null;
        Refresh();
        // allItems[0] must exist here, which requires GetVipCardRef(1) to return a row during
        // Refresh.
        if (allItems[0] != null)
        {
            allItems[0].SendMessage("OnClick", allItems[0].gameObject, SendMessageOptions.DontRequireReceiver);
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
            // Removing the handler before adding it keeps a single subscription if binding runs
            // twice.
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshVipLevel;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshVipLevel;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshVipLevel;
        }
    }

    private void OnClickOpenCharge(UnityEngine.GameObject _obj)
    {
        CloseUI();
        if (OnOpenChargeEvent != null)
        {
            OnOpenChargeEvent();
        }
    }

    private void OnClickBuyVip(UnityEngine.GameObject _obj)
    {
        if (refDate != null)
        {
            // Only diamonds are counted here; bound diamonds are not.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= refDate.buyPrice)//钻石
            {
                GameCenter.messageMng.AddClientMsg(1056, new string[] { refDate.buyPrice.ToString(), refDate.name }, (object[] a) =>
                {
                    // The request is sent only on confirmation. The lambda reads the refDate field
                    // at that moment, so the card selected when the player confirms is the one
                    // requested.
                    GameCenter.investmentMng.C2S_RequestBuyVipCard(refDate.id);
                }, (object[] b) =>
                {

                });
            }
            else
            {
                OnClickOpenCharge(this.gameObject);
            }
        }
    }

    private void RefreshVipLevel(ActorBaseTag _tag, int _i, bool _a)
    {
        switch (_tag)
        {
            case ActorBaseTag.VipLevel:
                if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
                {
                    CloseUI();
                    if (OnOpenVipEvent != null)
                    {
                        OnOpenVipEvent();
                    }
                }
                break;
        }
    }

    private void Refresh()
    {
        for (int i = 0; i < prefab.Length; i++)
        {
            // Config ids are offset by one, so slot 0 shows id 1. Slots whose id has no config
            // keep their previous state.
            VipCardRef vipInfo = ConfigMng.Instance.GetVipCardRef(i + 1);
            if (vipInfo != null)
            {
                if (!allItems.ContainsKey(i))
                {
                    if (prefab[i] != null && i < prefab.Length)
                    {
                        prefab[i].SetVipMenber(vipInfo, VipCardCallBack);
                    }
                    allItems.Add(i, prefab[i]);
                }
                else
                {
                    allItems[i].SetVipMenber(vipInfo, VipCardCallBack);
                    allItems[i].gameObject.SetActive(true);
                }
            }
        }
    }

    private void VipCardCallBack(UnityEngine.GameObject go)
    {

        // The clicked card's config comes from the parameter stored on its UIEventListener.
        refDate = UIEventListener.Get(go).parameter as VipCardRef;
        if (refDate != null)
        {
            // The privileges listed are those of the VIP level the card grants, ToVipLv.
            VIPexpRef info = ConfigMng.Instance.GetVipRef(refDate.ToVipLv);
            if (info != null)
            {
                HideVipDesItems();
                //初始化会员特权条目
                for (int i = 0; i < info.vipDes.Count; i++)
                {
                    if (!vipDesItems.ContainsKey(i))
                    {
                        VipDesSingle des = CreateNewVipDes(desGrid.transform);
                        des.SetData(info.vipDes[i]);
                        vipDesItems.Add(i, des);
                    }
                    else
                    {
                        vipDesItems[i].SetData(info.vipDes[i]);
                        vipDesItems[i].gameObject.SetActive(true);
                    }
                }

                if (desGrid != null)
                {
                    desGrid.Reposition();
                }
            }


            
            // Resets the scroll view so the new privilege list starts at its start position.
            if (scrollView != null)
            {
                scrollView.ResetPosition();
            }



            for (int i = 0; i < effectObj.Length; i++)
            {
                
                if (effectObj[i] != null)
                {
                    effectObj[i].SetActive(false);
                }
            }

            // The card id selects the effect, so id 1 lights effectObj[0]. Card ids must therefore
            // run from 1 to effectObj.Length.
            if (effectObj[refDate.id - 1] != null)
            {
                effectObj[refDate.id - 1].SetActive(true);
            }
        }
    }

    private void HideVipDesItems()
    {
        // Rows are hidden by keys 0 to Count - 1, which matches the order in which they are added.
        for (int i = 0; i < vipDesItems.Count; i++)
        {
            if (vipDesItems[i] != null)
            {
                vipDesItems[i].gameObject.SetActive(false);
            }
        }
    }

    public VipDesSingle CreateNewVipDes(Transform _parent)
    {
        // The clone is parented to the grid with its local position and scale reset, and the grid
        // lays it out on Reposition.
        VipDesSingle obj = Instantiate(vipDes) as VipDesSingle;
        obj.transform.parent = _parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.gameObject.SetActive(true);
        return obj;
    }
}
