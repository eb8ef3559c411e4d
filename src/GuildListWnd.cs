/*
 * Rows are built lazily and kept for the window's life: Refresh hides every row, then shows and
 * refills only the ids now in GuildMng.GuildDic, so a guild that leaves the list keeps a hidden
 * row rather than being destroyed. Refresh runs once on open against whatever the dictionary
 * already holds, and again each time the list event fires; that event is subscribed only while the
 * window is open.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guild list (GUIType.GUILDLIST): asks for the guilds on open and lists what GuildMng.S2C_GetGuildList fills,
/// one reused row per guild id; a row's join button asks to join its guild.
/// </summary>
public class GuildListWnd : GUIBase
{
    public GameObject closeBtn;
    public UIGrid grid;
    public GuildListItem itemPrefab;
    private Dictionary<int, GuildListItem> allItems = new Dictionary<int, GuildListItem>();

    protected virtual void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.GUILDLIST);
        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.guildMng.OnGetGuildListEvent += Refresh;
        }
        else
        {
            GameCenter.guildMng.OnGetGuildListEvent -= Refresh;
        }
    }

    /// <summary>
    /// Example: rows exist for guilds 3 and 7 and the new list holds 7 and 9; row 3 stays hidden,
    /// row 7 is refilled, and row 9 is created.
    /// </summary>
    private void Refresh()
    {
        foreach (GuildListItem item in allItems.Values)
        {
            item.gameObject.SetActive(false);
        }
        foreach (GuildData data in GameCenter.guildMng.GuildDic.Values)
        {
            if (!allItems.ContainsKey(data.guildId))
            {
                allItems[data.guildId] = GuildListItem.CreateNew(itemPrefab, grid.transform);
            }
            allItems[data.guildId].SetData(data);
            allItems[data.guildId].gameObject.SetActive(true);
        }
        grid.Reposition();
    }
}
