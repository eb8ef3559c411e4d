/*
 * Holds one chat message and turns raw server content into NGUI colour-tagged display strings.
 * Constructors fill the sender, channel and VIP fields, then pass the content through Process,
 * which expands server message templates for system traffic. The result is stored through a
 * content setter that parses bracket tokens for items, voice, team calls and devil-team calls.
 * Display properties wrap the stored text in colour tags by channel and add sender, camp and
 * private-chat prefixes looked up from config. ContentIsLegal decides whether the local player may
 * post on the channel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ChatInfo
{
    public enum ChatHornType
    {
        None,
        PlayerHorn,
        SystemHorn,
    }

    public enum OperaterType
    {
        None = 0,
        GiveMeFive
    }

    public enum Type
    {
        None = 0,
        World = 1,
        Team = 2,
        Camp = 3,
        Guild = 4,
        Private = 5,
        Horn = 6,
        System = 7,
        GuildSystem = 8,
        PrivateSystem = 9,
        ReleaseTeam = 10,
        Current = 11,
        GMSystem = 12,
        All = 13,
        Message =14,
        Repute = 15,//声望
        Rank = 16,//排行
    }

	public string senderName = string.Empty;
	public string receiveName = string.Empty;

	public int chatTypeID=0;

	public ulong senderID;
	public bool sendVipState;
	public int sendVipLv;
    public int sendMilitaryLv;
    public int camp;
    public int prof;
	public int recieveVipLv;
	public long receiveTime;

    protected ChatInfo.ChatHornType chatHornType;
    protected ChatInfo.OperaterType operaterType;
    public bool allTypeIsDisplay = true;

    public string chatContent;
    public UILabel.Overflow curTextOverFlow = UILabel.Overflow.ClampContent;

    protected int itemNum;
    protected EquipmentInfo equipmentInfo;

    public bool isContinEquipment;
    public bool isContinVoice;
    public bool isContinTeamMessage;
    public List<int> teamMessageList = new List<int>();
    public bool isContindevilMessage;
    public int devilTeamID;
    public int devilTeamNeedMinLv;
    public int devilTeamNeedMaxLv;

    public int isCampLeard;

    protected string urlPath = "";
    protected VoiceData voicedata;
    /// <summary>
    /// chatTypeID 6 is the Horn channel. SenderName must be set before HornType, whose setter reads
    /// it, so this message becomes a system horn whose text is server message 149 filled with two
    /// literal strings.
    /// </summary>
    public ChatInfo()
    {
        chatTypeID = 6;
        SenderName = "SYSTEM";
        HornType = ChatInfo.ChatHornType.SystemHorn;
		List<string> list = new List<string>();
        list.Add("149");
        list.Add("测试用1");
        list.Add("测试用2");
        ChatContent = Process(list);
        Operater = ChatInfo.OperaterType.None;
    }

    public ChatInfo(pt_chat_d208 _pt)
    {
        chatTypeID = (int)_pt.chanle;
        senderID = _pt.pid;
        SenderName = _pt.name;
        // The assigned None is not used; the setter derives PlayerHorn or SystemHorn from the name
        // just set.
        HornType = ChatInfo.ChatHornType.None;
        // Stored one below the server value, so a server military level of 1 or less shows no rank
        // icon.
        sendMilitaryLv = _pt.sender_military - 1;
        camp = (int)_pt.sender_camp;
        prof = _pt.sender_prof;
        isCampLeard = _pt.is_camp_leader;
        sendVipState = (_pt.vip_stat == 1) ? true : false;
        sendVipLv = _pt.vip_lev;
        receiveName = _pt.rec_name;
        // Process runs after chatTypeID and the horn type are set because its branch depends on
        // both; the setter then parses any bracket token.
        ChatContent = Process(_pt.content);
        allTypeIsDisplay = AllTypeIsDisplay(_pt.content);
        Operater = ChatInfo.OperaterType.None;
        // Subtracting from a fixed constant gives newer messages smaller values, so an ascending
        // sort lists the newest first.
        receiveTime = 9999999999 - TimeStamp.TimeNowToInt();
    }

    /// <summary>
    /// Re-wraps another message's stored text as a fresh message on the same channel, with sender,
    /// camp and VIP cleared; _itemNum fills the #1# slot of the PrivateSystem template.
    /// </summary>
    public ChatInfo(ChatInfo _info, int _itemNum)
    {
        chatTypeID = _info.chatTypeID;
        senderID = 0;
        SenderName = string.Empty;
        HornType = ChatInfo.ChatHornType.None;
        sendMilitaryLv = 0;
        camp = -1;
        isCampLeard = -1;
        sendVipState = false;
        sendVipLv = -1;
        receiveName = string.Empty;
        List<string> content = new List<string>();
        content.Add(_info.chatContent);
        ChatContent = Process(content);
        allTypeIsDisplay = AllTypeIsDisplay(content);
        Operater = ChatInfo.OperaterType.None;
        itemNum = _itemNum;
        receiveTime = 9999999999 - TimeStamp.TimeNowToInt();
    }

	/// <summary>
	/// Sets fields directly and skips Process, the bracket parser and the horn type; the sender is
	/// the local player.
	/// </summary>
	public ChatInfo(int _chatType,string _content,string _recieveName)
	{
		chatTypeID = _chatType;
		senderName = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
		receiveName = _recieveName;
		chatContent = _content;
	}

    public EquipmentInfo EquipInfo
    {
        get { return equipmentInfo; }
    }

    public ChatInfo.ChatHornType HornType
    {
        get { return chatHornType; }
        protected set
        {
            string system = "SYSTEM";
            // The stored type comes from SenderName, not from the assigned value: a name equal to
            // SYSTEM gives SystemHorn, and anything else gives PlayerHorn. Once chatHornType is
            // SystemHorn, SenderName returns a different literal, so a second assignment turns it
            // into PlayerHorn.
            chatHornType = string.Equals(SenderName, system) ? ChatInfo.ChatHornType.SystemHorn : ChatInfo.ChatHornType.PlayerHorn;
        }
    }

    public ChatInfo.OperaterType Operater
    {
        get { return operaterType; }
        protected set
        {
            operaterType = ChatInfo.OperaterType.GiveMeFive;
        }
    }

    public string ChatType
    {
        get
        {
			// The channel name comes from the chat manager for this channel and horn type. Message
			// gets a fixed colour tag here because ChatTypeColor returns an empty string for it.
			string chatTypeName = GameCenter.chatMng.ChatType(chatTypeID,(int)HornType).Trim();
            if (chatTypeID == (int)ChatInfo.Type.Message)
            {
                return "[A4E66F][" + chatTypeName + "][-]";
            }
			
            return ChatTypeColor((ChatInfo.Type)chatTypeID) + "[" + chatTypeName + "][-]";
        }
    }

    protected string CampTypeColor(int sendCamp, int myCamp)
    {
        // Red marks a camp other than the player's own.
        if (sendCamp == myCamp)
        {
            return "[ffe25b]";
        }
        return "[ff0000]";
    }

    protected string ChatTypeColor(ChatInfo.Type _chatType)
    {
        // Unlisted channels, including None, GuildSystem, Repute and Rank, fall through to red.
        switch (_chatType)
        {
            case ChatInfo.Type.World: return "[ffffff]";
            case ChatInfo.Type.Camp: return "[ffe25b]";
            case ChatInfo.Type.Guild: return "[a4e66f]";
            case ChatInfo.Type.Team: return "[76f2f3]";
                
            case ChatInfo.Type.Private: return "[cf70e0]";
            case ChatInfo.Type.Horn: return "[ff0000]";
                
            case ChatInfo.Type.System: return "[ff0000]";
			case ChatInfo.Type.All: return "[ffffff]";
                
            case ChatInfo.Type.PrivateSystem: return "[A4E66F]";
            case ChatInfo.Type.ReleaseTeam: return "[76f2f3]";
			case ChatInfo.Type.Current: return "[ffffff]";
            case ChatInfo.Type.GMSystem: return "[ff0000]";
            case ChatInfo.Type.Message: return string.Empty;
            default: return "[ff0000]";
        }
    }

    public string SendVipLv
    {
        get
        {
            if (sendVipLv > 0)
            {
                // 12 gives /v1/v2, 7 gives /v7 and 10 gives /v1/v0; levels of 0 or below give an
                // empty string.
                string firstVip = sendVipLv / 10 > 0 ? "/v" + (sendVipLv / 10).ToString() : string.Empty;
                string secondVip = (sendVipLv % 10) >= 0 ? "/v" + (sendVipLv % 10).ToString() : string.Empty;

                return firstVip + secondVip;
            }
            
            return string.Empty;
        }
    }

    public string SendMilitaryLevel
    {
        get
        {
            if (sendMilitaryLv > 0)
            {
                // The rank icon name depends on the camp as well as the level; a missing config
                // entry gives an empty string.
                MilitaryconfigRef angelData = ConfigMng.Instance.GetAngelRankRefFormCamp(camp, sendMilitaryLv);
                return angelData == null ? string.Empty : angelData.pic;
            }

            return string.Empty;
        }
    }

    public string SendProfIcon
    {
        get
        {
            if (prof != 0)
            {
                PlayerConfig playerConfig = ConfigMng.Instance.GetPlayerConfig(prof);
                if (playerConfig != null)
                {
                    return playerConfig.res_head_Icon;
                }
            }

            // Fallback icon used when prof is 0 or has no player config.
            return "Pic_lt_xitong";
        }
    }

    public bool IsSelfContent
    {
        get
        {
            if (chatTypeID == (int)ChatInfo.Type.System)
            {
                return false;
            }

            // System channel messages never count as the player's own; otherwise the sender id is
            // compared with the main player's server instance id.
            return senderID == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        }
    }

    public string ChatContentMySelf
    {
        get
        {
            // System and system-horn text is returned uncoloured. PrivateSystem expands server
            // message 34, putting the content in #0# and itemNum in #1#.
            if ((chatTypeID == (int)ChatInfo.Type.System) || ((chatTypeID == (int)ChatInfo.Type.Horn) && (chatHornType == ChatInfo.ChatHornType.SystemHorn)))
            {
                return chatContent;
            }

            if (chatTypeID == (int)ChatInfo.Type.Private)
            {
                if (IsSelfContent)
                {
                    return chatContent;
                }

                return chatContent;
            }

            if (chatTypeID == (int)ChatInfo.Type.PrivateSystem)
            {
                string addMessage = ConfigMng.Instance.GetServerMSGRef(34).refData.messStr;
                addMessage = addMessage.Replace("#0#", chatContent);
                addMessage = addMessage.Replace("#1#", itemNum.ToString());

                return addMessage;
            }

            return chatContent;
        }
        // All three content setters route through the bracket parser, so assigning any of them has
        // the same effect on chatContent and the token flags.
        protected set { ProcessingChatContent(value); }
    }

    public string ChatContent
    {
        get
        {
            if ((chatTypeID == (int)ChatInfo.Type.System) || ((chatTypeID == (int)ChatInfo.Type.Horn) && (chatHornType == ChatInfo.ChatHornType.SystemHorn)))
            {
                // Same branches as ChatContentMySelf, but each result is wrapped in the channel
                // colour and closed with [-].
                return ChatTypeColor((ChatInfo.Type)chatTypeID) + chatContent + "[-]";
            }

            if (chatTypeID == (int)ChatInfo.Type.Private)
            {
                if (IsSelfContent)
                {
                    return ChatTypeColor((ChatInfo.Type)chatTypeID) + chatContent + "[-]";
                }

                return ChatTypeColor((ChatInfo.Type)chatTypeID) + chatContent + "[-]";
            }

            if (chatTypeID == (int)ChatInfo.Type.PrivateSystem)
            {
                string addMessage = ConfigMng.Instance.GetServerMSGRef(34).refData.messStr;
                addMessage = addMessage.Replace("#0#", chatContent);
                addMessage = addMessage.Replace("#1#", itemNum.ToString());

                return ChatTypeColor((ChatInfo.Type)chatTypeID) + addMessage + "[-]";
            }

            return ChatTypeColor((ChatInfo.Type)chatTypeID) + chatContent + "[-]";
        }
        protected set { ProcessingChatContent(value); }
    }

    public string ChatContentName
    {
        get
        {

            // Like ChatContent, but prefixed with who spoke. System text has no prefix. The
            // player's own private messages put text refs 30 and 31 around the receiver name, and
            // others' private messages use the sender name and ref 32. Every other channel uses
            // SenderName and a colon.
            if ((chatTypeID == (int)ChatInfo.Type.System) || ((chatTypeID == (int)ChatInfo.Type.Horn) && (chatHornType == ChatInfo.ChatHornType.SystemHorn)))
            {
                return ChatTypeColor((ChatInfo.Type)chatTypeID) + chatContent + "[-]";
            }

			if (chatTypeID == (int)ChatInfo.Type.Private)
			{
				if (IsSelfContent)
				{
					return ChatTypeColor((ChatInfo.Type)chatTypeID) + ConfigMng.Instance.GetTextReplaceConfigRef(30).textReplace + 
						receiveName + ConfigMng.Instance.GetTextReplaceConfigRef(31).textReplace + chatContent + "[-]";
				}
				else
				{
					return ChatTypeColor((ChatInfo.Type)chatTypeID) + SenderName + ConfigMng.Instance.GetTextReplaceConfigRef(32).textReplace + 
						chatContent + "[-]";
				}
			}

            if (chatTypeID == (int)ChatInfo.Type.PrivateSystem)
            {
                string addMessage = ConfigMng.Instance.GetServerMSGRef(34).refData.messStr;
                addMessage = addMessage.Replace("#0#", chatContent);
                addMessage = addMessage.Replace("#1#", itemNum.ToString());
                
                return ChatTypeColor((ChatInfo.Type)chatTypeID) + SenderName + ":" + addMessage + "[-]";
            }

            return ChatTypeColor((ChatInfo.Type)chatTypeID) + SenderName + ":" + chatContent + "[-]";
        }
        protected set { ProcessingChatContent(value); }
    }

    public int CurCamp
    {
        get
        {
            return camp;
        }
    }

    public string CurCampName
    {
        get
        {
            string campName = string.Empty;
            // Defaults to camp 2 when no main player info exists, which only decides whether the
            // tag is red.
            int mineCamp = 2;
            if (GameCenter.mainPlayerMng.MainPlayerInfo != null)
            {
                mineCamp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            }
            // isCampLeard 0 shows the camp name, and 1 shows the leader title from para ref 848 or
            // 849 for camps 2 or 3. Any other value, such as the -1 set by the copy constructor,
            // shows nothing.
            if (isCampLeard == 0)
            {
                if (camp > 0 && ConfigMng.Instance.GetCampRef(camp) != null)
                {
                    campName = ConfigMng.Instance.GetCampRef(camp).campName;
                }
            }
            else if(isCampLeard == 1)
            {
                if (camp > 0 && ConfigMng.Instance.GetCampRef(camp) != null)
                {
                    if (camp == 2)
                    {
                        campName = ConfigMng.Instance.GetParaRef(848).des;
                    }
                    else if (camp == 3)
                    {
                        campName = ConfigMng.Instance.GetParaRef(849).des;
                    }
                }
            }

            // An empty name gives no tag at all rather than empty brackets.
            return string.IsNullOrEmpty(campName) ? string.Empty : CampTypeColor(camp, mineCamp) + "【" + campName + "】[-]";
        }
    }

    /// <summary>
    /// 带有阵营前缀的聊天内容显示
    /// </summary>
    public string CampAndChatContentName
    {
        get
        {
            return CurCampName + ChatContentName;
        }
    }

    public string SenderName
    {
        get
        {
            // System horns show a fixed label instead of the stored name.
            if (HornType == ChatInfo.ChatHornType.SystemHorn)
            {
                return "系统消息";
		    }
		    return senderName;
        }
        set
        {
            // On the System channel the name is stored empty, whatever is assigned.
            if (chatTypeID == (int)ChatInfo.Type.System)
            {
                senderName = string.Empty;
            }
            else
            {
                senderName = value;
            }
        }
    }

    public string VoiceUrlPath
    {
        get { return urlPath; }
        protected set { urlPath = value; }
    }
    public VoiceData GVoiceData
    {
        get { return voicedata; }
        set { voicedata = value; }
    }

    protected bool AllTypeIsDisplay(List<string> _content)
    {
        bool isDisplay = true;
        // Only system and system-horn messages, and guild messages whose stored sender is SYSTEM,
        // are checked further; all others display.
        if ((chatTypeID == (int)ChatInfo.Type.System) || ((chatTypeID == (int)ChatInfo.Type.Horn) && (chatHornType == ChatInfo.ChatHornType.SystemHorn)))
        {
            return isDisplay = SystemAllTypeIsDisplay(_content);
        }

        if ((chatTypeID == (int)ChatInfo.Type.Guild) && string.Equals(senderName, "SYSTEM"))
        {
            return isDisplay = SystemAllTypeIsDisplay(_content);
        }

        return isDisplay;
    }

    protected bool SystemAllTypeIsDisplay(List<string> _content)
    {
        return true;
    }

    protected string Process(List<string> _content)
    {
		string processContent = string.Empty;

        // GM messages take the first entry as it is, without template expansion; an empty list
        // gives an empty string.
        if (chatTypeID == (int)ChatInfo.Type.GMSystem)
        {
            return processContent = _content.Count > 0 ? _content[0] : string.Empty;
        }

        if ((chatTypeID == (int)ChatInfo.Type.System) || ((chatTypeID == (int)ChatInfo.Type.Horn) && (chatHornType == ChatInfo.ChatHornType.SystemHorn)))
        {
            return SystemContent(_content);
        }

        // A guild message sent as SYSTEM is renamed to the text of para ref 713 before its
        // template is expanded, so this branch changes SenderName as a side effect.
        if ((chatTypeID == (int)ChatInfo.Type.Guild) && string.Equals(senderName, "SYSTEM"))
        {
            SenderName = ConfigMng.Instance.GetParaRef(713).des;
            return SystemContent(_content);
        }

        // Player messages use only the first entry; further entries are ignored.
        if (_content.Count > 0)
        {
            processContent = _content[0];
        }

        return processContent;
    }

    protected string SystemContent(List<string> _content)
    {
        List<string> list = _content;
        ServerMSGRef msgRef = null;
        string msgContent = string.Empty;
        string lastContent = string.Empty;

        // Entry 0 is a server message id, and each later entry i replaces the placeholder #(i-1)#.
        // For ["149", "a", "b"], #0# becomes a and #1# becomes b in the template of message 149.
        for (int i = 0; i < list.Count; i++)
        {
            int id = 0;
            if (i == 0)
            {
                // A non-numeric id leaves id at 0; the id is also assigned to Operater.
                int.TryParse(list[i], out id);
                Operater = (ChatInfo.OperaterType)id;
                msgRef = ConfigMng.Instance.GetServerMSGRef(id);
                if (msgRef != null)
                {
                    msgContent = msgRef.refData.messStr;
                }
            }
            else
            {
                msgContent = msgContent.Replace("#" + (i - 1) + "#", list[i]);
            }
        }

        // An unknown id or an empty template yields an empty string.
        if (!string.Equals(string.Empty, msgContent))
        {
            return msgContent;
        }
        return lastContent;
    }

    protected void ProcessingChatContent(string _text)
    {
        // Scans for the first bracket holding at least two comma fields with an integer head;
        // colour tags such as [ffe25b] and [-] have no comma and are passed over. Kind 0 is an
        // item link, 1 a voice clip, 2 a team call and 3 a devil-team call.
        for (int i = 0; i < _text.Length; ++i)
        {
            string nextChar = _text.Substring(i, 1);
            if (nextChar == "[")
            {
                int curEnd = _text.IndexOf("]", i);
                if (curEnd < 0)
                {
                    // An unclosed bracket stops the scan, and the raw text is kept.
                    break;
                }
                string curContent = _text.Substring(i + 1, curEnd - i - 1);
                string[] curinfo = curContent.Split(',');

                if (curinfo.Length > 1)
                {
                    int haveObject;
                    if (!int.TryParse(curinfo[0], out haveObject))
                    {
                        // A non-integer head is skipped, and scanning resumes at the next
                        // character.
                        continue;
                    }

					if (haveObject == 0)
					{
						int itemId;
						int isBind;
						// Expects [0,isBind,itemId]; missing or non-numeric fields break out, so
						// the raw text is stored instead.
						if (curinfo.Length < 3 || !int.TryParse(curinfo[2], out itemId) || !int.TryParse(curinfo[1], out isBind))
						{
							break;
						}
						EquipmentInfo equip = new EquipmentInfo(itemId, isBind, 1, EquipmentBelongTo.PREVIEW);
						equipmentInfo = equip;
						string content = GetItemShowText(equip);
						isContinEquipment = true;
						// The message text becomes just the quality-coloured item name; any text
						// around the token is dropped.
						chatContent = content;
					}
					if (haveObject == 1)
					{
						if (curinfo.Length < 3)
						{
							break;
						}
						// Expects [1,time,url]; the voice data and its flag are set from fields 1
						// and 2.
						string time = curinfo[1];
						string url = curinfo[2];
						GVoiceData = new VoiceData(url, time);
						isContinVoice = true;
					}
					if (haveObject == 2)
					{
						if (curinfo.Length < 3)
						{
							break;
						}
						// Expects [2,count,message], where message holds <map|boss...> groups;
						// field 2 cannot contain commas because the token was split on them.
						string squadPersonCount = curinfo[1];
						string message = curinfo[2];
						string[] squadInfo1 = message.Split('<');
						if (squadInfo1.Length < 2)
						{
							break;
						}
						string[] squadInfo2 = squadInfo1[1].Split('|');
						if (squadInfo2.Length < 2)
						{
							break;
						}

						string mapNameId = squadInfo2[0];
						string bossNameId = squadInfo2[1];

                        chatContent = "[ffe25b][" + squadPersonCount + "][-]," + ConfigMng.Instance.GetTextReplaceConfigRef(33).textReplace + "[ffe25b]" + mapNameId + 
							"[-]," + ConfigMng.Instance.GetTextReplaceConfigRef(34).textReplace + "[ffe25b]" + bossNameId + "[-]," + 
							ConfigMng.Instance.GetTextReplaceConfigRef(35).textReplace;
						SetTeamMessageList(message);
						// Team calls are moved to channel 10, ReleaseTeam, which changes their
						// colour and legality checks.
						chatTypeID = 10;
						isContinTeamMessage = true;
					}
                    if (haveObject == 3)
                    {
                        // Expects [3,min|max,teamId]; a missing max keeps its previous value, and
                        // a missing team id sets devilTeamID to 0.
                        string[] levels = curinfo[1].Split('|');
                        if (levels.Length > 0)
                        {
                            if (!int.TryParse(levels[0], out devilTeamNeedMinLv))
                            {
                                break;
                            }
                        }
                        if (levels.Length > 1)
                        {
                            if (!int.TryParse(levels[1], out devilTeamNeedMaxLv))
                            {
                                break;
                            }
                        }
                        if (curinfo.Length > 2)
                        {
                            if (!int.TryParse(curinfo[2], out devilTeamID))
                            {
                                break;
                            }
                        }
                        else
                        {
                            devilTeamID = 0;
                        }
                        chatContent = ConfigMng.Instance.GetTextReplaceConfigRef(104).textReplace + devilTeamNeedMinLv + "-" + devilTeamNeedMaxLv;
                        chatTypeID = 10;
                        isContindevilMessage = true;
                    }
                    // Returns after the first token with two or more fields and an integer head,
                    // even one of an unknown kind. Later tokens are never read, and chatContent is
                    // not reset to the raw text.
                    return;
                }
            }
        }

        // Reached when no such token exists or a token was malformed; the whole text is stored
        // unchanged.
        chatContent = _text;
    }

	protected void SetTeamMessageList(string _teamContent)
	{
		if (string.IsNullOrEmpty(_teamContent))
		{
			Debug.LogError ("IsNullOrEmpty");
			return;
		}
		
		// Every <a|b|c> group with three integer fields appends a, b and c in order, so <3|7|9>
		// adds 3, 7, 9. Groups with fewer than three fields or non-numeric fields are skipped, and
		// an unclosed < ends the scan.
		for (int i = 0; i < _teamContent.Length; ++i)
		{
			string nextChar = _teamContent.Substring(i, 1);
			if(nextChar == "<")
			{
				int curEnd = _teamContent.IndexOf(">", i);
				if (curEnd < 0)
				{
					break;
				}
				string curContent = _teamContent.Substring(i + 1, curEnd - i - 1);
				string[] curinfo = curContent.Split('|');
				
				if (curinfo.Length > 2)
				{
					int first;
					int second;
					int third;
					if (int.TryParse(curinfo[0], out first) && int.TryParse(curinfo[1], out second) && int.TryParse(curinfo[2], out third))
					{
						teamMessageList.Add(first);
						teamMessageList.Add(second);
						teamMessageList.Add(third);
					}
				}
			}
		}
	}

    protected string GetItemShowText(EquipmentInfo _info)
    {
        // {0} is filled with a colour chosen by quality 1 to 7; any other quality shows white.
        string content = "[{0}][" + _info.ItemName + "][-]";
        switch (_info.Quality)
        {
            case 1:
                content =  string.Format(content, "fbf1bb");
                break;
            case 2:
                content =  string.Format(content, "a6d554");
                break;
            case 3:
                content =  string.Format(content, "00eaff");
                break;
            case 4:
                 content = string.Format(content, "8515ba");
                break;
            case 5:
                 content = string.Format(content, "f66e0f");
                break;
            case 6:
                 content = string.Format(content, "d30d0c");
                break;
            case 7:
                content = string.Format(content, "f75486");
                break;
            default:
                 content =  string.Format(content, "ffffff");
                break;
        }
        return content;
    }
    
    public bool ContentIsLegal
    {
        get
        {
            switch ((ChatInfo.Type)chatTypeID)
            {
                case ChatInfo.Type.World: return true;
                case ChatInfo.Type.Team:
					{
                        // Team chat is allowed when the player is in a team or the devil-team
                        // player list is non-empty; otherwise client message 356 is shown.
                        bool contenIsLegal = GameCenter.teamMng.isInTeam
                            || GameCenter.devilTeamMng.devilPlayerList.Count > 0;

						if (!contenIsLegal)
						{
							//您还没加入队伍！
							GameCenter.messageMng.AddClientMsg(356);
						}
						
						return contenIsLegal;
					}
                case ChatInfo.Type.Camp:
					{
						// Camp chat is refused without a client message when the player has not
						// joined a camp.
						if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedCamp)
						{
							return true;
						}

						return false;
					}
                case ChatInfo.Type.Guild:
					{
						bool isJoinedGuild = GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild;
						if (!isJoinedGuild)
						{
							//你还没有加入工会
							GameCenter.messageMng.AddClientMsg(358);
						}
					
						return isJoinedGuild;
					}
                case ChatInfo.Type.Private: return true;
                case ChatInfo.Type.Horn: return true;
				case ChatInfo.Type.All: return true;
                case ChatInfo.Type.PrivateSystem: return true;
                case ChatInfo.Type.System: return true;
                case ChatInfo.Type.ReleaseTeam: return true;
				case ChatInfo.Type.Current: return true;
                case ChatInfo.Type.Message:return true;
                // None, GuildSystem, GMSystem, Repute and Rank cannot be posted.
                default: return false; 
            }
        }
    }

    protected bool JugementTeamContent()
    {
        return true;
    }

    protected bool JugementCampContent()
    {
		return true;
    }

    protected bool JugementGuildContent()
    {
		return true;
    }
}
