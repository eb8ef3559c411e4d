/*
 * Shows the player's guild name, chairman, level, rank, member count, experience and notice, and
 * lets a member with notice authority edit the notice. While the panel is enabled it listens to
 * the guild manager's notice, public-info, tip-change and sign events. The public-info and sign
 * events rerun Refresh, and the notice event reruns RefreshNotice. Editing opens modifyNoticePanel
 * with the current notice filled in, and confirming checks for bad words and length before sending
 * a REVISENOTICE request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class GuildBaseWnd : SubWnd
{
    public UILabel guildName;
    public UILabel chairmanName;
    public UILabel guildLv;
    public UILabel guildRank;
    public UILabel memberNum;
    public UILabel noticeLab;
    public UILabel guildExpLab;
    public UIProgressBar guildExpBar;
    public GameObject modifyNoticePanel;
    public UIButton reviseNoticeBtn;
    public UIButton confirmReviseBtn;
    public UIInput guildNotice;
    public UIButton cancelReviseBtn;

    private GuildInfo myInfo;


    /// <summary>
    /// Each button is bound with = and only when it is assigned.
    /// </summary>
    private void Start()
    {
        if (this.cancelReviseBtn != null)
        {
            UIEventListener.Get(cancelReviseBtn.gameObject).onClick = ClickClose;
        }
        if (this.reviseNoticeBtn != null)
        {
            UIEventListener.Get(reviseNoticeBtn.gameObject).onClick = ReviseNotice;
        }
        if (this.confirmReviseBtn != null)
        {
            UIEventListener.Get(confirmReviseBtn.gameObject).onClick = ConfirmReviseNotice;
        }
    }

    private void OnEnable()
    {
        GameCenter.guildMng.OnUpdateNoticeEvent += this.RefreshNotice;
        GameCenter.guildMng.OnGetPublicEvent += this.Refresh;
        GameCenter.guildMng.OnTipChangeEvent += this.SetRedTip;
        GameCenter.guildMng.OnSignEvent += this.Refresh;
    }

    private void OnDisable()
    {
        GameCenter.guildMng.OnUpdateNoticeEvent -= this.RefreshNotice;
        GameCenter.guildMng.OnGetPublicEvent -= this.Refresh;
        GameCenter.guildMng.OnTipChangeEvent -= this.SetRedTip;
        GameCenter.guildMng.OnSignEvent -= this.Refresh;
    }

    private void Refresh()
    {
        SetRedTip();

        myInfo = GameCenter.guildMng.MyGuildInfo;

        // Nothing is updated when the player has no guild info.
        if (myInfo != null)
        {
            // The level config supplies the maximum members and the experience needed at the
            // current level.
            GuildLevelRef guildLvInfo = ConfigMng.Instance.GetGuildLevelRef(myInfo.GuildLv);
            if (guildLvInfo != null)
            {
                memberNum.text = "[b]" + myInfo.MemberNum + "/" + guildLvInfo.maxPlayers;
                // Levels below the level table's count show experience progress, so 300 of 1000
                // gives 0.3. At the count or above, the bar is full and the label shows text
                // replace entry 6.
                if (myInfo.GuildLv < ConfigMng.Instance.GetGuildLevelTable().Count)
                {
                    if (guildExpBar != null)
                    {
                        guildExpBar.value = (float)myInfo.GuildExp / (float)guildLvInfo.experience;
                    }
                    guildExpLab.text = "[b]" + myInfo.GuildExp + "/" + guildLvInfo.experience; 
                }
                else
                {
                    if (guildExpBar != null)
                    {
                        guildExpBar.value = 1;
                    }
                    TextReplaceConfigRef refInfo = ConfigMng.Instance.GetTextReplaceConfigRef(6);
                    if(refInfo != null)
                    {
                        guildExpLab.text = "[b]" + refInfo.textReplace;
                    }
                   
                }
            }
            else
            {
                Debug.LogError("公会等级表找不到等级为" + myInfo.GuildLv + "的数据");
            }
            if (guildName != null)
            {
                guildName.text = "[b]" + myInfo.GuildName;
            }
            if (chairmanName != null)
            {
                chairmanName.text = "[b]" + myInfo.ChairmanName;
            }
            if(guildLv != null)
            {
                guildLv.text = "[b]" + myInfo.GuildLv.ToString();
            }
            if(guildRank != null)
            {
                guildRank.text = "[b]" + myInfo.GuildRank.ToString();
            }
            if(noticeLab != null)
            {
                noticeLab.text = "[b]" + myInfo.Notice;
            }
        }
    }

    private void RefreshNotice()
    {
        // Reads the notice from the guild manager rather than from MyGuildInfo.
        noticeLab.text = "[b]" + GameCenter.guildMng.Notice;
    }

    private void HandleNewMember(ulong _memberID)
    {
        // Removes new-member entries whose id matches _memberID. When none remain, it clears the
        // new-member tip flag and updates the tip.
        for (int i = 0; i < GameCenter.guildMng.MyGuildInfo.NewMemberList.Count; i++)
        {
            if (GameCenter.guildMng.MyGuildInfo.NewMemberList[i].memberID == _memberID)
            {
                GameCenter.guildMng.MyGuildInfo.NewMemberList.Remove(myInfo.NewMemberList[i]);
            }
        }
        if (GameCenter.guildMng.MyGuildInfo.NewMemberList.Count == 0)
        {
            GameCenter.guildMng.NewMemberTip = false;
            SetRedTip();
        }
    }

    private void SetRedTip()
    {
    }

    private void ClickClose(GameObject go)
    {
        modifyNoticePanel.SetActive(false);
    }

    private void OpenNewMemberWnd(GameObject go)
    {
        // A zero approval authority and the plain MEMBER position each show message 69 and stop.
        // Otherwise the new-member list is requested with no data.
        if (GameCenter.guildMng.MyGuildInfo.Authority.approval == 0)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.MEMBER)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);
    }

    private void ReviseNotice(GameObject go)
    {
        // Without notice authority, message 69 is shown. Otherwise the edit panel opens with the
        // current notice in the input.
        if (GameCenter.guildMng.MyGuildInfo.Authority.notice == 0)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        else
        {
            modifyNoticePanel.SetActive(true);
            guildNotice.value = GameCenter.guildMng.MyGuildInfo.Notice;
        }
    }

    private void ConfirmReviseNotice(GameObject go)
    {
        // Any non-null result from the bad word check rejects the text with message 268, and
        // nothing is sent.
        if (BadWordChecker.checkBadWord(guildNotice.value) != null)
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }
        int maxLen = guildNotice.value.Length;
        string newNotice = guildNotice.value;
        // Text longer than characterLimit shows message 94 and is cut to the limit, so 120
        // characters with a limit of 100 sends the first 100. The request is still sent and the
        // panel closes.
        if (maxLen > guildNotice.characterLimit)
        {
            GameCenter.messageMng.AddClientMsg(94);
            newNotice = guildNotice.value.Substring(0, guildNotice.characterLimit);
        }
        GameCenter.guildMng.C2S_StringAsk(GuildAction.REVISENOTICE, newNotice);
        modifyNoticePanel.SetActive(false);
    }
}
