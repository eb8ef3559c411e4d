/*
 * Reward popup shown after a wild boss kill, drawn on the TIP layer without closing other windows.
 * Refresh runs on every open. It titles the popup with the name from the monster config for
 * wildBossMng.BossID and lists one preview icon per entry of bossWinSettlementList. The confirm
 * button hides the WILDBOSSWIN GUI, and ProcessDestroy returns the icons to the spawner.
 */
using System.Collections.Generic;
using UnityEngine;
public class GuildKillBossRewardWnd : GUIBase
{
    public UIExGrid itemGrid;
    public UILabel bossName;
    public UIButton sureBtn;

    /// <summary>
    /// Icons keyed by row index. They are kept across opens, so a reopen refills existing icons
    /// instead of spawning new ones.
    /// </summary>
    private Dictionary<int, ItemUI> settlementItems = new Dictionary<int, ItemUI>();
    void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TIP;

        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn.gameObject).onClick = OnClickQuitBtn;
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

    private void OnClickQuitBtn(GameObject obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.WILDBOSSWIN);
    }
    public void Refresh()
    {
        MonsterRef monster = ConfigMng.Instance.GetMonsterRef(GameCenter.wildBossMng.BossID);
        if (monster != null && bossName != null)
        {
            bossName.text = "[b]" + monster.name;
        }

        List<WildBossInfo> settlementList = GameCenter.wildBossMng.bossWinSettlementList;

        // Rows are reused by index and only the first settlement count are refreshed; extra rows
        // from a longer earlier list are hidden.
        for (int i = 0; i < settlementList.Count; i++)
        {
            EquipmentInfo info =
                new EquipmentInfo(settlementList[i].BossItemID, (int)settlementList[i].BossItemNum, EquipmentBelongTo.PREVIEW);
            if (!settlementItems.ContainsKey(i))
            {
                // New icons are spawned straight into the grid at slot i. Existing ones also have
                // to be shown again, because the hiding loop below may have turned them off on an
                // earlier, longer refresh.
                ItemUI itemUI = GameCenter.spawner.SpawnItemUI(itemGrid, i, null);
                itemUI.FillInfo(info);
                settlementItems.Add(i, itemUI);
            }
            else
            {
                settlementItems[i].FillInfo(info);
                settlementItems[i].gameObject.SetActive(true);
            }
        }
        foreach (var pair in settlementItems)
        {
            if (pair.Key >= settlementList.Count)
                pair.Value.gameObject.SetActive(false);
        }
        if (itemGrid != null)
            itemGrid.Reposition();
    }
    /// <summary>
    /// Returns every cached icon to the spawner and empties the cache when the window is destroyed.
    /// </summary>
    protected override void ProcessDestroy()
    {
        base.ProcessDestroy();
        foreach (var item in settlementItems)
        {
            GameCenter.spawner.DespawnItemUI(item.Value);
        }
        settlementItems.Clear();
    }
}
