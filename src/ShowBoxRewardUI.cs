/*
 * Pops up a reward window listing items from the inventory manager's randomChestList, with one
 * button whose label and action depend on the static rewardType set before opening. Random-chest
 * mode, also used for None, labels the button from text config 20 and closes the window;
 * search-treasure mode returns the player to the treasure window while the adventure is still
 * running and relabels the button whenever treasure info updates.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowBoxRewardUI : GUIBase
{
    /// <summary>
    /// 界面需要展示的奖励类型
    /// </summary>
    public enum ShowBoxRewardType
    {
        None = 0,                           // 无
        RandomChest,                        // 随机宝箱
        SearchTreasure,                     // 探宝奖励
    };

    /// <summary>
    /// Static so the opener can choose the mode before the window is enabled; it is read only in
    /// ShowBoxReward and keeps its value between openings.
    /// </summary>
    public static ShowBoxRewardType rewardType = ShowBoxRewardType.None;

    public ItemUIContainer container;

    public UIButton btn;

    public UILabel btnLabel;

    /// <summary>
    /// 不能直接检测Destroy的gameObject为null
    /// </summary>
    public UnityEngine.GameObject effect;

    /// <summary>
    /// Marks the window as non-exclusive on the cover layer and pins it to a fixed local position.
    /// </summary>
    void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.COVER;

        this.gameObject.transform.localPosition = new Vector3(-11, 57, -40);
    }

    void OnEnable()
    {
        GameCenter.inventoryMng.OnUpdateDetailItem += GetItemDetailData;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += RefreshAlongServer;

        ShowBoxReward();
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnUpdateDetailItem -= GetItemDetailData;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= RefreshAlongServer;
    }

    /// <summary>
    /// Forwards item detail replies to whichever item is selected in the container.
    /// </summary>
    protected void GetItemDetailData(EquipmentInfo _info)
    {
        container.SelectItemUI.GetItemDetailData(_info);
    }

    /// <summary>
    /// 显示进入界面的类型
    /// </summary>
    public void ShowBoxReward()
    {
        // None falls through to the random-chest case, so an unset mode behaves like a random
        // chest.
        switch (rewardType)
        {
            case ShowBoxRewardType.None:
            case ShowBoxRewardType.RandomChest:
                ShowBoxRewardWithRandomChest();
                TextReplaceConfigRef tr = ConfigMng.Instance.GetTextReplaceConfigRef(20);
                if (tr != null)
                {
                    btnLabel.text = tr.textReplace;
                }
                UIEventListener.Get(btn.gameObject).onClick = CloseThisUI;
                break;
            case ShowBoxRewardType.SearchTreasure:
                ShowBoxRewardWithSearchTreature();
                UIEventListener.Get(btn.gameObject).onClick = GotoSearchTreasureWnd;
                break;
        }
    }

    public void CloseThisUI(UnityEngine.GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.BOXREWARD);
    }

    /// <summary>
    /// 随机宝箱的奖励
    /// </summary>
    public void ShowBoxRewardWithRandomChest()
    {
        List<EquipmentInfo> tmpList = GameCenter.inventoryMng.randomChestList;
        if (tmpList != null)
        {
            container.RefreshItems(tmpList, 5, tmpList.Count);
        }
    }

    /// <summary>
    /// 寻宝奖励
    /// </summary>
    public void ShowBoxRewardWithSearchTreature()
    {
        List<EquipmentInfo> tmpList = GameCenter.inventoryMng.randomChestList;
        if (tmpList != null)
        {
            container.RefreshItems(tmpList, 5, tmpList.Count);
        }
    }

    protected void RefreshAlongServer()
    {
        TextReplaceConfigRef tr1 = ConfigMng.Instance.GetTextReplaceConfigRef(20);
        TextReplaceConfigRef tr2 = ConfigMng.Instance.GetTextReplaceConfigRef(21);
        if (tr1 != null && tr2 != null)
        {
            // Text 20 when the adventure has ended, text 21 otherwise; if either config is missing
            // the label is left unchanged.
            btnLabel.text = GameCenter.searchTreasureMng.curAdventureInfo.isEnd ? tr1.textReplace : tr2.textReplace;
        }
    }

    /// <summary>
    /// Hides this window first; the treasure window is reopened only while the adventure is still
    /// running.
    /// </summary>
    public void GotoSearchTreasureWnd(UnityEngine.GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.BOXREWARD);
        if (!GameCenter.searchTreasureMng.curAdventureInfo.isEnd)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE);
        }
    }
}
