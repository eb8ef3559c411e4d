/*
 * Drives the equipment recast subwindow. HandEvent subscribes to inventoryMng events and
 * refreshes. RefreshRecast turns the equipment's nonzero EquOne to EquFour ids into PropSinger
 * entries shown in containerBefore. DoRecast collects the locked property ids, and
 * JugeCostIsEnough and ConfirRecast check stones and diamonds before C2S_AskRecast. When
 * inventoryMng raises GetRecast, the rolled ids are copied into the entries. isRecasting is then
 * set so that selection changes keep curEquipment. SureRecast or CancelRecast clear the flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Recast : SubWnd
{
    public ItemUI curItemUI;
    public UILabel nameLabel;

    public ItemUI recastItem;
    public UILabel recastName;			//洗练石名字
    public UILabel recastCost;			//消耗洗练石数量
    public UILabel lockCost;			//锁属性消耗钻石数
    public UIButton recastBut;			//洗练按钮
    public UIButton okBut;				//确定按键
    public UIButton cancelBut;          //返回按键
    public GameObject getRecastObj;		//重铸GetObj
    public GameObject show;             //属性显示
    public GameObject cantshow;         //不可展示属性
    public PropUIContainer containerBefore;//洗练前属性显示
    public PropUIContainer containerAfter;//洗练后属性显示    
    public GameObject upSp;				//洗练后上升标志
    public GameObject downSp;			//洗练后下降标志
    public UILabel gsLabel;				//洗练后分数变化
    public UIToggle keepInheritToggle;  //是否保留洗练属性

    private EquipmentInfo curEquipment;
    /// <summary>
    /// True from GetRecast until SureRecast, CancelRecast or HandEvent resets it. While true,
    /// RefreshRecast neither replaces curEquipment nor rebuilds the list.
    /// </summary>
    protected bool isRecasting = false;

    /// <summary>
    /// Holds one entry per nonzero property slot of curEquipment, in slot order. GetRecast and
    /// FightCompare pair it by index with RecastList.
    /// </summary>
    private List<PropSinger> listProp = new List<PropSinger>();

    #region UIEvent
    void Start()
    {
        if (null != recastBut)
        {
            UIEventListener.Get(recastBut.gameObject).onClick = this.DoRecast;
        }
        if (null != okBut)
        {
            UIEventListener.Get(okBut.gameObject).onClick = this.SureRecast;
        }
        if (null != cancelBut)
        {
            UIEventListener.Get(cancelBut.gameObject).onClick = this.CancelRecast;
        }
        if (null != keepInheritToggle)
        {
            UIEventListener.Get(keepInheritToggle.gameObject).onClick = this.OnClickKeepInherit;
        }

        if (null != containerBefore)
        {
            // Locking or unlocking a property in containerBefore changes the diamond fee, so the
            // cost labels are refreshed.
            containerBefore.OnProtectEvent = RefreshCost;
        }
    }
    #endregion

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind == true)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshAll;
            GameCenter.inventoryMng.OnSelectEquip += RefreshRecast;
            GameCenter.inventoryMng.GetRecast += GetRecast;
            GameCenter.inventoryMng.OnGetEquipInheritEvent += RereshEquipInherit;

            // Fills the window as soon as it binds, then clears any recast state left from a
            // previous opening.
            RefreshAll();
            isRecasting = false;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshAll;
            GameCenter.inventoryMng.OnSelectEquip -= RefreshRecast;
            GameCenter.inventoryMng.GetRecast -= GetRecast;
            GameCenter.inventoryMng.OnGetEquipInheritEvent -= RereshEquipInherit;
            
            isRecasting = false;
        }
    }

    /// <summary>
    /// 刷新所有界面
    /// </summary>
    private void RefreshAll()
    {
        RefreshRecast(GameCenter.inventoryMng.CurSelectEquip);      //刷新洗练属性
        RefreshCost();  //刷新消耗（洗练石、钻石）
    }

    /// <summary>
    /// 刷新消耗（洗练石、钻石）
    /// </summary>
    private void RefreshCost()
    {
        if (lockCost != null)
        {
            int lockFee = 0;
            if (containerBefore != null)
            {
                // The lock fee depends on how many properties are locked. One, two or three locks
                // read params 150, 151 or 152. Any other count, or a missing param, gives 0, and
                // the label is then hidden.
                switch (containerBefore.GetHadLockProp().Count)
                {
                    case 1:
                        ParaConfigRef lockOne = ConfigMng.Instance.GetParaRef(150);
                        if (lockOne != null)
                        {
                            lockFee = (int)lockOne.val;
                        }
                        break;
                    case 2:
                        ParaConfigRef lockTwo = ConfigMng.Instance.GetParaRef(151);
                        if (lockTwo != null)
                        {
                            lockFee = (int)lockTwo.val;
                        }
                        break;
                    case 3:
                        ParaConfigRef lockThree = ConfigMng.Instance.GetParaRef(152);
                        if (lockThree != null)
                        {
                            lockFee = (int)lockThree.val;
                        }
                        break;
                    default:
                        break;
                }
            }
            if (lockFee == 0)
            {
                if (lockCost != null)
                {
                    lockCost.gameObject.SetActive(false);
                }
            }
            else
            {
                if (lockCost != null)
                {
                    lockCost.text = lockFee.ToString();
                    lockCost.gameObject.SetActive(true);
                }
            }
        }


        if (recastCost != null)
        {
            ParaConfigRef lvl = ConfigMng.Instance.GetParaRef(149);
            // Param 149 gives the stones needed per recast, and item type 7 is the stone counted
            // in the bag.
            int cost = null != lvl ? (int)lvl.val : 0;
            int count = GameCenter.inventoryMng.GetNumberByType(7);
            string color;
            string goodName = ConfigMng.Instance.GetEquipmentRef(7) != null ? ConfigMng.Instance.GetEquipmentRef(7).name : string.Empty;
            // The owned count is colored green when it covers the cost and red when it does not.
            if (count >= cost)
            {
                color = "[00FF00]";
            }
            else
            {
                color = "[FF0000]";
            }

            if (null != recastName) { recastName.text = goodName; }
            if (recastCost != null)
            {
                // Uses NGUI color tags. With 5 owned and 3 needed, the text is "[00FF00]5[-]/3".
                recastCost.text = color + count + "[-]/" + cost;
            }

        }

        if (recastItem != null)
        {
            recastItem.FillInfo(new EquipmentInfo(7, EquipmentBelongTo.PREVIEW));
        }
    }

    /// <summary>
    /// 刷新洗练属性
    /// </summary>
    /// <param name="curInfo"></param>
    public void RefreshRecast(EquipmentInfo curInfo)
    {
        // The equipment is kept while a rolled result is pending; the inherit toggle is updated even
        // for null or mid-recast input, and the property list is guarded.
        if (!isRecasting)
        {
            curEquipment = curInfo;
        }
        RereshEquipInherit();
    
        if (curEquipment == null || isRecasting)
        {
            return;
        }

        listProp.Clear();
        // The star level's propRate applies to every property, and it is 0 when the star has no
        // config. A slot id of 0 is treated as empty and skipped.
        float rate = ConfigMng.Instance.GetStarLevelRef(curEquipment.Star) != null ? ConfigMng.Instance.GetStarLevelRef(curEquipment.Star).propRate : 0;
        if (curEquipment.EquOne != 0)
        {
            PropSinger psOne = new PropSinger(curEquipment.EquOne, rate, 1, 0);
            listProp.Add(psOne);
        }
        if (curEquipment.EquTwo != 0)
        {
            PropSinger psTwo = new PropSinger(curEquipment.EquTwo, rate, 1, 0);
            listProp.Add(psTwo);
        }
        if (curEquipment.EquThree != 0)
        {
            PropSinger psThree = new PropSinger(curEquipment.EquThree, rate, 1, 0);
            listProp.Add(psThree);
        }
        if (curEquipment.EquFour != 0)
        {
            PropSinger psFour = new PropSinger(curEquipment.EquFour, rate, 1, 0);
            listProp.Add(psFour);
        }

        if (show != null)
        {
            // Either the property panel or the no-properties panel is shown, depending on whether
            // any slot was filled.
            show.SetActive(listProp.Count > 0);
        }
        if (cantshow != null)
        {
            cantshow.SetActive(listProp.Count <= 0);
        }
        // A refresh always returns to the pre-roll layout: the confirm area is hidden and the
        // recast button is shown.
        if (getRecastObj != null)
        {
            getRecastObj.SetActive(false);
        }
        if (recastBut != null)
        {
            recastBut.gameObject.SetActive(true);
        }

        if (containerBefore != null)
        {
            containerBefore.AddProperty(listProp);
        }

        if (curItemUI != null)
        {
            curItemUI.FillInfo(curInfo);
        }

        if (nameLabel != null)
        {
            nameLabel.text = curInfo.ItemName;
        }
    }

    private void DoRecast(GameObject obj)
    {
        List<uint> list = new List<uint>();
        // Locked property ids come back as ints and are cast to uint for the request list.
        List<int> protectIds = containerBefore.GetHadLockProp();
        for (int i = 0; i < (protectIds.Count); i++)
        {
            uint itemGuid = (uint)protectIds[i];
            list.Add(itemGuid);
        }
        JugeCostIsEnough(list);
    }

    private void GetRecast()
    {
        // Setting the flag first freezes curEquipment and the list, so a later OnSelectEquip
        // cannot overwrite the rolled result before it is confirmed or cancelled.
        isRecasting = true;
        if (getRecastObj != null)
        {
            getRecastObj.SetActive(true);
        }
        if (recastBut != null)
        {
            recastBut.gameObject.SetActive(false);
        }

        // Pairs rolled ids to entries by index. If RecastList is shorter, the remaining entries
        // keep their previous ReID.
        for (int i = 0; i < listProp.Count; i++)
        {
            if (i < GameCenter.inventoryMng.RecastList.Count)
            {
                listProp[i].ReID = GameCenter.inventoryMng.RecastList[i];
            }
        }

        FightCompare(listProp);
       
        if (containerBefore != null)
        {
            containerBefore.AddProperty(listProp);
        }
    }


    private void FightCompare(List<PropSinger> propList)
    {
        int beforeGs = 0;
        int afterGs = 0;

        // Without equipment there is no base score to compare, so nothing is shown.
        if (curEquipment == null)
        {
            Debug.LogError("curEquipment=null");
            return;
        }
        beforeGs = curEquipment.GS;

        for (int i = 0; i < (propList.Count); i++)
        {
            RandPropRef randProp = ConfigMng.Instance.GetRandPropRef(propList[i].ReID);
            if (null != randProp)
            {
                // Each rolled property adds its gs scaled by (1 + rate). For example, gs 100 with
                // rate 0.2 adds 120.
                afterGs += (int)(randProp.gs * propList[i].rate + randProp.gs);
            }
        }
        // The base EquipGs is added, and the total is compared against the equipment's current GS.
        // A change of zero counts as an increase, and the label shows the absolute difference.
        afterGs += curEquipment.EquipGs;

        int fightChange = afterGs - beforeGs;
        if (upSp != null)
        {
            upSp.SetActive(fightChange >= 0);
        }
        if (downSp != null)
        {
            downSp.SetActive(fightChange < 0);
        }
        if (gsLabel != null)
        {
            gsLabel.text = Mathf.Abs(fightChange).ToString();
        }
    }

    private void SureRecast(GameObject obj)//确认重铸
    {
        isRecasting = false;
        if (getRecastObj != null)
        {
            getRecastObj.SetActive(false);
        }
        if (recastBut != null)
        {
            recastBut.gameObject.SetActive(true);
        }
        // Tells the server to keep the rolled properties for this equipment instance.
        GameCenter.inventoryMng.C2S_SureRecast(curEquipment.InstanceID);
    }

    private void CancelRecast(GameObject obj)//取消重铸
    {
        isRecasting = false;
        if (getRecastObj != null)
        {
            getRecastObj.SetActive(false);
        }
        if (recastBut != null)
        {
            recastBut.gameObject.SetActive(true);
        }
        // With the flag cleared, this rebuilds the list from fresh entries of the current
        // selection, so the rolled ids are no longer shown.
        RefreshRecast(GameCenter.inventoryMng.CurSelectEquip);
    }

    protected bool JugeCostIsEnough(List<uint> _list)
    {
        bool isEnough = true;
        ParaConfigRef lvl = ConfigMng.Instance.GetParaRef(149);
        int cost = (null != lvl) ? (int)lvl.val : 0;//洗练石需求数量
        int count = GameCenter.inventoryMng.GetNumberByType(7);//当前背包洗练石数量

        // When stones are short, quick-buy opens for exactly the shortfall (cost - count), with
        // ConfirRecast for the same lock list as its callback. Message 12 names the stone, and
        // false is returned.
        if (count < cost)
        {
            GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(7, (cost - count), EquipmentBelongTo.PREVIEW), () => ConfirRecast(_list));

            EquipmentRef equip = ConfigMng.Instance.GetEquipmentRef(7);
            if (equip != null)
            {
                GameCenter.messageMng.AddClientMsg(12, new string[] { equip.name });
            }
            isEnough = false;
        }
        else
        {
            ConfirRecast(_list);
        }

        return isEnough;
    }

    /// <summary>
    /// Uses the same 1/2/3-lock mapping to params 150 to 152 as RefreshCost. Other lock counts cost
    /// nothing.
    /// </summary>
    protected int LockFee()//重铸锁住属性消耗钻石
    {
        int lockFee = 0;
        switch (containerBefore.GetHadLockProp().Count)
        {
            case 1:
                ParaConfigRef lockOne = ConfigMng.Instance.GetParaRef(150);
                lockFee = null != lockOne ? (int)lockOne.val : 0;
                break;
            case 2:
                ParaConfigRef lockTwo = ConfigMng.Instance.GetParaRef(151);
                lockFee = null != lockTwo ? (int)lockTwo.val : 0;
                break;
            case 3:
                ParaConfigRef lockThree = ConfigMng.Instance.GetParaRef(152);
                lockFee = null != lockThree ? (int)lockThree.val : 0;
                break;
            default:
                break;
        }
        return lockFee;
    }

    protected void ConfirRecast(List<uint> _list)
    {
        int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int bindDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        int lockFee = LockFee();
        // Normal and bound diamonds are pooled against the lock fee. With no locks the fee is 0,
        // so this check always passes.
        if ((diamond + bindDiamond) >= lockFee)
        {
            GameCenter.inventoryMng.C2S_AskRecast(curEquipment.InstanceID, _list);
        }
        else
        {
            // On a shortfall, message 137 is shown. Its first delegate sets STRENG as the next
            // window and switches to the recharge window.
            GameCenter.messageMng.AddClientMsg(137, delegate { InventoryUtility.SetNextWndType(GUIType.STRENG, SubGUIType.NONE); GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE); }, delegate { });
        }
    }


    //刷新装备重铸继承开关
    private void RereshEquipInherit()
    {
        bool state = false;

        if (null != keepInheritToggle)
        {
            // The toggle is on only when the equipment's slot has an entry equal to 1. A missing
            // entry or no equipment leaves it off.
            if (null != curEquipment && GameCenter.inventoryMng.equipInheritDic.ContainsKey(curEquipment.Slot))
            {
                state = (GameCenter.inventoryMng.equipInheritDic[curEquipment.Slot] == 1);
            }
            else
            {
                //默认
                state = false;
            }

            keepInheritToggle.value = state;
        }

    }

    private void OnClickKeepInherit(GameObject _go)
    {
        if (null != curEquipment)
        {
            // Sends the slot with 1 or 0 from the toggle's current value.
            GameCenter.inventoryMng.C2S_ChangeInheritState((int)curEquipment.Slot, (keepInheritToggle.value == true)? 1 : 0);
        }
    }
}
