/*
 * Lays out one chat line from left to right using a running x cursor: channel tag, optional VIP
 * badge, optional military rank, message text, optional voice button and operator label.
 * ShowContent stores the ChatInfo that click handlers, voice playback and tooltips later read.
 * FigureChatWiget decides whether the message wraps within the panel width. Equipment, ReleaseTeam
 * and DevilTeam turn the text into a clickable link for their message kinds. The row listens for
 * item-detail updates only while enabled.
 */
using UnityEngine;

public class ChatContentUI : MonoBehaviour
{
    public UILabel chatType;
    public GameObject vipObj;
    public UILabel vipLv;
    public UILabel militaryLv;
    public UILabel chatContent;
    public UIPanel panel;
    public UILabel operatorLabel;
    public UILabel camp;
    public GameObject voiceBtn;
    public ChatSpriteAutoSize chatBg;

    /// <summary>
    /// Message last passed to ShowContent; click handlers, tooltips and PlayVoice read it, and it
    /// stays null until then.
    /// </summary>
    protected ChatInfo curInfo;

    void Awake()
    {
        if (chatBg != null)
        {
            UIEventListener.Get(chatBg.gameObject).onClick = OnClickOpenChat;
        }
    }

    void OnEnable()
    {
        // Subscribing on enable and unsubscribing on disable means only enabled rows react to
        // item-detail updates.
        GameCenter.inventoryMng.OnUpdateDetailItem += GetItemDetail;
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnUpdateDetailItem -= GetItemDetail;
    }

    /// <summary>
    /// 显示聊天界面
    /// </summary>
    public void ShowContent(ChatInfo _info)
    {
        // A null message leaves the row's previous contents untouched.
        if (_info == null)
            return;

        curInfo = _info;

        // Text is cleared first so labels not filled below do not keep an earlier message.
        vipLv.text = string.Empty;
        militaryLv.text = string.Empty;
        chatContent.text = string.Empty;
        operatorLabel.text = string.Empty;

        float pos = 0;               //记录位置
        float voipLvPos = 0f;
        float militaryLvPos = 0f;
        float chatContentPos = 0f;
        float operPos = 0;
        float voicePos = 0;

        //类型
        chatType.text = _info.ChatType;
        // pos is the running x cursor: each placed element moves it to that element's right edge.
        // With the tag at x 0 and 40 units wide, the next element starts at 40.
        pos = ComponentPosition(chatType.gameObject.transform);

        //VIP
        int vipLvValue = _info.sendVipLv;

        vipLv.text = _info.SendVipLv;

        // The VIP badge needs both the VIP flag and a positive level; otherwise it is hidden and
        // the cursor does not advance.
        vipObj.SetActive(_info.sendVipState && vipLvValue > 0);

        if (_info.sendVipState && vipLvValue > 0)
        {
            voipLvPos = pos;
            vipObj.transform.localPosition = new Vector3(voipLvPos, 0, 0f);
            pos = ComponentPosition(vipObj.gameObject.transform);
        }

        //军衔
        int militaryLvValue = _info.sendMilitaryLv;
        militaryLv.text = _info.SendMilitaryLevel;
        militaryLv.gameObject.SetActive(militaryLvValue > 0);

        // Rank is placed only for a positive level; a zero rank leaves the cursor where the
        // previous element ended.
        if (militaryLvValue > 0)
        {
            militaryLvPos = pos;
            militaryLv.gameObject.transform.localPosition = new Vector3(militaryLvPos, 2f, 0f);
            pos = ComponentPosition(militaryLv.gameObject.transform);
        }


        //阵营或职业
        if (camp != null)
            camp.gameObject.SetActive(false);

        //聊天内容
        chatContent.overflowMethod = UILabel.Overflow.ResizeFreely;
        // Content overflow was set to free resizing just above, so the width FigureChatWiget
        // measures is the unwrapped single-line width.
        chatContentPos = pos;
        chatContent.gameObject.transform.localPosition = new Vector3(chatContentPos, 8f, 0f);
        chatContent.text = _info.CampAndChatContentName;

        // FigureChatWiget gets the content's start x and fixes its wrap width before the
        // background is resized to fit and given a collider.
        FigureChatWiget(pos);

        if (null != chatBg)
        {
            chatBg.Resize();
            chatBg.Relocalposition();
            NGUITools.AddWidgetCollider(chatBg.gameObject);
        }

        pos = ComponentPosition(chatContent.gameObject.transform);

        // The content's collider is disabled here; Equipment, ReleaseTeam and DevilTeam re-enable
        // it for messages that carry a link.
        BoxCollider boxCollider = chatContent.gameObject.GetComponent<BoxCollider>();
        if (boxCollider != null)
            boxCollider.enabled = false;

        //语音

        if (voiceBtn != null)
        {
            voiceBtn.gameObject.SetActive(_info.isContinVoice);
            // The voice button goes 5 units past the content's right edge and moves the cursor, so
            // the operator label follows it.
            if (_info.isContinVoice)
            {
                voicePos = pos;
                voiceBtn.gameObject.transform.localPosition = new Vector3(voicePos + 5f, 3f, 0f);
                pos = ComponentPosition(voiceBtn.gameObject.transform);
            }
        }

        //操作
        operPos = pos;
        operatorLabel.transform.localPosition = new Vector3(operPos, 8, 0f);

        // The operator label text comes from text-replace config 29 when that record exists;
        // otherwise it stays empty.
        TextReplaceConfigRef textReplaceConfigRef = ConfigMng.Instance.GetTextReplaceConfigRef(29);
        if (textReplaceConfigRef != null)
        {
            operatorLabel.text = ConfigMng.Instance.GetTextReplaceConfigRef(29).textReplace;
        }

        Operator();
    }

    /// <summary>
    /// 获取组件移动后的位置
    /// </summary>
    /// <param name="_transform">组件Transform</param>
    protected float ComponentPosition(Transform _transform)
    {
        // Returns the right edge: local x plus the measured width of the widget and its children.
        // For example, x 40 and width 30 give 70.
        float localPos = _transform.localPosition.x;
        Bounds componentBounds = NGUIMath.CalculateRelativeWidgetBounds(_transform);
        return localPos + componentBounds.size.x;
    }

    // 装备
    protected void Equipment(ChatInfo _info)
    {
        // Links equipment messages: a collider is added and enabled on the content text, and
        // clicking it opens the item tooltip.
        if (_info.isContinEquipment)
        {
            NGUITools.AddWidgetCollider(chatContent.gameObject);
            BoxCollider boxCollider = chatContent.gameObject.GetComponent<BoxCollider>();
            if (boxCollider != null)
                boxCollider.enabled = true;
            UIEventListener.Get(chatContent.gameObject).onClick = OnClickEquip;
        }
        else
        {
            UIEventListener.Get(this.gameObject).onClick -= OnClickEquip;
        }
    }

    private void OnClickEquip(GameObject go)
    {
        if (curInfo != null)
        {
            GetItemDetail(curInfo.EquipInfo);
        }
    }

    protected void GetItemDetail(EquipmentInfo _info)
    {
        // Shows the tooltip only while the current message carries equipment, whether reached by a
        // click or by an inventory detail update.
        if (curInfo != null && curInfo.isContinEquipment)
        {
            ToolTipMng.ShowEquipmentTooltip(_info, ItemActionType.None, ItemActionType.None, ItemActionType.None, chatContent.gameObject);
        }
    }

    //队组

    protected void ReleaseTeam(ChatInfo _info)
    {
        // Same linking as Equipment, for team recruitment messages.
        if (_info.isContinTeamMessage)
        {
            NGUITools.AddWidgetCollider(chatContent.gameObject);
            BoxCollider boxCollider = chatContent.gameObject.GetComponent<BoxCollider>();
            if (boxCollider != null)
                boxCollider.enabled = true;
            UIEventListener.Get(chatContent.gameObject).onClick = OnClickReleaseTeam;
        }
        else
        {
            UIEventListener.Get(chatContent.gameObject).onClick -= OnClickReleaseTeam;
        }
    }

    private void OnClickReleaseTeam(GameObject go)
    {
        if (curInfo != null)
        {
            // Joining is refused while already in a team, or while the devil team has members or a
            // match state of 1.
            if (GameCenter.teamMng.isInTeam)
            {
                GameCenter.messageMng.AddClientMsg(1027);
            }
            else if (GameCenter.devilTeamMng.devilPlayerList.Count > 0 || GameCenter.devilTeamMng.curDevilMatchState == 1)
            {
                GameCenter.messageMng.AddClientMsg(1036);
            }
            else
            {
                GameCenter.teamMng.C2S_AskReleaseTeam(curInfo);
            }
        }
    }

    //R点队组
    protected void DevilTeam(ChatInfo _info)
    {
        if (_info.isContindevilMessage)
        {
            NGUITools.AddWidgetCollider(chatContent.gameObject);
            BoxCollider boxCollider = chatContent.gameObject.GetComponent<BoxCollider>();
            if (boxCollider != null)
                boxCollider.enabled = true;
            UIEventListener.Get(chatContent.gameObject).onClick = OnClickDevilTeam;
        }
        else
        {
            UIEventListener.Get(chatContent.gameObject).onClick -= OnClickDevilTeam;
        }
    }

    private void OnClickDevilTeam(GameObject go)
    {
        if (curInfo != null)
        {
            // Checks run in this order: team membership, minimum level, devil team members or
            // match state 1, ten or more runs with a confirm prompt, then maximum level. Because
            // the prompt branch comes before the maximum-level check, it applies at any level
            // above the minimum.
            if (GameCenter.teamMng.isInTeam)
            {
                GameCenter.messageMng.AddClientMsg(1027);
            }
            else if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < curInfo.devilTeamNeedMinLv)
            {
                GameCenter.messageMng.AddClientMsg(1038);
            }
            else if (GameCenter.devilTeamMng.devilPlayerList.Count > 0 || GameCenter.devilTeamMng.curDevilMatchState == 1)
            {
                GameCenter.messageMng.AddClientMsg(1036);
            }
            else if (GameCenter.devilTeamMng.devilTimes >= 10)
            {
                GameCenter.messageMng.AddClientMsg(1117, delegate(object[] param)
                {
                    GameCenter.devilTeamMng.IsInOtherMatching(() =>
                    {
                        GameCenter.devilTeamMng.C2S_ReqAddToDevilTeam(curInfo.devilTeamID);
                    });


                }, delegate(object[] param)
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
                GameCenter.messageMng.AddClientMsg(1038);
            }
        }
    }

    void OnClickOpenChat(GameObject go)
    {
        // Camp, guild, team, system and repute messages open the All tab; other non-private
        // channels open their own tab.
        if (curInfo.chatTypeID != (int)ChatInfo.Type.Private)
        {
            if (curInfo.chatTypeID == (int)ChatInfo.Type.Camp ||
                curInfo.chatTypeID == (int)ChatInfo.Type.Guild ||
                curInfo.chatTypeID == (int)ChatInfo.Type.Team ||
                curInfo.chatTypeID == (int)ChatInfo.Type.System ||
                curInfo.chatTypeID == (int)ChatInfo.Type.Repute)
            {
                GameCenter.chatMng.curChatType = ChatInfo.Type.All;
            }
            else
            {
                GameCenter.chatMng.curChatType = (ChatInfo.Type)curInfo.chatTypeID;
            }
            GameCenter.chatMng.SelectChatTypeByAnotherFun(GameCenter.chatMng.curChatType);
        }
        else
        {
            string senderOrReceiveName = string.Empty;
            // For a private message the other party is chosen: the receiver if the main player
            // sent it, otherwise the sender.
            if (curInfo.senderName == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
            {
                senderOrReceiveName = curInfo.receiveName;
            }
            else
            {
                senderOrReceiveName = curInfo.senderName;
            }
            GameCenter.chatMng.SelectChatTypeByPrivate(ChatInfo.Type.Private, senderOrReceiveName);
        }
    }

    // 操作
    protected void Operator()
    {
        operatorLabel.gameObject.SetActive(false);

        // For any operator type other than None, the label gets a collider, a UIButtonScale with
        // hover (1,1,0) added only once, and a click handler that does nothing.
        if (curInfo.Operater != ChatInfo.OperaterType.None)
        {
            NGUITools.AddWidgetCollider(operatorLabel.gameObject);

            UIButtonScale uIButtonScale = null;
            if (operatorLabel.gameObject.GetComponent<UIButtonScale>() == null)
            {
                uIButtonScale = operatorLabel.gameObject.AddComponent<UIButtonScale>();
                uIButtonScale.hover = new Vector3(1, 1, 0);
            }

            BoxCollider boxCollider = operatorLabel.gameObject.GetComponent<BoxCollider>();
            if (boxCollider != null)
                boxCollider.enabled = true;
            UIEventListener.Get(operatorLabel.gameObject).onClick = delegate (GameObject go)
            {
            };
        }
    }

    protected void FigureChatWiget(float _remainWiget)
    {
        float panelWidth = 0;
        panelWidth = panel.GetViewSize().x;

        // Width left for the message is the panel view width minus the start x minus 44. With a
        // 400-wide panel and start 100 this is 256.
        float remainWidth = panelWidth - _remainWiget - 44;
        float chatContentWidth = NGUIMath.CalculateRelativeWidgetBounds(chatContent.gameObject.transform).size.x;

        if (curInfo != null && voiceBtn != null)
        {
            voiceBtn.gameObject.SetActive(curInfo.isContinVoice);

            if (curInfo.isContinVoice)
            {
                // Puts the voice button at the end of the last wrapped line. Content 600 wide over
                // 256 gives 2 full lines, so x is 600 - 512 = 88, plus 13, past the start, and y
                // drops two line heights. The line count is capped at maxLineCount - 1.
                int totalLine = Mathf.FloorToInt(chatContentWidth / remainWidth);
                totalLine = Mathf.Clamp(totalLine, 0, chatContent.maxLineCount - 1);

                float voicePos = (chatContentWidth - (remainWidth * totalLine));
                float viocePosY = totalLine * chatContent.height;

                voiceBtn.gameObject.SetActive(true);
                voiceBtn.gameObject.transform.localPosition = new Vector3(voicePos + 8 + 5f + _remainWiget, -viocePosY + 8, 0f);
            }
        }

        // Text narrower than the available space stays on one line; otherwise its width is fixed
        // to that space and its height grows to wrap.
        if (chatContentWidth < remainWidth)
        {
            chatContent.overflowMethod = UILabel.Overflow.ResizeFreely;
        }
        else
        {
            chatContent.overflowMethod = UILabel.Overflow.ResizeHeight;
            chatContent.width = (int)remainWidth;
        }
    }

    public void PlayVoice()
    {
        if (curInfo == null)
            return;

        VoiceData record = curInfo.GVoiceData;
        GameCenter.gcloudVoiceMng.DownloadMessageFile(record.fileid, record.filepath, 60000);

        // Both callbacks are assigned with =, so each replaces any handler set by an earlier call.
        // All voice volume drops to 0 during playback and is restored per system settings when
        // playback ends.
        GameCenter.gcloudVoiceMng.OnDownLoadCompleteEvent = delegate (string dfilepath, string dfileid)
        {
            GameCenter.soundMng.SetCurAllVoiceValue(0f, false);
            GameCenter.gcloudVoiceMng.PlayRecord(dfilepath);

            GameCenter.gcloudVoiceMng.OnPlayRecordEvent = delegate (string filepath)
            {
                GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
            };
        };
    }
}
