/*
 * Runs the guild dungeon window. Awake binds the buttons and asks the guild manager for dungeon
 * info, and HandEvent subscribes Refresh to the manager's OnGetNewDungeonEvent. Refresh builds or
 * reuses one row per dungeon config entry, selects a row, and shows the call buttons according to
 * whether a call is active (SelectIndexID nonzero). Clicking a row runs RefreshDungeonItem, which
 * stores the chosen record in refData and fills the little bosses, the last boss and two reward
 * grids filtered by the player's profession. Rows, bosses and reward items sit in dictionaries
 * keyed by dungeon id or slot index and are reused across refreshes. OnDestroy returns the reward
 * items to the spawner.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GuildNewDungeonWnd : GUIBase
{
    /// <summary>
    /// 副本的Grid
    /// </summary>
    public UIGrid grid;
    /// <summary>
    /// 副本的预制
    /// </summary>
    public GuildNewDungeonUI dungeonPrefab;
    /// <summary>
    /// 小BossGrid
    /// </summary>
    public UIGrid littleBossGrid;
    /// <summary>
    /// 小Boss预制
    /// </summary>
    public GuildBossUI littleBoss;
    /// <summary>
    /// 最终Boss
    /// </summary>
    public GuildBossUI lastBoss;
    /// <summary>
    /// 个人奖励
    /// </summary>
    public UIGrid bossItemGrid;
    /// <summary>
    /// 玩家奖励
    /// </summary>
    public UIGrid guildItemGrid;
    /// <summary>
    /// 召集按钮
    /// </summary>
    public GameObject callBtn;
    /// <summary>
    /// 再次召集按钮
    /// </summary>
    public GameObject callAgainBtn;
    /// <summary>
    /// 解散召集队列
    /// </summary>
    public GameObject diabandBtn;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn;
    /// <summary>
    /// 副本的数据
    /// </summary>
    GuildDungeonRef refData;
    /// <summary>
    /// 公会副本的数据
    /// </summary>
    GuildNewDungeonData data;
    /// <summary>
    /// 所有的副本对象
    /// </summary>
    private Dictionary<int, GuildNewDungeonUI> allItems = new Dictionary<int, GuildNewDungeonUI>();
    /// <summary>
    /// 小Boss对象
    /// </summary>
    private Dictionary<int, GuildBossUI> littleBossItems = new Dictionary<int, GuildBossUI>();
    /// <summary>
    /// 所有的Boss物品
    /// </summary>
    private Dictionary<int, ItemUI> bossRewardItems = new Dictionary<int, ItemUI>();
    /// <summary>
    /// 所有的公会物品
    /// </summary>
    private Dictionary<int, ItemUI> guildRewardItems = new Dictionary<int, ItemUI>();
    /// <summary>
    /// 最后的物品LIST
    /// </summary>
    private List<int> bossRewardList = new List<int>();
    /// <summary>
    /// 最后的物品GULIST
    /// </summary>
    private List<int> guildRewardList = new List<int>();



    /// <summary>
    /// The info request goes out once per window instance. The reply reaches Refresh through
    /// OnGetNewDungeonEvent, which HandEvent binds.
    /// </summary>
    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (callBtn != null)
        {
            UIEventListener.Get(callBtn.gameObject).onClick = ClickCall;
        }
        if (callAgainBtn != null)
        {
            UIEventListener.Get(callAgainBtn.gameObject).onClick = ClickCallAgain;
        }
        if (diabandBtn != null)
        {
            UIEventListener.Get(diabandBtn.gameObject).onClick = ClickDisband;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        GameCenter.guildMng.C2S_RequestGuildDungeonInfo();
    }
    //打开窗体调用
    protected override void OnOpen()
    {
        base.OnOpen();
    }
    //关闭窗体调用
    protected override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// 绑定事件
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Binding and unbinding must pair up, otherwise the manager keeps calling Refresh on this
        // window after it has unbound.
        if (_bind)
        {
            GameCenter.guildMng.OnGetNewDungeonEvent += Refresh;
        }
        else
        { 
            GameCenter.guildMng.OnGetNewDungeonEvent -= Refresh;
        }
    }

    /// <summary>
    /// Does nothing until a row has been selected, because refData is set only by
    /// RefreshDungeonItem. Only a chairman or vice chairman can start a call: the selected dungeon
    /// id goes into SelectDungeonIndexID before the GUILDCALL window opens. Any other position gets
    /// client message 55.
    /// </summary>
    private void ClickCall(GameObject _obj)
    {
        if (refData != null)
        {
            //召集玩家
            if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
            {
                GameCenter.guildMng.SelectDungeonIndexID = refData.id;
                GameCenter.uIMng.GenGUI(GUIType.GUILDCALL, true);
            }
            else
            {
                //提示没有权限召集队友
                GameCenter.messageMng.AddClientMsg(55);
            }
        }
    }
    /// <summary>
    /// Recalling reuses the dungeon of the active call (SelectIndexID), not the selected row.
    /// Inside a dungeon scene the leader must also be in the scene of the selected row's record
    /// (refData.sceneID), otherwise client message 421 is shown.
    /// </summary>
    private void ClickCallAgain(GameObject _obj)
    {
        if (refData != null)
        {
            if (GameCenter.curGameStage.SceneType != SceneType.DUNGEONS)
            {
                //再次召集玩家
                if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
                {
                    GameCenter.guildMng.SelectDungeonIndexID = GameCenter.guildMng.SelectIndexID;
                    GameCenter.uIMng.GenGUI(GUIType.GUILDCALL, true);
                }
                else
                {
                    //提示没有权限召集队友
                    GameCenter.messageMng.AddClientMsg(55);
                }
            }
            else
            {
                if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
                {
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.SceneID == refData.sceneID)
                    {
                        GameCenter.guildMng.SelectDungeonIndexID = GameCenter.guildMng.SelectIndexID;
                        GameCenter.uIMng.GenGUI(GUIType.GUILDCALL, true);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(421);
                    }
                    
                }
                else
                {
                    //提示没有权限召集队友
                    GameCenter.messageMng.AddClientMsg(55);
                }
            }
        }
    }
    /// <summary>
    /// The disband request is sent only when the main player's ServerInstanceID equals the guild
    /// manager's CallPlayerID. Anyone else gets client message 435.
    /// </summary>
    private void ClickDisband(GameObject _obj)
    {
        //解散召集，只有发起召集的玩家才能进行此操作
        if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == GameCenter.guildMng.CallPlayerID)
        {
            GameCenter.guildMng.C2S_RequestDisbandGuildCall();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(435);
        }
    }
    /// <summary>
    /// Hides this window first, then switches to the guild main window on its daily sub page.
    /// </summary>
    private void CloseWnd(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.GUILDNEWDUNGEON);
        //返回每日参与界面
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDEDAILY, GUIType.NONE);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void Refresh()
    {
        // Walks the whole guild dungeon team table. Ids already in allItems refresh their existing
        // row, and new ids get a row instantiated under grid. Every row's click is bound to
        // RefreshDungeonItem.
        FDictionary dict = ConfigMng.Instance.GetGuildDungeonTeamRefTable();
        foreach (GuildDungeonRef infa in dict.Values)
        {
            if (!allItems.ContainsKey(infa.id))
            {
                // The window's CreateNew only clones and places the prefab; the SetData call right
                // after fills the row and binds its click.
                GuildNewDungeonUI newItem = ((GuildNewDungeonUI)CreateNew((GuildDungeonRef)dict[infa.id], grid.transform, RefreshDungeonItem));
                newItem.SetData((GuildDungeonRef)dict[infa.id], RefreshDungeonItem);
                allItems.Add(infa.id, newItem);
            }
            else
            {
                //刷新元素
                allItems[infa.id].SetData((GuildDungeonRef)dict[infa.id], RefreshDungeonItem);
                allItems[infa.id].gameObject.SetActive(true);
            }
        }
        // With an active call, the row of the called dungeon is selected; otherwise the row with
        // id 1 is. That id must exist in the config table, because the dictionary indexer throws
        // for a missing key.
        if (GameCenter.guildMng.SelectIndexID != 0)
        {
            // SendMessage calls any OnClick method on components of the row's GameObject, passing
            // dungeonObj. DontRequireReceiver makes this a silent no-op if none exists.
            allItems[GameCenter.guildMng.SelectIndexID].SendMessage("OnClick", allItems[GameCenter.guildMng.SelectIndexID].dungeonObj, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            allItems[1].SendMessage("OnClick", allItems[1].dungeonObj, SendMessageOptions.DontRequireReceiver);
        }
        if (grid != null)
        {
            grid.Reposition();
        }

        //根据召集状态处理按钮的显示
        if (GameCenter.guildMng.SelectIndexID != 0)
        {
            if (callBtn != null)
            {
                callBtn.SetActive(false);
            }
            if (callAgainBtn != null)
            {
                callAgainBtn.SetActive(true);
            }
            if (diabandBtn != null)
            {
                diabandBtn.SetActive(true);
            }
        }
        else
        {
            if (callBtn != null)
            {
                callBtn.SetActive(true);
            }
            if (callAgainBtn != null)
            {
                callAgainBtn.SetActive(false);
            }
            if (diabandBtn != null)
            {
                diabandBtn.SetActive(false);
            }
        }
    }
    public void RefreshDungeonItem(GameObject go)
    {
        // The record comes from the listener parameter set in GuildNewDungeonUI.SetData. If it is
        // null the panels are left untouched, and refData becomes null, so the call buttons ignore
        // clicks.
        refData = UIEventListener.Get(go).parameter as GuildDungeonRef;
        //已击杀的Boss数量
        int killBossLag = 0;
        if (refData != null)
        {
            data = GameCenter.guildMng.MyGuildInfo.GetGuildNewDungeonDic(refData.id);
            if (data != null)
            {
                // killBossLag stays 0 when the guild has no entry for this dungeon id.
                killBossLag = data.killNum;
            }
            //先隐藏所有的小BOSS
            HideLittleBossItems();
            //设置小BOSS的对象
            for (int i = 0; i < refData.leaderBossId.Count; i++)
            {
                // Boss slots are keyed 0..n-1 in order. A new slot is created only when this
                // dungeon has more little bosses than any dungeon shown before. Extra slots from a
                // longer earlier list stay hidden by HideLittleBossItems.
                if (!littleBossItems.ContainsKey(i))
                {
                    GuildBossUI littleBossUI = CreateBossNew(refData.leaderBossId[i], littleBossGrid.transform);
                    // Boss positions start at 1, and the last boss gets Count + 1. For example,
                    // three little bosses are numbered 1 to 3 and the last boss is 4.
                    littleBossUI.SetData(refData.leaderBossId[i], i + 1, killBossLag);
                    littleBossItems.Add(i, littleBossUI);
                }
                else
                {
                    //刷新元素
                    littleBossItems[i].SetData(refData.leaderBossId[i], i + 1, killBossLag);
                    littleBossItems[i].gameObject.SetActive(true);
                }
            }
            if (littleBossGrid != null)
            {
                littleBossGrid.Reposition();
            }
            //设置最后的boss
            lastBoss.SetData(refData.theLastBoss, refData.leaderBossId.Count + 1, killBossLag);
            //奖励设置,这里首先将奖励物品做响应的区分，区分是否是自己的职业
            bossRewardList.Clear();
            // Both lists are cleared and both grids hidden before refilling, so rewards from the
            // previously selected dungeon do not linger.
            guildRewardList.Clear();
            HideBossRewardItems();
            HideGuildRewardItems();
            // An item is kept when its req_prof equals the player's Prof, or when req_prof is 0.
            // For example, with Prof 2, items with req_prof 2 or 0 stay and req_prof 1 is dropped.
            // An id missing from the equipment table is logged and skipped.
            for (int i = 0; i < refData.bossReward.Count; i++)
            {
                int itemProf = -1;
                EquipmentRef refer = ConfigMng.Instance.GetEquipmentRef(refData.bossReward[i]);
                if (refer != null)
                {
                    itemProf = refer.req_prof;

                    if (itemProf == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || itemProf == 0)
                    {
                        bossRewardList.Add(refData.bossReward[i]);
                    }
                }
                else
                {
                    Debug.LogError("物品表中找不到id为：" + refData.bossReward[i] + " 的配置");
                }

            }
            // Display items are keyed by position in the filtered list and reused between
            // selections. If the filtered list is empty the loop never runs, so the grid is not
            // repositioned and holds only hidden items.
            for (int i = 0; i < bossRewardList.Count; i++)
            {
                EquipmentInfo info = new EquipmentInfo(bossRewardList[i], EquipmentBelongTo.PREVIEW);
                if (!bossRewardItems.ContainsKey(i))
                {
                    ItemUI nItem = GameCenter.spawner.SpawnItemUI(bossItemGrid.transform, Vector3.zero, Vector3.one);
                    nItem.FillInfo(info);
                    bossRewardItems.Add(i, nItem);
                }
                else
                {
                    //刷新元素
                    bossRewardItems[i].FillInfo(info);
                    bossRewardItems[i].gameObject.SetActive(true);
                }
                if (bossItemGrid != null)
                {
                    bossItemGrid.Reposition();
                }
            }
            // Applies the same profession filter to allLook, and the result fills the guild reward
            // grid.
            for (int i = 0; i < refData.allLook.Count; i++)
            {
                int itemProf = -1;
                EquipmentRef refer = ConfigMng.Instance.GetEquipmentRef(refData.allLook[i]);
                if (refer != null)
                {
                    itemProf = refer.req_prof;

                    if (itemProf == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || itemProf == 0)
                    {
                        guildRewardList.Add(refData.allLook[i]);
                    }
                }
                else
                {
                    Debug.LogError("物品表中找不到id为：" + refData.allLook[i] + " 的配置");
                }
            }
            for (int i = 0; i < guildRewardList.Count; i++)
            {
                EquipmentInfo info = new EquipmentInfo(guildRewardList[i], EquipmentBelongTo.PREVIEW);
                if (!guildRewardItems.ContainsKey(i))
                {
                    ItemUI nItem = GameCenter.spawner.SpawnItemUI(guildItemGrid.transform, Vector3.zero, Vector3.one);
                    nItem.FillInfo(info);
                    guildRewardItems.Add(i, nItem);
                }
                else
                {
                    //刷新元素
                    guildRewardItems[i].FillInfo(info);
                    guildRewardItems[i].gameObject.SetActive(true);
                }
                if (guildItemGrid != null)
                {
                    guildItemGrid.Reposition();
                }
            }
        }
    }

    /// <summary>
    /// 生成一个新的副本
    /// </summary>
    public GuildNewDungeonUI CreateNew(GuildDungeonRef _info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        // Clones dungeonPrefab under _parent with zero local position and unit scale. Filling the
        // row and binding its click are left to the caller's SetData.
        GuildNewDungeonUI script = UnityEngine.Object.Instantiate(dungeonPrefab) as GuildNewDungeonUI;
        script.transform.parent = _parent;
        script.transform.localPosition = Vector3.zero;
        script.transform.localScale = Vector3.one;
        script.gameObject.SetActive(true);
        return script;
    }
    /// <summary>
    /// 生成一个新的BOSS对象
    /// </summary>
    public GuildBossUI CreateBossNew(int _bossID, Transform _parent)
    {
        // Clones the littleBoss template the same way; the caller sets the boss data afterwards.
        GuildBossUI script = UnityEngine.Object.Instantiate(littleBoss) as GuildBossUI;
        script.transform.parent = _parent;
        script.transform.localPosition = Vector3.zero;
        script.transform.localScale = Vector3.one;
        script.gameObject.SetActive(true);
        return script;
    }

    /// <summary>
    /// 隐藏掉所有的小Boss
    /// </summary>
    private void HideLittleBossItems()
    {
        // Indexing from 0 to Count - 1 relies on the keys being contiguous from 0, which holds
        // because RefreshDungeonItem adds them in order.
        for (int i = 0; i < littleBossItems.Count; i++)
        {
            littleBossItems[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 隐藏掉所有的个人Boss奖励
    /// </summary>
    private void HideBossRewardItems()
    {
        // Null entries are skipped.
        for (int i = 0; i < bossRewardItems.Count; i++)
        {
            if (bossRewardItems[i] != null)
            {
                bossRewardItems[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 隐藏掉所有的公会奖励
    /// </summary>
    private void HideGuildRewardItems()
    {
        for (int i = 0; i < guildRewardItems.Count; i++)
        {
            if (guildRewardItems[i] != null)
            {
                guildRewardItems[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 销毁时调用
    /// </summary>
    private void OnDestroy()
    {
        // Every reward item is handed back to the spawner, then the dictionary is cleared. Boss
        // objects and dungeon rows are plain instantiated objects and are not handled here.
        Dictionary<int, ItemUI>.Enumerator it = this.guildRewardItems.GetEnumerator();
        while (it.MoveNext())
        {
            GameCenter.spawner.DespawnItemUI(it.Current.Value);
        }
        it.Dispose();
        this.guildRewardItems.Clear();
        Dictionary<int, ItemUI>.Enumerator bossIt = this.bossRewardItems.GetEnumerator();
        while (bossIt.MoveNext())
        {
            GameCenter.spawner.DespawnItemUI(bossIt.Current.Value);
        }
        bossIt.Dispose();
        this.bossRewardItems.Clear();
    }
}
