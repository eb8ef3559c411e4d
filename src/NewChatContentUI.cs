/*
 * Renders one chat message into either the others' layout or the self layout, then wires the row's
 * click handlers. ShowContent stores the message in curInfo, which every click handler and the
 * inventory callback read later, so clicks do nothing useful before a message is shown. A click on
 * the row reaches at most one of the equipment, team or devil-team handlers, chosen by the
 * Equipment, ReleaseTeam and DevilTeam calls. Avatar clicks open a player menu, and voice-label
 * clicks download and play the recording. While enabled, the row also reacts to item-detail
 * updates from the inventory manager.
 */
using UnityEngine;

public class NewChatContentUI : MonoBehaviour
{
    public GameObject otherObj;

    public GameObject systemObj;

    public UILabel nameLab;

    public UISprite icon;

    public GameObject vipObj;

    public UILabel vipLv;

    public UILabel camp;

    public UILabel militaryLv;

    public UILabel chatContent;

    public ChatSpriteAutoSize chatBg;

    public GameObject textObj;

    public GameObject voiceBtn;

    public UILabel voiceLabel;

    public GameObject meObj;

    public UISprite myIcon;

    public GameObject myVipObj;

    public UILabel myVipLv;

    public UILabel myCamp;

    public UILabel myMilitaryLv;

    public UILabel myChatContent;

    public ChatSpriteAutoSize myChatBg;

    public GameObject myTextObj;

    public GameObject myVoiceBtn;

    public UILabel myVoiceLabel;
       
    /// <summary>
    /// Holds the message last passed to ShowContent and stays null until then; each click handler
    /// and GetItemDetail check it and do nothing while it is null.
    /// </summary>
    protected ChatInfo curInfo = null;

    /// <summary>
    /// Listeners are bound once here. The icon and both voice labels are optional, so a missing one
    /// simply gets no handler. Both voice labels call PlayVoice, which reads curInfo, so either
    /// layout plays the same message.
    /// </summary>
    private void Awake()
    {
        if (icon != null)
        {
            UIEventListener.Get(icon.gameObject).onClick = SelectToggle;
        }

        if (voiceLabel != null)
        {
            UIEventListener.Get(voiceLabel.gameObject).onClick = PlayVoice;
        }
        if (myVoiceLabel != null)
        {
            UIEventListener.Get(myVoiceLabel.gameObject).onClick = PlayVoice;
        }
    }

    /// <summary>
    /// The subscription lives only while the row is enabled, and OnDisable must remove the same
    /// delegate so a disabled row opens no tooltips.
    /// </summary>
    void OnEnable()
    {
        GameCenter.inventoryMng.OnUpdateDetailItem += GetItemDetail;
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnUpdateDetailItem -= GetItemDetail;
    }

    /// <summary>
    /// Chooses one of three layouts. System, rank and horn messages use the others' layout as a
    /// banner, with systemObj shown and the avatar hidden. The player's own messages use meObj.
    /// Everything else uses the others' layout with the sender's details. A null message is ignored
    /// and leaves curInfo unchanged.
    /// </summary>
    public void ShowContent(ChatInfo _info)
    {
        if (_info == null)
        {
            return;
        }

        curInfo = _info;

        if (_info.chatTypeID == (int)ChatInfo.Type.System || _info.chatTypeID == (int)ChatInfo.Type.Rank || _info.chatTypeID == (int)ChatInfo.Type.Horn)
        {
          if (systemObj != null)
          {
            systemObj.SetActive(true);
          }

          if (icon != null)
          {
            icon.gameObject.SetActive(false);
          }

          otherObj.SetActive(true);
          meObj.SetActive(false);
          // A voice message swaps the text bubble for the voice button. The label shows the
          // recording parameter rounded up, so 3.2 reads "4s".
          if (curInfo.isContinVoice)
          {
              textObj.SetActive(false);
              voiceBtn.SetActive(true);
              if (voiceLabel != null)
              {
                  voiceLabel.text = Mathf.CeilToInt(GameCenter.gcloudVoiceMng.GetRecFileParam(curInfo.GVoiceData.filepath))+"s";
              }                
          }
          else
          {
              textObj.SetActive(true);
              voiceBtn.SetActive(false);
              chatContent.text = _info.ChatContent;
              chatBg.Resize();
          }
          // Each of these three calls either assigns or removes the row's click handler.
          // Assignment replaces the handler, so the last call whose flag is set wins: a message
          // flagged for both equipment and devil team opens the devil-team handler.
          Equipment(_info);
          ReleaseTeam(_info);
          DevilTeam(_info);
        }
        else if (_info.IsSelfContent)
        {
            otherObj.SetActive(false);
            meObj.SetActive(true);

            myVipLv.text = string.Empty;
            myMilitaryLv.text = string.Empty;
            myChatContent.text = string.Empty;

            myIcon.spriteName = _info.SendProfIcon;

            myVipLv.text = _info.SendVipLv;
            // The VIP badge needs an active VIP state and a level above zero. Level 3 with an
            // inactive state stays hidden.
            myVipObj.SetActive(_info.sendVipState && _info.sendVipLv > 0);

            myCamp.text = _info.CurCampName;
            // A camp of -1 (a notice with no sender, see ChatInfo) hides the
            // label.
            myCamp.gameObject.SetActive(_info.camp != -1);

            myMilitaryLv.text = _info.SendMilitaryLevel;
            // The military label is shown only for levels above zero.
            myMilitaryLv.gameObject.SetActive(_info.sendMilitaryLv > 0);

            if (curInfo.isContinVoice)
            {
                myTextObj.SetActive(false);
                myVoiceBtn.SetActive(true);
                if (myVoiceLabel != null)
                {
                    myVoiceLabel.text = Mathf.CeilToInt(GameCenter.gcloudVoiceMng.GetRecFileParam(curInfo.GVoiceData.filepath)) + "s";
                }                
            }
            else
            {
                myTextObj.SetActive(true);
                myVoiceBtn.SetActive(false);
                // The self bubble uses ChatContentMySelf instead of ChatContent. Resize runs after
                // the text is set so the background fits the new content.
                myChatContent.text = _info.ChatContentMySelf;
                myChatBg.Resize();
            }

            Equipment(_info);
            ReleaseTeam(_info);
            DevilTeam(_info);
        }
        else
        {
            otherObj.SetActive(true);
            meObj.SetActive(false);

            if(systemObj != null)
            {
               systemObj.SetActive(false);
            }
            if (icon != null)
            {
              icon.gameObject.SetActive(true);
            }
            
            vipLv.text = string.Empty;
            militaryLv.text = string.Empty;
            chatContent.text = string.Empty;

            icon.spriteName = _info.SendProfIcon;

            nameLab.text = _info.SenderName;

            int _senderVipLv = _info.sendVipLv;
            vipLv.text = _info.SendVipLv;
            vipObj.SetActive(_info.sendVipState && _senderVipLv > 0);

            camp.text = _info.CurCampName;
            camp.gameObject.SetActive(_info.camp != -1);

            int _milLv = _info.sendMilitaryLv;
            militaryLv.text = _info.SendMilitaryLevel;
            militaryLv.gameObject.SetActive(_milLv > 0);

            Equipment(_info);
            ReleaseTeam(_info);
            DevilTeam(_info);

            if (curInfo.isContinVoice)
            {
                textObj.SetActive(false);
                voiceBtn.SetActive(true);
                if (voiceLabel != null)
                {
                    voiceLabel.text = Mathf.CeilToInt(GameCenter.gcloudVoiceMng.GetRecFileParam(curInfo.GVoiceData.filepath)) + "s";
                }
            }
            else
            {
                textObj.SetActive(true);
                voiceBtn.SetActive(false);
                chatContent.text = _info.ChatContent;
                chatBg.Resize();
            }

            // Outside camp chat, equipment links are drawn like system rows: systemObj is shown
            // and the avatar is hidden. This overrides the visibility set earlier in this branch.
            if (_info.isContinEquipment && _info.chatTypeID != (int)ChatInfo.Type.Camp)
            {
              if (systemObj != null)
              {
                systemObj.SetActive(true);
              }

              if (icon != null)
              {
                icon.gameObject.SetActive(false);
              }
            }
        }
    }

    /// <summary>
    /// Makes the whole row the equipment-link click target. Otherwise it detaches only
    /// OnClickEquip, leaving a handler set by another call in place.
    /// </summary>
    protected void Equipment(ChatInfo _info)
    {
        if (_info.isContinEquipment)
        {
            UIEventListener.Get(base.gameObject).onClick = OnClickEquip;
        }
        else
        {
            UIEventListener.Get(base.gameObject).onClick -= OnClickEquip;
        }
    }

    /// <summary>
    /// 点击装备链接
    /// </summary>
    /// <param name="go"></param>
    private void OnClickEquip(GameObject go)
    {
        // Passes the stored message's equipment to GetItemDetail, which checks the equipment flag
        // again.
        if (curInfo != null)
        {
            GetItemDetail(curInfo.EquipInfo);
        }
    }

    /// <summary>
    /// Shared by the equipment click and the inventory detail event. The tooltip opens only when
    /// the current message carries equipment. It is anchored to chatContent, the others' label, in
    /// either layout.
    /// </summary>
    protected void GetItemDetail(EquipmentInfo _info)
    {
        if (curInfo != null && curInfo.isContinEquipment)
        {
            ToolTipMng.ShowEquipmentTooltip(_info, ItemActionType.None, ItemActionType.None, ItemActionType.None, chatContent.gameObject);
        }
    }
    /// <summary>
    /// Uses the same assign-or-detach pattern as Equipment, here for team-recruit links.
    /// </summary>
    protected void ReleaseTeam(ChatInfo _info)
    {
        if (_info.isContinTeamMessage)
        {
            UIEventListener.Get(base.gameObject).onClick = OnClickReleaseTeam;
        }
        else
        {
            UIEventListener.Get(base.gameObject).onClick -= OnClickReleaseTeam;
        }
    }

    /// <summary>
    /// Checks run in order, and the first match shows a client message and stops. The team request,
    /// carrying the whole message, is sent only when the player is not in a team, not in or
    /// matching for a devil team, and not in a DUNGEONS or SKYLADDER scene.
    /// </summary>
    private void OnClickReleaseTeam(GameObject go)
    {
        if (curInfo != null)
        {
            if (GameCenter.teamMng.isInTeam == true)
            {
                GameCenter.messageMng.AddClientMsg(1027);           //已经在队伍中，所以不用发请求了
            }
            else if (GameCenter.devilTeamMng.devilPlayerList.Count > 0 || GameCenter.devilTeamMng.curDevilMatchState == (int)DevilTeamMatchState.eDevilTeamMatcher)
            {
                GameCenter.messageMng.AddClientMsg(1036);           //恶魔军团中
            }
            else if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS || GameCenter.curGameStage.SceneType == SceneType.SKYLADDER)
            {
                GameCenter.messageMng.AddClientMsg(1102); // 当前场景，无法申请组队
            }
            else
            {
                GameCenter.teamMng.C2S_AskReleaseTeam(curInfo);
            }
        }
    }

    /// <summary>
    /// 点击头像打开玩家菜单
    /// </summary>
    /// <param name="_obj"></param>
    protected void SelectToggle(GameObject _obj)
    {
        // A message whose prof is 0 opens no menu. Otherwise the menu receives the sender's id,
        // name and camp along with a fixed position offset.
        if (curInfo != null && curInfo.prof != 0)
        {
            CheckMenuWnd.OpenMenuByChatWnd(curInfo.senderID, curInfo.senderName, curInfo.camp, new Vector3(-353.75f, 0, 0));
        }
    }


    /// <summary>
    /// Starts a download of the message's recording. When the download completes, all sound is
    /// muted and the file plays. When playback reports back, volume is restored from system
    /// settings.
    /// </summary>
    public void PlayVoice(GameObject _go)
    {
        if (curInfo == null)
        {
            return;
        }

        VoiceData vd = curInfo.GVoiceData;


        GameCenter.gcloudVoiceMng.DownloadMessageFile(vd.fileid, vd.filepath, 60000);


        // Set before the download, so other voice playback stays paused until the playback
        // callback clears it. Both event fields are assigned, not added to, so a later click
        // replaces these callbacks.
        GameCenter.chatMng.InterruptVoiceSelfPlaying = true;
        GameCenter.gcloudVoiceMng.OnDownLoadCompleteEvent = delegate(string dfilepath, string dfileid)
        {
            GameCenter.soundMng.SetCurAllVoiceValue(0, false);
            GameCenter.gcloudVoiceMng.PlayRecord(dfilepath);
            GameCenter.gcloudVoiceMng.OnPlayRecordEvent = delegate(string filepath)
            {
                GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
                //重开播报系统
                GameCenter.chatMng.InterruptVoiceSelfPlaying = false;
            };
        };
    }

    /// <summary>
    /// Caps the label width at 247. Narrower text resizes freely. Wider text is clamped to 247 and
    /// grows in height instead, so a 300-wide label becomes 247 wide and wraps.
    /// </summary>
    protected void FigureChatWiget(float _remainWiget)
    {
        float _chatMaxWidget = 247;

        float _chatCurWidget = chatContent.width;

        if (_chatCurWidget < _chatMaxWidget)
        {
            chatContent.overflowMethod = UILabel.Overflow.ResizeFreely;
        }
        else
        {
            chatContent.overflowMethod = UILabel.Overflow.ResizeHeight;
            chatContent.width = (int)_chatMaxWidget;
        }
    }

    /// <summary>
    /// Applies the same 247 width cap as FigureChatWiget to the self layout's label.
    /// </summary>
    protected void FigureMyChatWiget(float _remainWiget)
    {
        float _chatMaxWidget = 247;

        float _chatCurWidget = myChatContent.width;

        if (_chatCurWidget < _chatMaxWidget)
        {
            myChatContent.overflowMethod = UILabel.Overflow.ResizeFreely;
        }
        else
        {
            myChatContent.overflowMethod = UILabel.Overflow.ResizeHeight;
            myChatContent.width = (int)_chatMaxWidget;
        }
    }

    /// <summary>
    /// 超链接到恶魔军团
    /// </summary>
    /// <param name="go"></param>
    private void OnClickDevilTeam(GameObject go)
    {
        // Tests run in order: being in a team, being below the minimum level, being in or matching
        // for a devil team, or being in a DUNGEONS or SKYLADDER scene each show a message and
        // stop. With devilTimes at 10 or more, a confirmation appears first, and only its confirm
        // callback joins. Otherwise the player joins if their level is at most the maximum. A
        // level above the maximum gets the same message as one below the minimum. Both joining
        // paths pass the join request to IsInOtherMatching as its callback.
        if (curInfo != null)
        {
            //已经在队伍中
            if (GameCenter.teamMng.isInTeam == true)
            {
                GameCenter.messageMng.AddClientMsg(1027);
            }
            else if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < curInfo.devilTeamNeedMinLv)
            {
                GameCenter.messageMng.AddClientMsg(1038);       //等级不符合。
            }
            else if (GameCenter.devilTeamMng.devilPlayerList.Count > 0 || GameCenter.devilTeamMng.curDevilMatchState == (int)DevilTeamMatchState.eDevilTeamMatcher)
            {
                GameCenter.messageMng.AddClientMsg(1036);
            }
            else if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS || GameCenter.curGameStage.SceneType == SceneType.SKYLADDER)
            {
                GameCenter.messageMng.AddClientMsg(1102); // 当前场景，无法申请恶魔军团
            }
            else if (GameCenter.devilTeamMng.devilTimes >= 10)
            {
                GameCenter.messageMng.AddClientMsg(1117, (_obj) =>
                {
                    GameCenter.devilTeamMng.IsInOtherMatching(() =>
                    {
                        GameCenter.devilTeamMng.C2S_ReqAddToDevilTeam(curInfo.devilTeamID);
                    });
                }, (_obj) =>
                {
                });
            }
            else if (GameCenter.mainPlayerMng.MainPlayerInfo.Level <= curInfo.devilTeamNeedMaxLv)
            {
                GameCenter.devilTeamMng.IsInOtherMatching(() =>
                {
                    GameCenter.devilTeamMng.C2S_ReqAddToDevilTeam(curInfo.devilTeamID);
                });
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(1038);       //等级不符合。
            }
        }
    }

    /// <summary>
    /// Uses the same assign-or-detach pattern for devil-team links. It runs last in ShowContent, so
    /// its handler replaces one set by Equipment or ReleaseTeam.
    /// </summary>
    protected void DevilTeam(ChatInfo _info)
    {
        if (_info.isContindevilMessage)
        {
            UIEventListener.Get(base.gameObject).onClick = OnClickDevilTeam;
        }
        else
        {
            UIEventListener.Get(gameObject).onClick -= OnClickDevilTeam;
        }
    }
}
