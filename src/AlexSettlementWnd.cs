/*
 * Shows the end-of-battle result and reward list for an Alex battle when opened. On quit it hides
 * itself, clears HasAlex and fires OnAlexInfoUpdate so subscribed views redraw. Reward icons are
 * kept in a pool keyed by list index, reused and refilled on each open, and handed back to the
 * spawner when the window is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class AlexSettlementWnd : GUIBase 
{
    public GameObject winObj;
    public GameObject failObj;
    public UIGrid grid;//奖励列表
    public GameObject quitBtn;

    /// <summary>
    /// Reward slot by list index. Keys run from 0 without gaps because slots are added in index
    /// order, which the index loop in OnDestroy relies on.
    /// </summary>
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    void Awake()
    { 
        if(quitBtn!=null)
        {
            UIEventListener.Get(quitBtn).onClick = OnClickQuit;
        }   
    }
    
    protected override void OnOpen()
    {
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
    }

    private void OnClickQuit(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.ALEXSETTLEMENT);
        GameCenter.battleFieldMng.HasAlex = false;
        //刷新一下界面
        if (GameCenter.battleFieldMng.OnAlexInfoUpdate != null)
        {
            // Invoked directly and guarded by the null check, since a delegate with no subscribers
            // is null.
            GameCenter.battleFieldMng.OnAlexInfoUpdate();
        }
    }

    void Refresh()
    {
        if(winObj!=null)
        {
            winObj.SetActive(false);
        }
        if(failObj!=null)
        {
            failObj.SetActive(false);
        }
        //结果
        switch (GameCenter.battleFieldMng.AlexResult)
        {
            // Both panels were hidden first, so a result other than Win or Fail shows neither.
            case BattleResult.Win: if (winObj != null)
                {
                    winObj.SetActive(true);
                }
                break;
            case BattleResult.Fail: if (failObj != null)
                {
                    failObj.SetActive(true);
                }
                break;
        }
        //结算奖励
        if (grid != null)
        {
            // Slots past the current reward count are hidden, so a shorter list leaves no old
            // rewards showing.
            foreach (KeyValuePair<int, ItemUI> pair in itemsItemUI)
            {
                if (pair.Key >= GameCenter.battleFieldMng.AlexRewardList.Count && pair.Value != null)
                {
                    pair.Value.gameObject.SetActive(false);
                }
            }
            // Existing slots are refilled, and new ones are spawned under the grid only past the
            // pool's end; with three pooled slots and five rewards, slots 0 to 2 are refilled and
            // slots 3 and 4 are spawned.
            for (int i = 0; i < GameCenter.battleFieldMng.AlexRewardList.Count; i++)
            {
                EquipmentInfo info = GameCenter.battleFieldMng.AlexRewardList[i];
                if (!itemsItemUI.ContainsKey(i))
                {
                    ItemUI item = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                    item.FillInfo(info);                    
                    itemsItemUI.Add(i, item);
                }
                else
                {
                    itemsItemUI[i].FillInfo(info);
                }
                itemsItemUI[i].gameObject.SetActive(true);
            }
            // Called after every slot is shown or hidden, so the layout reflects the final set.
            grid.Reposition();
        }
        
    }

    void OnDestroy() 
    {
        for (int i = 0; i < itemsItemUI.Count; i++) 
        {
            if(itemsItemUI[i]!= null)
            {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);        
            }
        }
    }
}
