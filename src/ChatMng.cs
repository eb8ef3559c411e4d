using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 聊天管理器
/// </summary>
public class ChatMng
{
    /// <summary>
    /// Chat history keyed by chat type id. Each list holds at most 40 entries, oldest first.
    /// </summary>
    public Dictionary<int, List<ChatInfo>> chatInfoDic = new Dictionary<int,List<ChatInfo>>();
    /// <summary>
    /// Private history keyed "other|self", 40 entries each.
    /// </summary>
    public Dictionary<string, List<ChatInfo>> chatInfoPlayerDic = new Dictionary<string, List<ChatInfo>>();
    /// <summary>
    /// Private conversation keys, most recent first, with no duplicates.
    /// </summary>
    public List<string> privatePlayerList = new List<string>();
    public Dictionary<int, List<ChatInfo>> playerInfoDic = new Dictionary<int, List<ChatInfo>>();
    /// <summary>
    /// Unread counts per tab, shown on tab badges and summed by ChatTip.
    /// </summary>
    public Dictionary<ChatInfo.Type, int> chatNumDic = new Dictionary<ChatInfo.Type, int>();
    public Dictionary<string, int> privateChatNumDic = new Dictionary<string, int>();
    public Dictionary<ChatInfo.ChatHornType, List<ChatInfo>> hornDic = new Dictionary<ChatInfo.ChatHornType, List<ChatInfo>>();
    public int curColdTime;                                
    public int curHornColdTime;
    public bool isOpenFriendWnd;                      //是否在打开好友窗口时，离开聊天窗口
    public Action<ChatInfo> ChatInfoEvent;          //当收到聊天的时候
    public Action<ChatInfo> ChatInfoOutEvent;          //当收到聊天的时候_只做显示
    public Action<int> PrivateChatNumChangeEvent;   //当"私聊"标签上的红点改变的时候
    public string curChatContent = string.Empty;
    public Action SendChatContentEvent;               //发送监听
    /// <summary>
    /// The last 3 messages sent by the player, oldest first.
    /// </summary>
    public List<ChatInfo> selfContentList = new List<ChatInfo>();     //动态存储自己发送的信息，检查重复性的时候用
    protected bool sendEquipSelf;
    public int curTeamColdTime;
    protected int newCharType = 1;
    public ChatInfo.Type curChatType;
    public Action<int> SelectChatTypeEvent;
    protected bool isSelectByAnotherFun;
    public string privetePlayerName;
    public Action<string> PrivateChatEvent;            
    public Action<ChatInfo> SelectPlayerEvent;
    public Action ChatNumChangeEvent;
    public Action<ChatInfo.ChatHornType> AfterDeleteOneHornInfoEvent;
    public Action<ChatInfo.ChatHornType> SendOneHornInfoEvent;
    protected bool IsInSystemBoardLoop;
    protected bool IsInPlayerBorardLoop;

    protected bool isMoveFinger;
    protected bool isRcordingVoice;
    public Action VoiceTestEvent;
    protected List<ChatInfo> voiceList = new List<ChatInfo>();
    protected bool isAutoPlayingVoice;
    protected bool isAutoPlayVoice;
    protected bool interruptVoiceSelfPlaying;
    
    protected int touchFingerNum;

    protected int maxChatTipNum = 50;
    /// <summary>
    /// Reuses the existing instance when there is one. Unregistering before Init re-registers the
    /// handler keeps it registered exactly once.
    /// </summary>
    public static ChatMng CreateNew()
    {
        if (GameCenter.chatMng == null)
        {
            ChatMng mng = new ChatMng();
            mng.Init();
            return mng;
        }
        else
        {
            GameCenter.chatMng.UnRegist();
            GameCenter.chatMng.Init();
            return GameCenter.chatMng;
        }
    }

    protected void Init()
    {
        // chatInfoPlayerDic, privateChatNumDic and selfContentList are not cleared here, so their
        // contents persist across CreateNew.
        chatInfoDic.Clear();
        playerInfoDic.Clear();
        chatNumDic.Clear();
        privatePlayerList.Clear();
        isMoveFinger = false;
        touchFingerNum = 0;
        ClearVoiceCach();
        newCharType = 1;
        curChatContent = string.Empty;
        MsgHander.Regist(0xD208, S2C_RecieveChatContent);
    }

    protected void UnRegist()
    {
        hornDic.Clear();
        newCharType = 1;
        MsgHander.UnRegist(0xD208, S2C_RecieveChatContent);
    }

    protected void S2C_RecieveChatContent(Pt _pt)
    {
        pt_chat_d208 pt = _pt as pt_chat_d208;
        ChatInfo info = new ChatInfo(pt);
        // Messages from blacklisted senders are dropped before anything is stored, counted or
        // shown.
        if (GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(info.senderID))
        {
            return;
        }

        // pt.content must hold at least one element, because index 0 is read here. Messages whose
        // first element is "416" or "242" are not stored or passed to listeners. They still reach
        // the unread counters and the horn check below.
        if (!pt.content[0].Equals("416") && !pt.content[0].Equals("242"))
        {
            UpdateChatContent(info);
        }

        // sendEquipSelf is set only after C2S_SendEquipment sends successfully. It is cleared by
        // the next incoming message that carries equipment.
        if (sendEquipSelf && info.isContinEquipment)
        {
            sendEquipSelf = false;
        }


        // With a specific tab open, the message's own tab counter rises when the message is on
        // another tab. The All counter also rises unless the message is All or Private. Messages
        // from the main player and types 6 and 7 are never counted.
        if (curChatType != ChatInfo.Type.All)
        {
            if (info.chatTypeID != (int)curChatType && info.chatTypeID != 7  && info.senderName != GameCenter.mainPlayerMng.MainPlayerInfo.Name&&info.chatTypeID != 6)
            {
                SetchatNumDic((ChatInfo.Type)(info.chatTypeID), 1);
            }
            if (info.chatTypeID != (int)ChatInfo.Type.All && info.chatTypeID != (int)ChatInfo.Type.Private && info.chatTypeID != 7 && info.senderName != GameCenter.mainPlayerMng.MainPlayerInfo.Name && info.chatTypeID != 6)
            {
                SetchatNumDic(ChatInfo.Type.All, 1);
            }
        }
        else
        {
            if (info.senderName != GameCenter.mainPlayerMng.MainPlayerInfo.Name && info.chatTypeID != 6  &&  info.chatTypeID != 7)
            {
                SetchatNumDic(ChatInfo.Type.All, 1);
            }
        }

        // Type 6 messages are also queued for the horn window.
        if (info.chatTypeID == 6)
        {
            OpenHornWnd(info);
        }


        if (!pt.content[0].Equals("416") && !pt.content[0].Equals("242"))   //屏蔽传送装备的现象
        {
            if (ChatInfoEvent != null)
            {
                // ChatInfoEvent fires only when the message's type matches the open tab or the All
                // tab is open. ChatInfoOutEvent fires for every shown message.
                if (info.chatTypeID == (int)curChatType || curChatType == ChatInfo.Type.All)
                {
                    ChatInfoEvent(info);
                }
            }

            if (ChatInfoOutEvent != null)
            {
                ChatInfoOutEvent(info);
            }
           
        }   
    }

    protected void UpdateChatContent(ChatInfo _info)
    {
        if (_info != null)
        {
            // A message of any type except All is stored in its own channel list and then also in
            // the All list. A message of type All is stored only once.
            if (_info.chatTypeID != (int)ChatInfo.Type.All)
            {
                if (!chatInfoDic.ContainsKey(_info.chatTypeID))
                {
                    chatInfoDic[_info.chatTypeID] = new List<ChatInfo>();
                    UpdateChatinfoDicNumLimit(_info, _info.chatTypeID);
                }
                else
                {
                    UpdateChatinfoDicNumLimit(_info, _info.chatTypeID);
                }
            }


            if (_info.chatTypeID == (int)ChatInfo.Type.Private)
            {
                // The key always puts the other party first: "receiver|self" when we sent it,
                // "sender|receiver" when we received it. A conversation with Bob is therefore
                // "Bob|Me" both ways. The unread count rises only for received messages.
                string privateKey = string.Empty;
                if (_info.senderName == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
                {
                    privateKey = _info.receiveName + "|" + _info.senderName;
                }
                else
                {
                    privateKey = _info.senderName + "|" + _info.receiveName;
                    SetPrivateNumDic(privateKey, 1);
                }

                UpdatePrivatePlayer(privateKey);

			    if(!chatInfoPlayerDic.ContainsKey(privateKey))
			    {
				    chatInfoPlayerDic[privateKey] = new List<ChatInfo>();
				    UpdateChatinfoPlayerDicNumLimit(_info,privateKey);
			    }
			    else
			    {
				    UpdateChatinfoPlayerDicNumLimit(_info,privateKey);
			    }
            }

            if (!chatInfoDic.ContainsKey((int)ChatInfo.Type.All))
            {
                chatInfoDic[(int)ChatInfo.Type.All] = new List<ChatInfo>();
                UpdateChatinfoDicNumLimit(_info, (int)ChatInfo.Type.All);
            }
            else
            {
                UpdateChatinfoDicNumLimit(_info, (int)ChatInfo.Type.All);
            }
        }
    }

    protected void UpdateChatinfoDicNumLimit(ChatInfo _info,int _type)
    {
        if (_type == (int)ChatInfo.Type.All)
        {
            if (_info.allTypeIsDisplay)
            {
                // In the All list, only messages with allTypeIsDisplay are kept. It is a rolling
                // window of 40 where the oldest entry is removed before the new one is appended.
                if (chatInfoDic[_type].Count < 40)
                {
                    chatInfoDic[_type].Add(_info);
                }
                else
                {
                    chatInfoDic[_type].RemoveAt(0);
                    chatInfoDic[_type].Add(_info);
                }

            }
        }
        else
        {
            if (chatInfoDic[_type].Count < 40)
            {
                chatInfoDic[_type].Add(_info);
            }
            else
            {
                chatInfoDic[_type].RemoveAt(0);
                chatInfoDic[_type].Add(_info);
            }
        }

        // UpdateChatContent calls this once for the message's own channel and again for All.
        // Skipping All means each voice message is queued at most once.
        if (_type != (int)ChatInfo.Type.All && _info.isContinVoice)
        {
            AddOneVoiceInfo(_info);
        }

    }

    protected void UpdateChatinfoPlayerDicNumLimit(ChatInfo _info, string _name)
    {
        if (chatInfoPlayerDic[_name].Count < 40)
        {
            chatInfoPlayerDic[_name].Add(_info);
        }
        else
        {
            chatInfoPlayerDic[_name].RemoveAt(0);
            chatInfoPlayerDic[_name].Add(_info);
        }
    }

    protected void UpdatePrivatePlayer(string name)
    {
        if (!privatePlayerList.Contains(name))
        {
            privatePlayerList.Insert(0, name);
        }
        else
        {
            privatePlayerList.Remove(name);
            privatePlayerList.Insert(0, name);
        }
    }

    public void SetPrivateNumDic(string name, int _operaterType)
    {
        if (!privateChatNumDic.ContainsKey(name))
        {
            privateChatNumDic.Add(name, 0);
        }

        // 1 adds one and 2 resets to zero. Any other value only makes sure the key exists. The
        // change event fires in every case.
        if (_operaterType == 1)  //1表示增加 2表示清零
        {
            privateChatNumDic[name] = privateChatNumDic[name] + 1;
        }
        else if (_operaterType == 2)
        {
            privateChatNumDic[name] = 0;
        }

        if (PrivateChatNumChangeEvent != null)
        {
            PrivateChatNumChangeEvent(7);
        }
    }
    /// <summary>
    /// 发送聊天数据
    /// </summary>
    /// <param name="_content">聊天内容</param>
    /// <param name="_typeID">聊天类型</param>
    /// <param name="_receiveName">接受者名字</param>
    /// <returns>返回是否发送成功</returns>
    public bool SendChatContent(string _content, int _typeID, string _receiveName)
    {
        // These two exact contents open the developer names window instead of sending, and return
        // false.
        if (_content == "whoisyourdaddy" || _content == "whosyou0rdaddy")
        {
            GameCenter.uIMng.SwitchToUI(GUIType.DEVOLOPERNAMES);
            return false;
        }
        // Returns false without sending when the receiver is blacklisted or the content is
        // illegal. C2S_SendEquipment relies on this result to set sendEquipSelf.
        if (GameCenter.newMyFriendMng.CheckPlayerIsBalckList(_receiveName))
        {
            GameCenter.messageMng.AddClientMsg(1105);
            return false;
        }
        // Bad words are replaced rather than rejected, and the checked text is what gets sent.
        string str = BadWordChecker.CheckBadWord(_content);
        _content = str;
        // 创建聊天数据
        ChatInfo info = new ChatInfo(_typeID, _content, _receiveName);
        if (!info.ContentIsLegal)
        {
            return false;
        }
        C2S_SendChatContent(info);
        return true;
    }

    /// <summary>
    /// 发送喇叭
    /// </summary>
    /// <param name="_content"></param>
    /// <param name="_typeID"></param>
    /// <param name="_receiveName"></param>
    public void SendHorn(string _content, int _typeID, string _receiveName)
    {
        // Unlike ordinary chat, a horn with a bad word is rejected outright with a message, not
        // filtered.
        if (BadWordChecker.checkBadWord(_content) != null)
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }

        // Only the Horn type is handled. Any other type id returns without sending.
        if (_typeID == (int)ChatInfo.Type.Horn)
        {
            int curVipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            // Horns need the VIP level's yell flag and an active VIP. Otherwise message 205 is
            // shown and nothing is sent.
            bool isOpenHorn = ConfigMng.Instance.GetVipRef(curVipLevel).yell && GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive;   //喇叭开启Flag
            string[] vipParams = new string[] { VipJuge().ToString() };
            if (!isOpenHorn)
            {
                GameCenter.messageMng.AddClientMsg(205, vipParams, (_objs) => {
                    return;
                });
                return;
            }

            //继续发送喇叭消息
            ChatInfo info = new ChatInfo(_typeID, _content, _receiveName);
            if (!info.ContentIsLegal)
            {
                return;
            }

            int itemEID = 20018; //喇叭物品ID
            int count = GameCenter.inventoryMng.GetNumberByType(itemEID);
            // Without a horn item, the quick buy window opens, and the send happens only from its
            // callback. With the item in stock, the send is immediate.
            if (count < 1)
            {
                GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(itemEID, 1, EquipmentBelongTo.PREVIEW),
                    () => { 
                    C2S_SendChatContent(info);
                    return;
                });
            }
            else
	            C2S_SendChatContent(info);
        }
    }
    
    protected int VipJuge()
    {
        int vipFlag = 1;
       
        return vipFlag;
    }
    /// <summary>
    /// 发送聊天数据
    /// </summary>
    /// <param name="_info"></param>
    public void C2S_SendChatContent(ChatInfo _info)
    {
        if (_info.chatContent == "whoisyourdaddy" || _info.chatContent == "whosyourdaddy")
        {
            GameCenter.uIMng.SwitchToUI(GUIType.DEVOLOPERNAMES);
            return;
        }
        if (_info == null)
        {
            Debug.Log("数据出错");
        }
        if (SendChatContentEvent != null)
        {
            SendChatContentEvent();
        }

        NetMsgMng.SendMsg(new pt_req_chat_d209() 
        { 
            rec_name = _info.receiveName, 
            chanle = (uint)_info.chatTypeID, 
            content = _info.chatContent 
        });
    }

    /// <summary>
    /// 发送装备信息
    /// </summary>
    /// <param name="_info"></param>
    public void C2S_SendEquipment(EquipmentInfo _info)
    {
        // Structured contents are "[kind,a,b]", with kind 0 for equipment, 1 for voice, 2 for a
        // team and 3 for a plunder team. Instance 1234 and EID 5678 give "[0,1234,5678]".
        string str = "[{0},{1},{2}]";
        str = string.Format(str, "0", _info.InstanceID, _info.EID);
        if (!SendChatContent(str, 1, string.Empty))
        {
            return;
        }
        sendEquipSelf = true;
    }
    /// <summary>
    /// 发送装备信息
    /// </summary>
    /// <param name="_info"></param>
    public void SendEquipmentinfo (EquipmentInfo _info)
    {
        string str = "[{0},{1},{2}]";
        str = string.Format(str, "0", _info.InstanceID, _info.EID);
        if (BadWordChecker.checkBadWord(str) != null)
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }

        // Built locally as type 9 and never sent to the server. It is stored and shown as if
        // received, with the item's stack count attached.
        ChatInfo info = new ChatInfo(9, str, string.Empty);
        if (!info.ContentIsLegal)
        {
            return;
        }

        info = new ChatInfo(info, _info.StackCurCount);
        UpdateChatContent(info);
        if (info.chatTypeID != (int)ChatInfo.Type.All)
        {
            SetchatNumDic(ChatInfo.Type.All, 1);
        }

        if (ChatInfoEvent != null)
        {
            if (info.chatTypeID == (int)curChatType || curChatType == ChatInfo.Type.All)
            {
                ChatInfoEvent(info);
            }
        }

        if (ChatInfoOutEvent != null)
        {
            ChatInfoOutEvent(info);
        }
    }

    /// <summary>
    /// 发送系统提示消息
    /// </summary>
    /// <param name="text"></param>
    public void SendMessage(string text)
    {
        // A local system message. Unlike received chat, ChatInfoEvent fires whatever tab is open.
        ChatInfo info = new ChatInfo((int)ChatInfo.Type.Message, text, string.Empty);
        if (!info.ContentIsLegal)
        {
            return;
        }

        info = new ChatInfo(info, 0);
        UpdateChatContent(info);
        if (info.chatTypeID != (int)ChatInfo.Type.All)
        {
            SetchatNumDic(ChatInfo.Type.All, 1);
        }

        if (ChatInfoEvent != null)
        {
            ChatInfoEvent(info);
        }

        if (ChatInfoOutEvent != null)
        {
            ChatInfoOutEvent(info);
        }
    }


    /// <summary>
    /// 发送语音内容
    /// </summary>
    public void C2S_SendVoice(VoiceData _data, ChatInfo.Type _type, string _revieveName)
    {
        string str = "[{0},{1},{2}]";
        str = string.Format(str, "1", _data.fileid, _data.filepath);
        if (_type == ChatInfo.Type.Private)
        {
            if (!SendChatContent(str, (int)_type, _revieveName))
            {
                return;
            }
        }
        else
        {
            if (!SendChatContent(str, (int)_type, string.Empty))
            {
                return;
            }
        }
    }
    /// <summary>
    /// 设置组队发送冷却时间
    /// </summary>
    /// <param name="_operator"></param>
    public void SetCurTeamColdTime(int _operator)
    {
        if (_operator == 1)
        {
            // Stores the absolute unlock time in whole seconds. At Time.time 100.7 the team post
            // unlocks at 130.
            curTeamColdTime = 30 + (int)Time.time;
        }
        else
        {
            curTeamColdTime = 0;
        }
    }
    /// <summary>
    /// 发送组队信息
    /// </summary>
    /// <param name="_teamName"></param>
    /// <param name="_lvLimit"></param>
    /// <param name="_forceLimit"></param>
    /// <param name="_peopleCountLimit"></param>
    public void C2S_SendTeamMng(string _teamName, string _lvLimit, string _forceLimit, string _peopleCountLimit)
    {
        string str = "[{0},{1},{2}]";
        // Limits are packed into "<lv|force|count>". Team "Alpha" with 30, 5000 and 4 gives
        // "[2,Alpha,<30|5000|4>]".
        string rehStr = "<{0}|{1}|{2}>";
        rehStr = string.Format(rehStr, _lvLimit, _forceLimit, _peopleCountLimit);
        str = string.Format(str, "2", _teamName, rehStr);
        if (!SendChatContent(str, 1, string.Empty))
        {
            return;
        }
    }


    /// <summary>
    /// 发送掠夺的组队信息
    /// </summary>
    public void C2S_SendDevilTeamMessage(string _lvLimit, int _teamID)
    {
        string str = "[{0},{1},{2}]";
        str = string.Format(str, "3", _lvLimit, _teamID);
        if (!SendChatContent(str, 1, string.Empty))
        {
            return;
        }
    }

    /// <summary>
    /// 获取当前聊天类型
    /// </summary>
    public ChatInfo.Type CurChatType
    {

        get
        {
            return curChatType;
        }
    }

    public void InitChatType()
    {
        curChatType = ChatInfo.Type.None;
    }
    /// <summary>
    /// 标记第一次进入聊天时选择的默认标签
    /// </summary>
    public int NewCharType
    {
        set
        {
            newCharType = value;
        }

        get
        {
            return newCharType;
        }
    }

    /// <summary>
    /// 选择聊天类型
    /// </summary>
    /// <param name="_type"></param>
    public void SelectChatType(int _type)
    {
        NewCharType = _type;
        curChatType = (ChatInfo.Type)_type;
        // Selecting a tab clears its unread count. Selecting All also clears the tabs listed in
        // SetchatNumDic.
        SetchatNumDic((ChatInfo.Type)_type, 2);
        if (SelectChatTypeEvent != null)
        {
            SelectChatTypeEvent(_type);
        }
    }

    public bool IsSelectByAnotherFun
    {
        get
        {
            return isSelectByAnotherFun;
        }
    }

    /// <summary>
    /// 重置变量
    /// </summary>
    public void InitCloseWnd()
    {
        isSelectByAnotherFun = false;
        curChatType = ChatInfo.Type.Current;
    }

    public void SetisSelectByAnotherFun()
    {
        isSelectByAnotherFun = false;
    }
    /// <summary>
    /// 其他功能操作聊天界面私聊
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_privateName"></param>
    public void SelectChatTypeByPrivate(ChatInfo.Type _type,string _privateName = "" )
    {
        // Puts the conversation first in privatePlayerList before the chat window opens.
        // PrivateChat then fires PrivateChatEvent after the tab is selected.
        if (_type == ChatInfo.Type.Private)
        {
            privetePlayerName = _privateName;
			// Builds the same "other|self" key as UpdateChatContent, so this conversation lines up
			// with the stored history and moves to the top of privatePlayerList.
			UpdatePrivatePlayer (_privateName + "|" + GameCenter.mainPlayerMng.MainPlayerInfo.Name);
        }
        isSelectByAnotherFun = true;
        GameCenter.uIMng.SwitchToUI(GUIType.CHAT);

        SelectChatType((int)_type);
        if (_type == ChatInfo.Type.Private)
        {
            PrivateChat(_privateName);
        }
          
       
    }

    public void SelectChatTypeByAnotherFun(ChatInfo.Type _type)
    {
        isSelectByAnotherFun = true;
        GameCenter.uIMng.SwitchToUI(GUIType.CHAT);
        SelectChatType((int)_type);

    }

    public void PrivateChat(string _name)
    {
         curChatType = ChatInfo.Type.Private;

         if (PrivateChatEvent != null)
         {
             PrivateChatEvent(_name);
         }
    }

    public void SelectPlayer(ChatInfo _info)
    {
        if (SelectPlayerEvent != null && _info != null)
        {
            SelectPlayerEvent(_info);
        }
    }


    /// <summary>
    /// 获取一个信息列表
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public List<ChatInfo> GetInfoList(int _type)
    {
        // Returns the stored list itself, so changes by the caller alter the history. A missing
        // type gives a fresh empty list that is not stored.
        if (chatInfoDic.ContainsKey(_type))
        {
            return chatInfoDic[_type];
        }
        else
        {
            return new List<ChatInfo>();
        }
    }

    public List<ChatInfo> GetPrivateInfoList(string _name)
    {
        if (chatInfoPlayerDic.ContainsKey(_name))
        {
            return chatInfoPlayerDic[_name];
        }
        else
        {
            return new List<ChatInfo>();
        }

    }

    /// <summary>
    /// 获取玩家信息列表
    /// </summary>
    /// <param name="_type">聊天类型ID</param>
    /// <returns></returns>
    public List<ChatInfo> GetPlayerInfoList(int _type)
    {
        // Type 7 always yields an empty list, whatever playerInfoDic holds.
        if(_type == 7){
            return new List<ChatInfo>();
        }
        if (playerInfoDic.ContainsKey(_type))
           {
               return playerInfoDic[_type];
           }
        else
        {
            return new List<ChatInfo>();
        }
         
    }

    /// <summary>
    /// 获取一个类型信息未读数量
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public int GetChatNumIsNotRead(ChatInfo.Type _type)
    {
        if (chatNumDic.ContainsKey(_type))
        {
            return chatNumDic[_type];
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// 获取聊天类型
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_hornType"></param>
    /// <returns></returns>
    public string ChatType(int _type, int _hornType = 2)
    {
        // Horn type 2, System, PrivateSystem and Message share the same label. Unknown types fall
        // back to the World label.
        switch ((ChatInfo.Type)_type)
        {
            case ChatInfo.Type.World:
                return ConfigMng.Instance.GetParaRef(707).des;
            case ChatInfo.Type.Team:
                return ConfigMng.Instance.GetParaRef(710).des;
            case ChatInfo.Type.Camp:
                return ConfigMng.Instance.GetParaRef(708).des;
            case ChatInfo.Type.Guild:
                return ConfigMng.Instance.GetParaRef(709).des;
            case ChatInfo.Type.Private:
                return ConfigMng.Instance.GetParaRef(711).des;
            case ChatInfo.Type.Horn:
                if (_hornType == 2)
                {
                    return ConfigMng.Instance.GetParaRef(713).des;
                }
                else if (_hornType == 1)
                {
                    return ConfigMng.Instance.GetParaRef(712).des;
                }
                return ConfigMng.Instance.GetParaRef(712).des;
            case ChatInfo.Type.System:
                return ConfigMng.Instance.GetParaRef(713).des;
            case ChatInfo.Type.All:
                return ConfigMng.Instance.GetParaRef(854).des;
            case ChatInfo.Type.PrivateSystem:
                return ConfigMng.Instance.GetParaRef(713).des;
            case ChatInfo.Type.ReleaseTeam:
                return "发布组队";  
            case ChatInfo.Type.Current:
                return ConfigMng.Instance.GetParaRef(716).des;
            case ChatInfo.Type.Message:
                return ConfigMng.Instance.GetParaRef(713).des;
            default:
                return ConfigMng.Instance.GetParaRef(707).des;
        }
    }

    protected int Sort(ChatInfo _e1, ChatInfo _e2)
    {
        if (_e1.receiveTime - _e2.receiveTime < 0)
        {
            return int.MinValue;
        }
        return int.MaxValue;
    }

    protected void SetchatNumDic(ChatInfo.Type _type, int _operaterType)
    {
        if (!chatNumDic.ContainsKey(_type))
        {
            chatNumDic.Add(_type, 0);
        }

        if (_operaterType == 1)  //1表示增加 2表示清零
        {
            chatNumDic[_type]++;
        }
        else if(_operaterType == 2)
        {
            chatNumDic[_type] = 0;
            // Horn and System counters are not in this list, so they keep their values when All is
            // cleared.
            if (_type == ChatInfo.Type.All)   
            {
                chatNumDic[ChatInfo.Type.PrivateSystem] = 0;
                chatNumDic[ChatInfo.Type.World] = 0;
                chatNumDic[ChatInfo.Type.Team] = 0;
                chatNumDic[ChatInfo.Type.Guild] = 0;
                chatNumDic[ChatInfo.Type.Camp] = 0;
                chatNumDic[ChatInfo.Type.Private] = 0;
                chatNumDic[ChatInfo.Type.Current] = 0;
                chatNumDic[ChatInfo.Type.ReleaseTeam] = 0;
                chatNumDic[ChatInfo.Type.Message] = 0;
            }
        }

        if (ChatNumChangeEvent != null)
        {
            ChatNumChangeEvent();
        }
    }

    public void DeleteOneHornInfo(ChatInfo.ChatHornType _type)
    {
        List<ChatInfo> tempList = new List<ChatInfo>();
        if (hornDic.ContainsKey(_type))
        {
            tempList = hornDic[_type];
        }

        // Removes the oldest entry of that horn type, then lets DeleteHornListChat end that type's
        // loop once its list is empty.
        if (tempList.Count > 0)
        {
            hornDic[_type].Remove(hornDic[_type][0]);
            DeleteHornListChat();
            if (AfterDeleteOneHornInfoEvent != null)
            {
                AfterDeleteOneHornInfoEvent(_type);
            }
        }

        else
        {
            // When that type has nothing left, the horn window hides only if every horn list is
            // empty.
            int count = HornDicChatCount();
            if (count <= 0)
            {
                GameCenter.uIMng.HideGUI(GUIType.CHATHORN);
            }
        }
    }

    public void Test()
    {
        ChatInfo info = new ChatInfo();
        OpenHornWnd(info);
    }

    protected void OpenHornWnd(ChatInfo _info)
    {

        if (_info != null)
        {
            HornDicAddItem(_info);
        }

        // The horn window is created only while at least one horn entry is queued.
        int count = HornDicChatCount();
        if (count > 0)
        {
            GameCenter.uIMng.GenGUI(GUIType.CHATHORN, true);
        }
        AddHornListChat(_info);
    }

    protected void HornDicAddItem(ChatInfo _info)
    {
        if (!hornDic.ContainsKey(_info.HornType))
        {
            hornDic[_info.HornType] = new List<ChatInfo>();
        }
        hornDic[_info.HornType].Add(_info);
    }

    protected int HornDicChatCount()
    {
        int count = 0;
        foreach (List<ChatInfo> value in hornDic.Values)
        {
            count += value.Count;
        }
        return count;
    }

    protected void AddHornListChat(ChatInfo _info)
    {
        // Each loop flag stays set until its list empties. Later horns join the list without
        // raising SendOneHornInfoEvent again.
        if (hornDic.ContainsKey(ChatInfo.ChatHornType.PlayerHorn) && hornDic[ChatInfo.ChatHornType.PlayerHorn].Count > 0 && !IsInPlayerBorardLoop)
        {
            IsInPlayerBorardLoop = true;
            if (SendOneHornInfoEvent != null)
            {
                SendOneHornInfoEvent(ChatInfo.ChatHornType.PlayerHorn);
            }
        }

        if (hornDic.ContainsKey(ChatInfo.ChatHornType.SystemHorn) && hornDic[ChatInfo.ChatHornType.SystemHorn].Count > 0 && !IsInSystemBoardLoop)
        {
            IsInSystemBoardLoop = true;
            if (SendOneHornInfoEvent != null)
            {
                SendOneHornInfoEvent(ChatInfo.ChatHornType.SystemHorn);
            }
        }
    }

    protected void DeleteHornListChat()
    {
        if (hornDic.ContainsKey(ChatInfo.ChatHornType.PlayerHorn) && hornDic[ChatInfo.ChatHornType.PlayerHorn].Count <= 0)
        {
            IsInPlayerBorardLoop = false;
        }

        if (hornDic.ContainsKey(ChatInfo.ChatHornType.SystemHorn) && hornDic[ChatInfo.ChatHornType.SystemHorn].Count <= 0)
        {
            IsInSystemBoardLoop = false;
        }
    }

    protected int ChatColdTime(int _type)
    {
        // Horn sends have no cooldown. Every other type waits 3 seconds.
        return _type == (int)ChatInfo.Type.Horn ? 0 : 3;
    }

    /// <summary>
    /// 设置聊天发送时间冷却
    /// </summary>
    /// <param name="_type"></param>
    public void SetRemainColdTime(int _type, int _operator)
    {
        if (_operator == 1)
        {
            curColdTime = ChatColdTime(_type) + (int)Time.time;
        }
        else
        {
            curColdTime = 0;
        }
    }

    /// <summary>
    /// 设置喇叭发送的时间冷却
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_operator"></param>
    public void SetHornRemainColdTime(int _type, int _operator)
    {
        if (_operator == 1)
        {
            curHornColdTime = ChatColdTime(_type) + (int)Time.time;
        }
        else
        {
            curHornColdTime = 0;
        }
    }

    /// <summary>
    /// 按住录入语音，松开结束
    /// </summary>
    public void VoiceRecord(bool _isPress,ChatInfo.Type _type,string _recieveName)
    {
        // Voice recording uses the horn cooldown. It is zeroed here and set again only when a
        // recording is released and sent.
        int remain = GameCenter.chatMng.curHornColdTime - (int)Time.time;
        if (remain > 0)
        {
            GameCenter.messageMng.AddClientMsg(343);
            return;
        }
        SetHornRemainColdTime((int)_type, 0);

        //终止录制
        if (isMoveFinger)  
        {
            GameCenter.uIMng.HideGUI(GUIType.RECORDVOICE);
            SetFingerMove(false);                                                                            
            SetIsRcordingVoice(false);
            GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
            InterruptVoiceSelfPlaying = false;
        }

        //开始录制
        else if (_isPress)       
        {
            // All game sound is muted while recording. Setting InterruptVoiceSelfPlaying also
            // empties the auto-play queue.
            GameCenter.soundMng.SetCurAllVoiceValue(0f, false);
            TouchFingerNum = Input.touchCount;
            SetIsRcordingVoice(true);
            GameCenter.uIMng.GenGUI(GUIType.RECORDVOICE, true);
            InterruptVoiceSelfPlaying = true;
            GameCenter.gcloudVoiceMng.StartRecord();
        }
        //正常松开_发送语音信息
        else                   
        {
            GameCenter.uIMng.HideGUI(GUIType.RECORDVOICE);
            SetHornRemainColdTime((int)_type, 1);
            InterruptVoiceSelfPlaying = false;
            if (isRcordingVoice)
            {
                GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
            }

            SetIsRcordingVoice(false);
            GameCenter.gcloudVoiceMng.StopRecordAndUpload();
            // The upload callback is assigned with "=", so only the latest recording's handler is
            // kept. It sends the voice as a "[1,fileid,filepath]" chat.
            GameCenter.gcloudVoiceMng.OnUploadFileEvent = (string filepath, string fileid) => {
                VoiceData _data = new VoiceData(filepath, fileid);
                GameCenter.chatMng.C2S_SendVoice(_data, _type, _recieveName);
            };
        }
    }

    public void SetFingerMove(bool _state)
    {
        isMoveFinger = _state;
    }

    public void SetIsRcordingVoice(bool _flag)
    {
        isRcordingVoice = _flag;
    }

    public void SuddenlyStopRecordVoice()
    {
        GameCenter.uIMng.HideGUI(GUIType.RECORDVOICE);
        InterruptVoiceSelfPlaying = false;
        if (isRcordingVoice)
        {
            SetIsRcordingVoice(false);
            GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
        }
    }


    /// <summary>
    /// 添加到正在或存储等待队列，进行自动播放
    /// </summary>
    /// <param name="_info"></param>
    protected void AddOneVoiceInfo(ChatInfo _info)
    {
        // A voice is queued only when both its tab's auto-play switch and the global switch are
        // on. Playback starts only if it is not already running, so calls made during playback
        // just extend the queue.
        if (CurVoiceIsSelfPlay((ChatInfo.Type)_info.chatTypeID) && IsAutoPlayVoice)
        {
            voiceList.Add(_info);
        }

        if (!IsAutoPlayingVoice)
        {
            IsAutoPlayingVoice = true;
            SlefPlayVoice();
        }
    }

    /// <summary>
    /// Drops the head of the queue and moves on to the next clip.
    /// </summary>
    public void VoiceTest()
    {
        if (voiceList.Count > 0)
        {
            voiceList.RemoveAt(0);
        }

        SlefPlayVoice();
    }


    /// <summary>
    /// 队列播放
    /// </summary>
    protected void SlefPlayVoice()
    {
        // Plays the head of the queue and removes it only after playback finishes, then recurses.
        // It stops and clears IsAutoPlayingVoice when the queue is empty, auto-play is off or
        // recording has interrupted.
        if (IsAutoPlayVoice && !InterruptVoiceSelfPlaying)
        {
            if (voiceList.Count > 0)
            {
                VoiceData _data = voiceList[0].GVoiceData;
                GameCenter.gcloudVoiceMng.DownloadMessageFile(_data.fileid, _data.filepath, 60000);
                // Both completion handlers are assigned with "=", so each new download replaces
                // the previous handlers.
                GameCenter.gcloudVoiceMng.OnDownLoadCompleteEvent = (string dfilepath, string dfileid) =>
                {
                    // Game sound is muted during each voice clip and restored afterwards.
                    GameCenter.soundMng.SetCurAllVoiceValue(0f, false);
                    GameCenter.gcloudVoiceMng.PlayRecord(dfilepath);
                    GameCenter.gcloudVoiceMng.OnPlayRecordEvent = (string filepath) =>
                    {
                        GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
                        if (voiceList.Count > 0)
                        {
                            voiceList.RemoveAt(0);
                        }
                        SlefPlayVoice();
                    };
                };
            }
            else
            {
                IsAutoPlayingVoice = false;
            }
        }
        else
        {
            IsAutoPlayingVoice = false;
        }
    }


    /// <summary>
    /// 是否正在自动播放语音
    /// </summary> 
    public bool IsAutoPlayingVoice
    {
        get
        {
            return isAutoPlayingVoice;
        }
        protected set
        {
            isAutoPlayingVoice = value;
        }
    }


    protected bool CurVoiceIsSelfPlay(ChatInfo.Type _type)
    {
        bool isSelfPlayVoice = false;
        isSelfPlayVoice = GetChatTypeVoiceSelfPlaying(_type);
        return isSelfPlayVoice;
    }

    public bool IsAutoPlayVoice
    {
        get
        {
            // The stored choice is read only on Wi-Fi. Off Wi-Fi the preference is overwritten
            // with 0 and the getter returns false.
            if (PlayerPrefs.HasKey("isAutoPlayVoice")&&GCloudVoiceMng.IsWifiNetWork())
            {
                return (PlayerPrefs.GetInt("isAutoPlayVoice") == 1) ? true : false;
            }

            PlayerPrefs.SetInt("isAutoPlayVoice", GCloudVoiceMng.IsWifiNetWork() ? 1 : 0);  // 暂时默认 处在非WIFI网络时，不自动播放
            return (PlayerPrefs.GetInt("isAutoPlayVoice") == 1) ? true : false;
        }
         set
        {
            isAutoPlayVoice = value;
            PlayerPrefs.SetInt("isAutoPlayVoice", isAutoPlayVoice ? 1 : 0);
            // Turning auto-play off stops the playing flag and discards every queued voice.
            if (!isAutoPlayVoice)
            {
                IsAutoPlayingVoice = false;
                voiceList.Clear();
            }

        }
    }

    public bool InterruptVoiceSelfPlaying
    {
        get
        {
            return interruptVoiceSelfPlaying;
        }
        set
        {
            interruptVoiceSelfPlaying = value;
            // Setting true empties the voice queue. Setting false does not restart playback.
            if (interruptVoiceSelfPlaying)
            {
                voiceList.Clear();
            }
        }
    }
    /// <summary>
    /// 标签播放开关配置
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_isSelect"></param>
    public void SetChatTypeVoiceSelfPlaying(ChatInfo.Type _type, bool _isSelect)
    {
        // The preference key is the enum name, for example "World". Turning a tab off removes its
        // queued voices.
        string key = _type.ToString();
        PlayerPrefs.SetInt(key, _isSelect ? 1 : 0);
        if (!_isSelect)
        {
            ClearVoiceListAlongSelfSet(_type);
        }
    }
    /// <summary>
    /// 读取标签播放开关
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public bool GetChatTypeVoiceSelfPlaying(ChatInfo.Type _type)
    {
        string key = _type.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key) == 1 ? true : false;
        }
        //默认配置
        PlayerPrefs.SetInt(key, GCloudVoiceMng.IsWifiNetWork() ? 1 : 0);   // 暂时先默认 非WIFI网络时，不自动播放
        return PlayerPrefs.GetInt(key) == 1 ? true : false;
    }

    protected void ClearVoiceListAlongSelfSet(ChatInfo.Type _type)
    {
        voiceList.RemoveAll(temp => { return temp.chatTypeID == (int)_type; });
    }

    protected void ClearVoiceCach()
    {
        InterruptVoiceSelfPlaying = false;
        IsAutoPlayingVoice = false;
        isMoveFinger = false;
        voiceList.Clear();
    }


    public int TouchFingerNum
    {
        get
        {
            return touchFingerNum;
        }
        protected set
        {
            touchFingerNum = value;
            // Stores one less than the value given, floored at zero, so passing Input.touchCount
            // leaves out the finger holding the record button. Two touches store 1; zero touches
            // store 0.
            touchFingerNum = touchFingerNum > 0 ? touchFingerNum - 1 : 0;
        }
    }

    protected bool HaveSimilarityContent(ChatInfo _info)
    {
        bool similar = false;
        UpdateSelfContentList(_info);
        if (selfContentList.Count >= 3)
        {
            similar = CompareCharSimilarity(selfContentList);
        }
        return similar;
    }

    protected void UpdateSelfContentList(ChatInfo _info)
    {
        if (_info == null)
        {
            return;
        }

        // Keeps at most the 3 most recent own messages. The oldest is dropped first.
        if (selfContentList.Count < 3)
        {
            selfContentList.Add(_info);
        }
        else
        {
            selfContentList.RemoveAt(0);
            selfContentList.Add(_info);
        }
    }

    protected bool CompareCharSimilarity(List<ChatInfo> _list)
    {
        // Only the last two entries are compared. The caller runs this only once the list holds 3
        // entries, so Count - 2 is a valid index.
        string content1 = _list[_list.Count - 2].ChatContent;
        string content2 = _list[_list.Count - 1].ChatContent;

        if (string.IsNullOrEmpty(content1) || string.IsNullOrEmpty(content2))
        {
            return false;
        }

        if (string.Equals(content1,content2))
        {
            return true;
        }

        // 再比较其相似度 
        int tempLength = content1.Length;
        // Each content is cut to 80% of its length, rounded up, and the shorter cut is compared as
        // a prefix. For lengths 12 and 10 the cuts are ceil(9.6)=10 and 8, so the first 8
        // characters are compared.
        tempLength = Mathf.CeilToInt((float)(content1.Length) * 0.8f);
        // The clamp keeps the cut within the string's length, so Substring cannot run past the
        // end.
        tempLength = Mathf.Clamp(tempLength, 0,content1.Length);

        int curLength = content2.Length;
        curLength = Mathf.CeilToInt((float)(content2.Length) * 0.8f);
        curLength = Mathf.Clamp(curLength, 0, content2.Length);
        
        int len = Mathf.Min(tempLength,curLength);

        if (string.Equals(content1.Substring(0, len),content2.Substring(0,len)))
        {
            return true;
        }
        return false;
    }

    public string ChatTip
    {
        get
        {
            int numCount = 0;
            // Sums the unread counts of all tabs. Zero gives an empty string and 50 or more gives
            // "...".
            foreach (int value in chatNumDic.Values)
            {
                numCount += value;
            }

            string str = string.Empty;
            if (numCount > 0)
            {
                str = numCount >= maxChatTipNum ? "..." : numCount.ToString();
            }

            return str;

        }
    }
    public int ReturnChatBgHight(float length ,int fontSize ) 
    {
        int hight = 22;

        // With fontSize 20, lengths up to 21 give 23, from 21 to 42 give 44, and 45 or more give
        // 62. A length between 42 and 45 keeps the default 22.
        if (length <= fontSize + 1)
        {
            hight = 23;
        }
        else if (fontSize + 1 < length && length <= fontSize*2 + 2)
        {
            hight = 44;
        }
        else if (length >= fontSize * 2 + 5)
        {
            hight = 62;
        }

        return hight;
    }

}
