/*
 * Lists pending guild join applications and lets each one be handled. Awake requests NEWMEMBER
 * data and caches the guild info. When the manager raises OnGetNewMemberEvent, NewMemberRefresh
 * draws myInfo.NewMemberList into reused row items keyed by list index. Handling an application
 * removes it from the local list and redraws, clearing the guild's new-member tip once the list is
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildMemberApplyWnd : GUIBase
{
    private GuildInfo myInfo;

    public UIGrid newMemberUIFather;
    public GameObject noApplyLab;

    /// <summary>
    /// Keys are added only for list positions 0 to Count-1, so they stay contiguous from 0; the
    /// index loop in NewMemberRefresh relies on that.
    /// </summary>
    private Dictionary<int, GuildNewMemberItem> newMemberItems = new Dictionary<int, GuildNewMemberItem>();

    private void Awake()
    {
        mutualExclusion = false;
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);
        myInfo = GameCenter.guildMng.MyGuildInfo;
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
            GameCenter.guildMng.OnGetNewMemberEvent += NewMemberRefresh;
        }
        else
        {
            GameCenter.guildMng.OnGetNewMemberEvent -= NewMemberRefresh;
        }
    }

    void NewMemberRefresh()
    {
        // Every existing row is hidden first so rows beyond the new list length stay hidden.
        for (int i = 0; i < newMemberItems.Count;i++ )
        {
            if(newMemberItems[i] != null)
            {
                newMemberItems[i].gameObject.SetActive(false);
            }
        }
        if (myInfo.NewMemberList != null)
        {
            noApplyLab.SetActive(myInfo.NewMemberList.Count == 0);
            for (int i = 0; i < myInfo.NewMemberList.Count;i++ )
            {
                // A row is created only when the list is longer than any earlier one; otherwise
                // the existing row at that index receives new data.
                if (!newMemberItems.ContainsKey(i))
                {
                    GuildNewMemberItem item = GuildNewMemberItem.CreateNew(newMemberUIFather.transform);
                    item.SetData(myInfo.NewMemberList[i],HandleNewMember);
                    newMemberItems[i] = item;
                }
                else
                {
                    newMemberItems[i].SetData(myInfo.NewMemberList[i],HandleNewMember);
                }
                newMemberItems[i].gameObject.SetActive(true);
            }
        }
        if (newMemberUIFather != null)
        {
            // Re-lays out the grid after rows were shown or hidden.
            newMemberUIFather.Reposition();
        }
    }

    void HandleNewMember(ulong _memberID)
    {
        // Removes the application with the handled member ID from the locally cached list.
        for (int i = 0; i < myInfo.NewMemberList.Count; i++)
        {
            if (myInfo.NewMemberList[i].memberID == _memberID)
            {
                myInfo.NewMemberList.Remove(myInfo.NewMemberList[i]);
            }
        }
        // An empty list clears the manager's new-member tip.
        if (myInfo.NewMemberList.Count == 0)
        {
            GameCenter.guildMng.NewMemberTip = false;
        }
        NewMemberRefresh();

    }

    #region UI事件
    /// <summary>
    /// Closing also clears the tip when nothing is pending, then hides the window.
    /// </summary>
    public void ClickClose()
    {
        if (myInfo.NewMemberList.Count == 0)
        {
            GameCenter.guildMng.NewMemberTip = false;
        }
        GameCenter.uIMng.HideGUI(GUIType.GUILDMEMAPPLY);
    }

    #endregion

}
