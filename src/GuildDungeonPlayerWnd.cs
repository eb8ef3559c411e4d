/*
 * Shows the players taking part in the guild dungeon as a grid with one row for each uid in the
 * guild's DungeonPlayerDic. Opening the window runs Refresh, and so does each
 * OnGetDungeonPlayerEvent. Refresh updates the count label, hides every grid child, then refills
 * and shows a cached row for each current player. It creates rows from the prefab only for uids it
 * has not seen yet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildDungeonPlayerWnd : GUIBase
{
    public UILabel playerNumLab;
    public UIGrid grid;
    public GuildDungeonPartPlayerUI playerPrefab;

    /// <summary>
    /// Row cache keyed by player uid. Rows are never destroyed here, so a player who leaves keeps a
    /// hidden row, which is reused if the same uid comes back.
    /// </summary>
    private Dictionary<ulong, GuildDungeonPartPlayerUI> allItems = new Dictionary<ulong, GuildDungeonPartPlayerUI>();

    protected List<GuildNewDungeonData> selfList = new List<GuildNewDungeonData>();
    protected List<GuildNewDungeonData> playerList = new List<GuildNewDungeonData>();

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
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
        if (_bind == true)
        {
            // Both branches build the delegate from the same method and target, so the -= removes
            // the handler added here when events are unbound.
            GameCenter.guildMng.OnGetDungeonPlayerEvent += new Action(Refresh);
        }
        else
        {
            GameCenter.guildMng.OnGetDungeonPlayerEvent -= new Action(Refresh);
        }
    }

    private void Refresh()
    {
        FDictionary dic = GameCenter.guildMng.MyGuildInfo.DungeonPlayerDic;
        if (playerNumLab != null)
        {
            playerNumLab.text = GameCenter.guildMng.MyGuildInfo.DungeonPlayerDic.Count.ToString();
        }

        // Hiding every child first is what removes rows for players no longer in the dictionary;
        // the loop below reactivates only the rows whose uid is still present.
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }

        foreach (GuildNewDungeonData player in dic.Values)
        {
            if (!allItems.ContainsKey(player.uid))
            {
                GuildDungeonPartPlayerUI txt = CreateNew(player, grid.transform);
                txt.SetDataPlayer(player);
                allItems.Add(player.uid, txt);
            }
            else
            {
                allItems[player.uid].SetDataPlayer(player);
                allItems[player.uid].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }

    }

    public GuildDungeonPartPlayerUI CreateNew(GuildNewDungeonData _info, Transform _parent)
    {
        // Parents the clone under the grid with zero local position and unit scale so that
        // Reposition can lay it out; the caller then fills it with SetDataPlayer.
        GuildDungeonPartPlayerUI player = Instantiate(playerPrefab) as GuildDungeonPartPlayerUI;
        player.transform.parent = _parent;
        player.transform.localPosition = Vector3.zero;
        player.transform.localScale = Vector3.one;
        player.gameObject.SetActive(true);
        return player;
    }
}
