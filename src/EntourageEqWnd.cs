/*
 * Shows a companion's equipment slots and a shard-collection panel. UpdataInfo stores the
 * companion and subscribes Refresh to its OnStateUpdata event; OnOpen hides the panel and redraws.
 * Refresh hands each EqList entry to the EntourageEqItem at the same index, together with
 * ClickCollect and ClickEq. ClickCollect reads the EquipmentInfo back from the clicked button's
 * listener parameter and fills the panel with the shard count and the shard and result items.
 */
using UnityEngine;

public class EntourageEqWnd : SubWnd
{
    protected EntourageInfo curEntourageInfo;
    public GameObject collectObj;  //收集碎片的窗口
    public UIButton closeCollect;
    public UIExGrid uifather;//物品生成的父物体
    public UILabel collectNumLab;
    public UILabel collectNameLab;
   

    /// <summary>
    /// Refresh indexes this array by EqList position, so EqList must not have more entries than
    /// there are assigned slots here.
    /// </summary>
    public EntourageEqItem[] gameObjs = new EntourageEqItem[4];
    /// <summary>
    /// Index 0 shows the shard and index 1 shows the item it combines into. Both are spawned on
    /// first use and refilled afterwards.
    /// </summary>
    protected ItemUI[] items = new ItemUI[2];  //用于生成UI的方法

    private void Awake()
    { 
        UIEventListener.Get(closeCollect.gameObject).onClick = ClickCloseCollect;
    }

    protected override void OnOpen()
    {
        collectObj.SetActive(false);
        base.OnOpen();
        Refresh();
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
        }
        else
        {
            if (curEntourageInfo != null)
                curEntourageInfo.OnStateUpdata -= Refresh;
        }
    }

    /// <summary>
    /// 外部传入佣兵信息
    /// </summary>
    public void UpdataInfo(EntourageInfo _info)
    { 
        if(_info != null)
        {
            curEntourageInfo = _info;
        }
        else
        {
            Debug.Log("EntourageBriefWnd:  _info 为空");
        }
        if(curEntourageInfo != null)
        {
            // Unsubscribing first keeps Refresh from being attached twice when the same companion
            // is passed again. A null argument re-subscribes the previous companion.
            curEntourageInfo.OnStateUpdata -= Refresh;
            curEntourageInfo.OnStateUpdata += Refresh;
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void Refresh()
    {
        // curEntourageInfo is used directly here, so UpdataInfo must set a companion before the
        // window opens or the event fires.
        for (int i = 0; i < curEntourageInfo.EqList.Count; i++)
        {
            gameObjs[i].SetData(curEntourageInfo.EqList[i], curEntourageInfo, ClickCollect, ClickEq);
        }
    }

    /// <summary>
    /// 点击碎片收集的按钮事件
    /// </summary>
    private void ClickCollect(GameObject go)
    {
        collectObj.SetActive(true);
        EquipmentInfo _eqInfo = UIEventListener.Get(go).parameter as EquipmentInfo;
        collectNameLab.text = _eqInfo.ItemName;
        if(curEntourageInfo.EqDic.ContainsKey(_eqInfo.EID))
        {
            DebrisRef debrisRef = ConfigMng.Instance.GetDebrisRefById((int)curEntourageInfo.EqDic[_eqInfo.EID].itemType);
            // Example: itemNum 7 with debrisNum 10 reads 7/10.
            collectNumLab.text = curEntourageInfo.EqDic[_eqInfo.EID].itemNum + "/" + debrisRef.debrisNum;

            if (items[0] == null)
            {
                ItemUI ui = GameCenter.spawner.SpawnItemUI(uifather, 1);
                ui.FillInfo(_eqInfo);  //碎片
                items[0] = ui;
            }
            else
                items[0].FillInfo(_eqInfo);
            if (items[1] == null)
            {
                ItemUI ui2 = GameCenter.spawner.SpawnItemUI(uifather, 2);
                ui2.FillInfo(new EquipmentInfo(debrisRef.debrisItemId, EquipmentBelongTo.PREVIEW));  //碎片合成的最终道具
                items[1] = ui2;
            }
            else
                items[1].FillInfo(new EquipmentInfo(debrisRef.debrisItemId, EquipmentBelongTo.PREVIEW));
        }
    }

    /// <summary>
    /// 装备按钮的访问事件
    /// </summary>
    private void ClickEq(GameObject go)
    {
        int i = 4; //装备位的UIObj索引
        EquipmentInfo _eqInfo = UIEventListener.Get(go).parameter as EquipmentInfo;
        for (int k = 0; k < gameObjs.Length && k < curEntourageInfo.EqList.Count; k++)
        {            
            if(_eqInfo.EID != curEntourageInfo.EqList[k].EID)
            {
                i--;
            }
        }
    }

    /// <summary>
    /// 碎片合成界面关闭按钮的点击事件
    /// </summary>
    private void ClickCloseCollect(GameObject go)
    {
        collectObj.SetActive(false);
    }

    /// <summary>
    /// Returns whichever panel items were spawned to the spawner.
    /// </summary>
    private void OnDestroy()
    {
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] != null)
                GameCenter.spawner.DespawnItemUI(items[i]);
        }
    }
}
