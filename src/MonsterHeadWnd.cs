/*
 * Shows the main player's current target (another player, a monster or an NPC) with its name,
 * icon, level, HP bar, HP text and buffs. OnEnable subscribes Refresh to the main player's
 * target-change event and runs it once. Refresh looks up the target's info by type, stores it in
 * actorInfo, fills the labels and attaches RefreshHp to that info's update events, so later HP
 * changes reach RefreshLable. actorInfo and showBossHp are state shared with RefreshLable and
 * SetBossHp, and every button handler acts on actorInfo's ServerInstanceID. With no target, or a
 * target of another type, the window closes.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterHeadWnd : GUIBase
{
    public HpTweenUIEx CurTargetHp;
    public UILabel HpLable;
    public UISprite CurTargetIcon;
    public UILabel CurTargetName;
    public UILabel CurTargetLv;
    public UILabel CurTargetPeakLv;
    public GameObject Creamobj;
    public GameObject playerParent;
    public UIButton addFriendBtn;
    public UIButton teamBtn;
    public UIButton checkBtn;
    public GameObject closeBtn;
    public BuffGroup buffGroup;
    public UIButton guildeInvite;

    /// <summary>
    /// Info of the target now shown. Refresh detaches RefreshHp from it before choosing a new one,
    /// and sets it to null when there is no target or the type is not handled.
    /// </summary>
    protected ActorInfo actorInfo;

    /// <summary>
    /// When true, RefreshLable draws HP through SetBossHp as ten stacked bar segments instead of
    /// one fraction. Refresh sets it only for boss monsters.
    /// </summary>
    protected bool showBossHp;

    /// <summary>
    /// Handlers are attached only to buttons assigned in the scene. The guild button's handler is
    /// added with +=, while the others replace any earlier onClick.
    /// </summary>
    void Awake()
    {
        if (addFriendBtn != null)
        {
            UIEventListener.Get(addFriendBtn.gameObject).onClick = OnClickAddFriendBtn;
        }
        if (teamBtn != null)
        {
            UIEventListener.Get(teamBtn.gameObject).onClick = OnClickTeamBtn;
        }
        if (checkBtn != null)
        {
            UIEventListener.Get(checkBtn.gameObject).onClick = OnClickCheckBtn;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClickCloseBtn;
        }
        if (guildeInvite != null)
        {
            UIEventListener.Get(guildeInvite.gameObject).onClick += ApplicationGuild;
        }
    }
    /// <summary>
    /// Outside battlefield scenes the friend, team, check and guild buttons are shown, and in a
    /// battlefield they are hidden. HideBtns runs after HideGuildeButton, so its state overrides
    /// the guild flag for the guild button.
    /// </summary>
    protected override void OnOpen()
    {
        HideGuildeButton();
        HideBtns(GameCenter.curGameStage.SceneType != SceneType.BATTLEFIELD);
        // With add true the ID is ignored and the buff group is refilled from the current
        // actorInfo, if one is set.
        RefreshBuff(1, true);
        base.OnOpen();
    }

    protected override void OnClose()
    {

        base.OnClose();
    }

    /// <summary>
    /// The subscription made here is removed in OnDisable, so target changes reach this window only
    /// while it is active. The immediate Refresh shows whatever target exists at that moment.
    /// </summary>
    void OnEnable()
    {
        GameCenter.curMainPlayer.OnTargetChange += Refresh;
        Refresh();
    }

    void OnDisable()
    {
        GameCenter.curMainPlayer.OnTargetChange -= Refresh;
    }
    /// <summary>
    /// If the target's name is already on the friend list, client message 41 is shown with that
    /// name and no request is sent. Otherwise an add-friend request goes to the server with the
    /// target's instance ID.
    /// </summary>
    protected void OnClickAddFriendBtn(GameObject _obj)
    {
        OtherPlayerInfo temp = actorInfo as OtherPlayerInfo;
        if (GameCenter.newMyFriendMng.CheckPlayerIsMyFriends(temp.Name))
        {
            GameCenter.messageMng.AddClientMsg(41, temp.Name);
            return;
        }
        GameCenter.newMyFriendMng.C2S_RequestAddFriend(temp.ServerInstanceID);
    }
    /// <summary>
    /// A team member who is not the leader gets message 24 and nothing else happens. Otherwise a
    /// player target already in a team gets a join request, but only while the main player has no
    /// team, and a player target without a team gets an invite. Targets that are not other players
    /// do nothing.
    /// </summary>
    protected void OnClickTeamBtn(GameObject _obj)
    {
        if (GameCenter.teamMng.isInTeam && !GameCenter.teamMng.isLeader)
        {
            GameCenter.messageMng.AddClientMsg(24);
        }
        else
        {
            OtherPlayerInfo temp = actorInfo as OtherPlayerInfo;
            if (temp != null)
            {
                if (temp.IsInTeam)
                {
                    if (!GameCenter.teamMng.isInTeam)
                    {
                        GameCenter.teamMng.C2S_TeamJoin(actorInfo.ServerInstanceID);
                    }
                    //join team;
                }
                else
                {
                    GameCenter.teamMng.C2S_TeamInvite(actorInfo.ServerInstanceID);
                    //invite
                }
            }
        }
    }

    /// <summary>
    /// The preview window is opened first, then the server is asked for the target's preview data.
    /// </summary>
    protected void OnClickCheckBtn(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.PREVIEWOTHERS);
        GameCenter.previewManager.C2S_AskOPCPreview(actorInfo.ServerInstanceID);
    }

    /// <summary>
    /// Resets the boss flag, hides the player-only panel and detaches RefreshHp from the previous
    /// target before anything else, so the old target's events stop redrawing this bar. Players get
    /// both base and property subscriptions, monsters only base ones, so a monster's HP-limit
    /// change alone does not redraw the label.
    /// </summary>
    protected void Refresh()
    {
        showBossHp = false;
        if (playerParent != null)
        {
            playerParent.SetActive(false);
        }
        if (actorInfo != null)
        {
            actorInfo.OnBaseUpdate -= RefreshHp;
        }
        if (actorInfo != null)
        {
            actorInfo.OnPropertyUpdate -= RefreshHp;
        }
        // If the lookup for the target's type returns null, actorInfo keeps the previous target
        // and nothing is redrawn.
        if (GameCenter.curMainPlayer.CurTarget != null)
        {
            switch (GameCenter.curMainPlayer.CurTarget.typeID)
            {
                case ObjectType.Player:
                    OtherPlayerInfo info = GameCenter.sceneMng.GetOPCInfo(GameCenter.curMainPlayer.CurTarget.id);
                    if (info != null)
                    {
                        showBossHp = false;
                        actorInfo = info;
                        if (playerParent != null)
                        {
                            playerParent.SetActive(true);
                        }
                        if (CurTargetHp != null)
                        {
                            // Players and ordinary monsters use SetTarget(1), and bosses use
                            // SetTarget(10), the same count SetBossHp splits HP into.
                            CurTargetHp.SetTarget(1);
                        }
                        RefreshPlayer(info);
                        actorInfo.OnBaseUpdate += RefreshHp;
                        actorInfo.OnPropertyUpdate += RefreshHp;
                        RefreshLable();
                    }
                    break;
                case ObjectType.MOB:
                    MonsterInfo mobInfo = GameCenter.sceneMng.GetMobInfo(GameCenter.curMainPlayer.CurTarget.id);
                    if (mobInfo != null)
                    {
                        actorInfo = mobInfo;
                        if (playerParent != null)
                        {
                            playerParent.SetActive(false);
                        }
                        if (CurTargetHp != null)
                        {
                            if (mobInfo.IsBoss)
                            {
                                CurTargetHp.SetTarget(10);
                                showBossHp = true;
                            }
                            else
                            {
                                CurTargetHp.SetTarget(1);
                                showBossHp = false;
                            }
                        }
                        RefreshMonster(mobInfo);
                        actorInfo.OnBaseUpdate += RefreshHp;
                        RefreshLable();
                    }
                    break;
                case ObjectType.NPC:
                    NPCInfo npcInfo = GameCenter.sceneMng.GetNPCInfo(GameCenter.curMainPlayer.CurTarget.id);
                    if (npcInfo != null)
                    {
                        showBossHp = false;
                        actorInfo = npcInfo;
                        if (playerParent != null)
                        {
                            playerParent.SetActive(false);
                        }
                        RefreshNPC(npcInfo);
                        if (CurTargetHp != null)
                        {
                            CurTargetHp.SetTarget(1);
                            // NPCs get a full bar and fixed 100/100 text whatever their actual HP,
                            // and no HP handlers are attached to them.
                            CurTargetHp.SetValue(1);
                        }
                        if (HpLable != null)
                        {
                            HpLable.text = 100 + "/" + 100;
                        }
                    }
                    break;
                // Any other target type clears actorInfo and closes the window, as the no-target
                // branch does.
                default:
                    actorInfo = null;
                    CloseUI();
                    break;
            }
        }
        else
        {
            actorInfo = null;
            CloseUI();
        }
    }

    /// <summary>
    /// The name gets the [b] prefix, and both its colour and stroke colour come from the relation
    /// between the main player's camp and the target's camp in the current scene type. The
    /// peak-level label is shown only when PeakLv is above zero.
    /// </summary>
    protected void RefreshPlayer(OtherPlayerInfo _info)
    {
        if (CurTargetName != null)
        {
            CurTargetName.text = "[b]" + _info.Name;
            int mainPlayerCamp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            int otherCamp = _info.Camp;
            CurTargetName.color = ConfigMng.Instance.GetRelationColor(mainPlayerCamp, otherCamp, GameCenter.curGameStage.SceneType);
            CurTargetName.effectColor = ConfigMng.Instance.GetRelationStrokeColor(mainPlayerCamp, otherCamp, GameCenter.curGameStage.SceneType);
        }
        if (CurTargetIcon != null)
        {
            CurTargetIcon.spriteName = _info.IconName;
        }
        if (CurTargetLv != null)
        {
            CurTargetLv.text = _info.Level.ToString();
        }

        if (CurTargetPeakLv != null)
        {
            if (_info.PeakLv > 0)
            {
                CurTargetPeakLv.text = _info.PeakLv.ToString();
                CurTargetPeakLv.gameObject.SetActive(true);
            }
            else
            {
                CurTargetPeakLv.text = string.Empty;
                CurTargetPeakLv.gameObject.SetActive(false);
            }
        }


        if (Creamobj != null)
        {
            Creamobj.SetActive(false);
        }

        // Each handler is removed before it is added, so refreshing the same target again does not
        // add it a second time from this method. RefreshLV keeps the level label current when the
        // target levels up.
        _info.OnBaseUpdate -= RefreshHp;
        _info.OnBaseUpdate += RefreshHp;
        _info.OnPropertyUpdate -= RefreshHp;
        _info.OnPropertyUpdate += RefreshHp;
        _info.OnBuffUpdate -= RefreshBuff;
        _info.OnBuffUpdate += RefreshBuff;

        _info.OnBaseUpdate -= RefreshLV;
        _info.OnBaseUpdate += RefreshLV;
    }


    /// <summary>
    /// Only Level base updates are handled, and value is written straight into the level label.
    /// </summary>
    protected void RefreshLV(ActorBaseTag tga, int value, bool state)
    {

        if (tga == ActorBaseTag.Level)
        {
            if (CurTargetLv != null)
            {
                CurTargetLv.text = value.ToString();
            }
        }
    }

    protected void RefreshMonster(MonsterInfo _info)
    {
        if (CurTargetName != null)
        {
            CurTargetName.text = "[b]" + _info.Name;
            int mainPlayerCamp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            int otherCamp = _info.Camp;
            CurTargetName.color = ConfigMng.Instance.GetRelationColor(mainPlayerCamp, otherCamp, GameCenter.curGameStage.SceneType);
            CurTargetName.effectColor = ConfigMng.Instance.GetRelationStrokeColor(mainPlayerCamp, otherCamp, GameCenter.curGameStage.SceneType);
        }
        if (CurTargetIcon != null)
        {
            CurTargetIcon.spriteName = _info.IconName;
        }
        if (CurTargetLv != null)
        {
            CurTargetLv.text = _info.Level.ToString();
        }

        if (CurTargetPeakLv != null)
        {
            CurTargetPeakLv.text = string.Empty;
            CurTargetPeakLv.gameObject.SetActive(false);
        }


        if (Creamobj != null)
        {
            // The marker object is shown for every monster type except Normal.
            Creamobj.SetActive(!(_info.MonsterType == MonsterType.Normal));
        }

        _info.OnBaseUpdate -= RefreshHp;
        _info.OnBaseUpdate += RefreshHp;
        _info.OnBuffUpdate -= RefreshBuff;
        _info.OnBuffUpdate += RefreshBuff;
    }

    protected void RefreshNPC(NPCInfo _info)
    {
        if (CurTargetName != null)
        {
            CurTargetName.text = "[b]" + _info.Name;
            int mainPlayerCamp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            int otherCamp = _info.Camp;
            CurTargetName.color = ConfigMng.Instance.GetRelationColor(mainPlayerCamp, otherCamp, GameCenter.curGameStage.SceneType);
            CurTargetName.effectColor = ConfigMng.Instance.GetRelationStrokeColor(mainPlayerCamp, otherCamp, GameCenter.curGameStage.SceneType);
        }
        if (CurTargetIcon != null)
        {
            CurTargetIcon.spriteName = _info.IconName;
        }
        if (CurTargetLv != null)
        {
            // NPCs always show level 1 and no peak level, and they get no buff or HP
            // subscriptions.
            CurTargetLv.text = "1";
        }

        if (CurTargetPeakLv != null)
        {
            CurTargetPeakLv.text = string.Empty;
            CurTargetPeakLv.gameObject.SetActive(false);
        }
        if (Creamobj != null)
        {
            Creamobj.SetActive(false);
        }
    }

    /// <summary>
    /// Overload for base-attribute events: only current-HP changes redraw the HP display.
    /// </summary>
    void RefreshHp(ActorBaseTag tag, int value, bool _bool)
    {
        switch (tag)
        {
            case ActorBaseTag.CurHP:
                RefreshLable();
                break;
        }

    }

    /// <summary>
    /// Overload for property events: only HP-limit changes redraw, since MaxHP feeds both the bar
    /// fraction and the text.
    /// </summary>
    void RefreshHp(ActorPropertyTag tag, int value, bool _bool)
    {
        switch (tag)
        {
            case ActorPropertyTag.HPLIMIT:
                RefreshLable();
                break;
        }
    }

    /// <summary>
    /// Non-boss targets get CurHP/MaxHP as the bar fill, so 300 of 1200 gives 0.25, and the text
    /// shows the raw pair as 300/1200. Nothing is drawn while actorInfo is null.
    /// </summary>
    void RefreshLable()
    {
        if (actorInfo != null)
        {
            if (CurTargetHp != null)
            {
                if (showBossHp)
                {
                    SetBossHp();
                }
                else
                {
                    CurTargetHp.SetValue((float)actorInfo.CurHP / (float)actorInfo.MaxHP);
                }

            }
            if (HpLable != null)
            {
                HpLable.text = actorInfo.CurHP + "/" + actorInfo.MaxHP;
            }
        }
    }

    /// <summary>
    /// Finds which of ten equal HP segments CurHP falls in and how full that segment is, then
    /// passes both to the bar.
    /// </summary>
    private void SetBossHp()
    {
        int segmentCount = 10;
        int index = 10;
        // MaxHP is cast to float before dividing, so the remainder is kept. For MaxHP 1005,
        // segmentHp is 100.5.
        float segmentHp = (float)actorInfo.MaxHP / segmentCount;
        for (int i = 1; i <= segmentCount; i++)
        {
            // The loop scans from the top segment down. If CurHP fits none, index stays 10; at 0
            // or below the first segment is used instead and the fill is clamped.
            if (actorInfo.CurHP > segmentHp * (segmentCount - i) && actorInfo.CurHP <= segmentHp * (segmentCount - i + 1))
            {
                index = (segmentCount - i + 1);
                break;
            }
        }
        if (actorInfo.CurHP <= 0)
        {
            index = 1;
        }
        // Fill within the chosen segment. For MaxHP 1000, segmentHp is 100; CurHP 250 matches at i
        // = 8 (250 > 200 and 250 <= 300), giving index 3 and percent (250 - 200) / 100 = 0.5.
        float percent = Mathf.Clamp01((actorInfo.CurHP - segmentHp * (index - 1)) / segmentHp);
        CurTargetHp.SetValue(percent, index);
    }

    /// <summary>
    /// Only clears the main player's target; the window is not closed directly here.
    /// </summary>
    void OnClickCloseBtn(GameObject obj)
    {
        GameCenter.curMainPlayer.CurTarget = null;
    }

    /// <summary>
    /// Sends a guild join-us request with the target's instance ID.
    /// </summary>
    protected void ApplicationGuild(GameObject _obj)
    {
        GameCenter.guildMng.C2S_JoinUs(GuildAction.JoinUs, actorInfo.ServerInstanceID);
    }

    protected void HideGuildeButton()
    {
        bool btn_state = false;

        // The guild button's visibility follows the main player's JoinOurGuilde flag.
        btn_state = GameCenter.mainPlayerMng.MainPlayerInfo.JoinOurGuilde;

        guildeInvite.gameObject.SetActive(btn_state);
    }

    /// <summary>
    /// All four action buttons, the guild button included, get the same visibility, and unassigned
    /// ones are skipped.
    /// </summary>
    protected void HideBtns(bool _state)
    {
        if (addFriendBtn != null)
        {
            addFriendBtn.gameObject.SetActive(_state);
        }
        if (teamBtn != null)
        {
            teamBtn.gameObject.SetActive(_state);
        }
        if (checkBtn != null)
        {
            checkBtn.gameObject.SetActive(_state);
        }
        if (guildeInvite != null)
        {
            guildeInvite.gameObject.SetActive(_state);
        }
    }

    /// <summary>
    /// With add false, the target's buff list is copied into a new FDictionary and the given ID is
    /// dropped from the copy only. The buff group then shows the list without that buff even if the
    /// target still holds it, and actorInfo's own list is left unchanged.
    /// </summary>
    private void RefreshBuff(int ID, bool add)
    {
        if (add)
        {
            if (buffGroup != null && actorInfo != null)
            {
                buffGroup.FillBuffList(actorInfo.BuffList);
            }
        }
        else
        {
            FDictionary fdic = new FDictionary();
            if (actorInfo != null)
            {
                foreach (var item in actorInfo.BuffList.Keys)
                {
                    fdic[item] = actorInfo.BuffList[item];
                }
                if (fdic.ContainsKey(ID))
                {
                    fdic.Remove(ID);
                }
                if (buffGroup != null)
                {
                    buffGroup.FillBuffList(fdic);

                }
            }
        }
    }
}
