/*
 * Lists one MasterySingle bar per mastery config row inside a grid and keeps the bars in step with
 * server and backpack changes. Awake asks the server for mastery data. While events are bound,
 * list updates, single mastery updates and backpack changes all call Refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class MasteryWnd : SubWnd {

    public UIGrid grid;
    /// <summary>
    /// Keyed by mastery config id, so each config row gets one bar that is created once and then
    /// reused.
    /// </summary>
    Dictionary<int, MasterySingle> allItems = new Dictionary<int, MasterySingle>();
    void Awake()
    {
        GameCenter.masteryMng.C2S_RequestMastery();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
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
            // 技能列表刷新
            GameCenter.masteryMng.OnMasteryInfoListUpdate += new System.Action(Refresh);

            GameCenter.masteryMng.OnMasteryUpdate += new System.Action(Refresh);
            GameCenter.inventoryMng.OnBackpackUpdate += new System.Action(Refresh);
        }
        else
        {
            // 技能列表刷新
            GameCenter.masteryMng.OnMasteryInfoListUpdate -= new System.Action(Refresh);
            // A new delegate over the same method on the same instance compares equal, so this
            // removes the handler added above.
            GameCenter.masteryMng.OnMasteryUpdate -= new System.Action(Refresh);
            GameCenter.inventoryMng.OnBackpackUpdate -= new System.Action(Refresh);
        }
    }

    public void Refresh()
    {
        FDictionary masteryRefDic = ConfigMng.Instance.GetMasteryRefTable();
        foreach (MasteryConfigRef temp in masteryRefDic.Values)
        {
            if (!allItems.ContainsKey(temp.id))
            {
                MasterySingle item = MasterySingle.CreateNew(masteryRefDic[temp.id] as MasteryConfigRef, grid.transform);
                allItems.Add(temp.id, item);
            }
            else
            {
                // Existing bars are redrawn and reactivated instead of being recreated.
                allItems[temp.id].SetData(masteryRefDic[temp.id] as MasteryConfigRef);

                allItems[temp.id].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
