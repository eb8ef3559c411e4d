/*
 * Shows the players applying to join the guild and lets each application be handled. Enabling the
 * window subscribes to OnGetNewMemberEvent, asks the server for the NEWMEMBER list and caches
 * MyGuildInfo. The event then runs NewMemberRefresh, which rebuilds the rows from that cached
 * info. Rows are pooled by list index and get HandleNewMember as their callback, which drops the
 * handled member from the local list, updates the new-member tip flag and redraws. Clicking the
 * window itself sets the tip flag from the remaining count and hides the window.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 申请加入公会
/// </summary>
public class ApplyForGuild :MonoBehaviour {


    public GuildNewMemberItem temp;
    public UIGrid parent;
    /// <summary>
    /// Pooled rows keyed by list index. Keys are only ever added in order from 0, so they stay
    /// consecutive and the hide loop can index them by position.
    /// </summary>
    private Dictionary<int, GuildNewMemberItem> newMemberItems = new Dictionary<int, GuildNewMemberItem>();

    public GameObject noApply;
    public GameObject other;

    private GuildInfo myInfo;

    void OnEnable()
    {
        GameCenter.guildMng.OnGetNewMemberEvent += NewMemberRefresh;
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);
        myInfo = GameCenter.guildMng.MyGuildInfo;
        UIEventListener.Get(this.gameObject).onClick = (x) =>
        {
            if(myInfo != null)
            {
                GameCenter.guildMng.NewMemberTip = myInfo.NewMemberList.Count == 0 ? false : true;
                this.gameObject.SetActive(false);
            }
        };
    }
    void OnDisable()
    {
        GameCenter.guildMng.OnGetNewMemberEvent -= NewMemberRefresh;
    }
    void NewMemberRefresh()
    {
        // Every pooled row is hidden first, so rows past the current list length stay hidden.
        for (int i = 0;i < newMemberItems.Count;i++ )
        {
            if (newMemberItems[i] != null)
            {
                newMemberItems[i].gameObject.SetActive(false);
            }
        }
        if(myInfo.NewMemberList != null)
        {
            noApply.SetActive(myInfo.NewMemberList.Count == 0);
            for (int i = 0;i < myInfo.NewMemberList.Count; i++ )
            {
                // A new row is created only when the list is longer than the pool; an existing row
                // is refilled with the entry at the same index.
                if (!newMemberItems.ContainsKey(i))
                {
                    GuildNewMemberItem item = GameObject.Instantiate(temp);
                    item.transform.SetParent(parent.transform, false);
                    item.SetData(myInfo.NewMemberList[i], HandleNewMember);
                    newMemberItems[i] = item;
                }
                else
                {
                    newMemberItems[i].SetData(myInfo.NewMemberList[i], HandleNewMember);
                }
                newMemberItems[i].gameObject.SetActive(true);
            }
        }
        
        if(parent != null)
        {
            parent.Reposition();
            UIScrollView scrollView = parent.GetComponentInParent<UIScrollView>();
            if (scrollView != null)
            {
                scrollView.ResetPosition();
            }
        }
    }
    private  void HandleNewMember(ulong _memberID)
    {
        for (int i = 0; i < myInfo.NewMemberList.Count; i++)
        {
            if (myInfo.NewMemberList[i].memberID == _memberID)
                myInfo.NewMemberList.Remove(myInfo.NewMemberList[i]);
        }
        // The tip flag stays on while any applicant remains.
        GameCenter.guildMng.NewMemberTip = myInfo.NewMemberList.Count == 0 ? false : true;
        NewMemberRefresh();
    }
}
