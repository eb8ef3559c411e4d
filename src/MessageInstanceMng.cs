/*
 * Keeps a FIFO queue of ClientMsg that the message window drains with PopClientMsg, and a page
 * dictionary for the message centre. Every AddClientMsg overload ends in Push, which logs the
 * text, queues it and reopens the message window. CreateNew reuses GameCenter.messageMng when it
 * exists, resets its state and re-registers the server error handler. The diamond and quick-buy
 * helpers either run the callback at once or open a sub-window found under the message window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 客户端消息管理:按消息表(serverMSG)生成提示文本,排队等消息界面(GUIType.MESSAGE)显示;
/// 消息中心(信笺)、钻石消耗提示、快捷购买
/// </summary>
public class MessageInstanceMng
{
    /// <summary>
    /// 一条待显示的消息
    /// </summary>
    public class ClientMsg
    {
        public int messID;
        public string text;
        public MessageST.MessDel delYes;
        public MessageST.MessDel delNo;
    }

    /// <summary>
    /// 消息中心的一页
    /// </summary>
    public class MessageBehaviorInfo
    {
        public int BehaviorId;  //跳转行为(BehaviorRef),0为无
        public string MessStr;
    }

    /// <summary>
    /// 待显示的消息,先进先出
    /// </summary>
    protected List<ClientMsg> msgList = new List<ClientMsg>();
    /// <summary>
    /// 消息中心,页码从1开始
    /// </summary>
    public Dictionary<int, MessageBehaviorInfo> MessageBehaviorDic = new Dictionary<int, MessageBehaviorInfo>();
    /// <summary>
    /// Raised after a page is added or read pages are removed, once the dictionary is already
    /// updated.
    /// </summary>
    public event Action OnMessageBehaviorUpdate;

    /// <summary>
    /// Reset to true by CreateNew.
    /// </summary>
    protected bool isNeedTipWhenDiamond = true;

    public static MessageInstanceMng CreateNew()
    {
        MessageInstanceMng mng = GameCenter.messageMng;
        if (mng == null)
        {
            mng = new MessageInstanceMng();
        }
        else
        {
            mng.msgList.Clear();
            mng.MessageBehaviorDic.Clear();
            mng.isNeedTipWhenDiamond = true;
        }
        // Unregistering first means a reused instance never ends up with the handler registered
        // twice.
        MsgHander.UnRegist(cmd_action_d.pt_error_info_d001, mng.S2C_ErrorInfo);
        MsgHander.Regist(cmd_action_d.pt_error_info_d001, mng.S2C_ErrorInfo);
        return mng;
    }

    /// <summary>
    /// 服务器的错误提示：错误码即消息表 id，附带的数据依次填入 #0# #1# ...
    /// </summary>
    protected void S2C_ErrorInfo(Pt _pt)
    {
        pt_error_info_d001 msg = _pt as pt_error_info_d001;
        // Each data entry of the packet fills the marker with the same index, e.g. error 12 with
        // data ["A","B"] fills #0# with A and #1# with B.
        if (msg != null) AddClientMsg(msg.error, msg.msg.ConvertAll(x => x.data).ToArray());
    }

    #region 客户端消息
    /// <summary>
    /// 消息表的文本,#0# #1# ... 依次替换为 _words
    /// </summary>
    public static string GetMsgText(int _id, string[] _words)
    {
        ServerMSGRef msgRef = ConfigMng.Instance.GetServerMSGRef(_id);
        // A missing table entry gives empty text, and the message is still queued.
        string text = msgRef != null && msgRef.refData != null ? msgRef.refData.messStr : string.Empty;
        if (_words != null)
        {
            for (int i = 0; i < _words.Length; i++)
            {
                // Example: "Got #0# x#1#" with ["Sword","3"] becomes "Got Sword x3"; markers
                // beyond the number of words stay in the text.
                text = text.Replace("#" + i + "#", _words[i]);
            }
        }
        return text;
    }

    protected void Push(int _id, string _text, MessageST.MessDel _yes, MessageST.MessDel _no)
    {
        ClientMsg msg = new ClientMsg();
        msg.messID = _id;
        msg.text = _text;
        msg.delYes = _yes;
        msg.delNo = _no;
        // Appended at the end; PopClientMsg takes from index 0, so messages show in the order they
        // were added.
        msgList.Add(msg);
        Debug.Log("[message " + _id + "] " + _text);
        // 切换场景时消息界面会被关闭,有消息时重新打开
        if (GameCenter.uIMng != null) GameCenter.uIMng.GenGUI(GUIType.MESSAGE, true);
    }

    /// <summary>
    /// 取出下一条待显示的消息(消息界面用),没有则为 null
    /// </summary>
    public ClientMsg PopClientMsg()
    {
        if (msgList.Count == 0) return null;
        ClientMsg msg = msgList[0];
        msgList.RemoveAt(0);
        return msg;
    }

    public void AddClientMsg(int _id)
    {
        // The (string[]) cast selects the array overload, since a bare null would also match
        // AddClientMsg(int, string).
        AddClientMsg(_id, (string[])null, null, null);
    }

    /// <summary>
    /// _type is not read; only the id decides the text.
    /// </summary>
    public void AddClientMsg(MsgCodeType _type, int _id)
    {
        AddClientMsg(_id);
    }

    public void AddClientMsg(MessageST _msg)
    {
        if (_msg != null) AddClientMsg(_msg.messID);
    }

    public void AddClientMsg(int _id, string _word)
    {
        AddClientMsg(_id, new string[] { _word }, null, null);
    }

    public void AddClientMsg(int _id, MessageST.MessDel _yes, MessageST.MessDel _no = null)
    {
        AddClientMsg(_id, (string[])null, _yes, _no);
    }

    public void AddClientMsg(int _id, string[] _words, MessageST.MessDel _yes = null, MessageST.MessDel _no = null)
    {
        // The text is resolved now, so a later change to the table does not alter messages already
        // queued.
        Push(_id, GetMsgText(_id, _words), _yes, _no);
    }

    /// <summary>
    /// 以物品名(_isItem)或文本替换表(TextReplaceConfigRef)的文本填入消息
    /// </summary>
    public void AddClientMsg(int _id, int _refId, bool _isItem = true)
    {
        // When the lookup fails, the word stays empty and the message is still shown with an empty
        // #0#.
        string word = string.Empty;
        if (_isItem)
        {
            EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(_refId);
            if (equipRef != null) word = equipRef.name;
        }
        else
        {
            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(_refId);
            if (textRef != null) word = textRef.textReplace;
        }
        AddClientMsg(_id, word);
    }

    /// <summary>
    /// 获得物品的提示:#0# 为带颜色的物品名,#1# 为数量
    /// </summary>
    public void AddClientMsg(EquipmentInfo _info, int _id)
    {
        // A null info is dropped silently and nothing is queued.
        if (_info == null) return;
        AddClientMsg(_id, new string[] { _info.ItemStrColor + _info.ItemName, _info.StackCurCount.ToString() });
    }

    /// <summary>
    /// 一组物品合成一条提示:#0# 为"物品名x数量"以顿号相连
    /// </summary>
    public void AddClientMsg(List<EquipmentInfo> _infos, int _id)
    {
        if (_infos == null) return;
        List<string> items = new List<string>();
        for (int i = 0; i < _infos.Count; i++)
        {
            // For example, two items named A and B with counts 2 and 5 give "Ax2、Bx5", each name
            // preceded by its colour prefix.
            items.Add(_infos[i].ItemStrColor + _infos[i].ItemName + "x" + _infos[i].StackCurCount);
        }
        AddClientMsg(_id, new string[] { string.Join("、", items) });
    }

    /// <summary>
    /// 直接显示一段文本
    /// </summary>
    public void AddClientMsg(string _text, bool _isTextTip = false)
    {
        // _isTextTip is not read. Id 0 marks text that does not come from the table, as
        // PetExpValueTip does.
        Push(0, _text, null, null);
    }

    /// <summary>
    /// 同一条消息未显示前不重复加入
    /// </summary>
    public void AddSpecialClientMsg(int _id)
    {
        // Only still-queued messages are checked; one already taken by the window is gone from
        // msgList, so the same id can be queued again while it is on screen.
        if (msgList.Exists(x => x.messID == _id)) return;
        AddClientMsg(_id);
    }

    /// <summary>
    /// 宠物获得经验的提示
    /// </summary>
    public void PetExpValueTip(uint _exp)
    {
        Push(0, "+" + _exp, null, null);
    }

    /// <summary>
    /// 清除还未显示的消息
    /// </summary>
    public void ClearMessageTangent()
    {
        msgList.Clear();
    }
    #endregion

    #region 消息中心
    /// <summary>
    /// 升级等触发的炫耀消息,放入消息中心;消息ID即跳转行为ID
    /// </summary>
    public void NewMessageErrorMsgStr(int _id)
    {
        MessageBehaviorInfo info = new MessageBehaviorInfo();
        info.BehaviorId = _id;
        info.MessStr = GetMsgText(_id, null);
        // Pages run from 1 to Count, so Count + 1 is the next page; with pages 1 to 3 present, the
        // new one becomes 4.
        MessageBehaviorDic[MessageBehaviorDic.Count + 1] = info;
        if (OnMessageBehaviorUpdate != null) OnMessageBehaviorUpdate();
    }

    /// <summary>
    /// 删除已读到的页(1.._maxPage),其余页从1重新编号
    /// </summary>
    public void RemoveHasCheckMessageBehavior(int _maxPage)
    {
        Dictionary<int, MessageBehaviorInfo> rest = new Dictionary<int, MessageBehaviorInfo>();
        int page = 1;
        // Example: with pages 1 to 5 and _maxPage 2, pages 3, 4 and 5 become 1, 2 and 3; if
        // _maxPage is Count or more, every page is removed.
        for (int i = _maxPage + 1; i <= MessageBehaviorDic.Count; i++)
        {
            if (MessageBehaviorDic.ContainsKey(i)) rest[page++] = MessageBehaviorDic[i];
        }
        // The dictionary is replaced rather than edited, so any reference held to the old one no
        // longer sees changes.
        MessageBehaviorDic = rest;
        if (OnMessageBehaviorUpdate != null) OnMessageBehaviorUpdate();
    }

    /// <summary>
    /// 执行跳转行为:寻路到场景位置、走到NPC或打开界面
    /// </summary>
    public void BehaviorGoto(int _behaviorId)
    {
        BehaviorRef behaviorRef = ConfigMng.Instance.GetBehaviorRef(_behaviorId);
        if (behaviorRef == null) return;
        // Behaviour types other than these three do nothing.
        switch (behaviorRef.type)
        {
            case BehaviorType.FlyScene:
                PathFindUtility.TraceToScene(behaviorRef.scene, behaviorRef.pos);
                break;
            case BehaviorType.TurnToNpc:
                if (GameCenter.curMainPlayer != null) GameCenter.curMainPlayer.GoTraceNPC(behaviorRef.npcId);
                break;
            case BehaviorType.OpenWnd:
                // sysId1 and sysId2 are taken as the GUIType and SubGUIType to open.
                GameCenter.uIMng.SwitchToUI((GUIType)behaviorRef.sysId1, (SubGUIType)behaviorRef.sysId2);
                break;
        }
    }
    #endregion

    #region 钻石提示与快捷购买
    /// <summary>
    /// 勾选"不再提示"后,钻石消耗不再弹确认框
    /// </summary>
    public void SetIsNeedTipWhenDiamond(bool _flag)
    {
        isNeedTipWhenDiamond = _flag;
    }

    /// <summary>
    /// 消息界面(GUIType.MESSAGE)下的子界面
    /// </summary>
    protected T GetMessageUI<T>() where T : Component
    {
        // 切换场景时消息界面会被关闭,先重新打开
        GUIBase wnd = GameCenter.uIMng == null ? null : GameCenter.uIMng.GenGUI(GUIType.MESSAGE, true);
        if (wnd == null) return null;
        // The search includes inactive children, because the sub-window may be hidden until it is
        // shown; the first match is used.
        T[] arr = wnd.GetComponentsInChildren<T>(true);
        return arr.Length > 0 ? arr[0] : null;
    }

    /// <summary>
    /// 消耗钻石前确认;已设为不再提示时直接执行
    /// </summary>
    public void OpenDiamondTipUI(int _diamond, Action _callBack)
    {
        // With the tip turned off, no window is involved and the callback runs right away.
        if (!isNeedTipWhenDiamond)
        {
            if (_callBack != null) _callBack();
            return;
        }
        DiamondTipUI ui = GetMessageUI<DiamondTipUI>();
        if (ui == null)
        {
            Debug.LogError("can't find DiamondTipUI");
            return;
        }
        // The window is activated before Refresh, so the refresh runs on a visible object.
        ui.gameObject.SetActive(true);
        ui.Refresh(_diamond, _callBack);
    }

    /// <summary>
    /// 快捷购买成功后要执行的(只保留最近一次)
    /// </summary>
    protected Action quickBuyCallBack;

    protected void OnQuickBuySucces()
    {
        // The field is cleared before the callback runs, so a callback that starts another quick
        // buy keeps its new callback instead of losing it.
        Action callBack = quickBuyCallBack;
        quickBuyCallBack = null;
        if (callBack != null) callBack();
    }

    /// <summary>
    /// 材料不足时快捷购买 _info(数量即缺的数量),买成功后执行 _callBack
    /// </summary>
    public void OpenQuickBuyUI(EquipmentInfo _info, Action _callBack)
    {
        if (_info == null) return;
        // A newer request replaces any callback still waiting from an earlier one.
        quickBuyCallBack = _callBack;
        // Removing the handler before adding it keeps exactly one subscription, however many times
        // this is called.
        GameCenter.inventoryMng.QuickBuySuccesEvent -= OnQuickBuySucces;
        GameCenter.inventoryMng.QuickBuySuccesEvent += OnQuickBuySucces;
        List<EquipmentInfo> list = new List<EquipmentInfo>() { _info };
        // Without the confirm step the purchase is requested directly, and the callback still runs
        // when the success event fires.
        if (!GameCenter.inventoryMng.isNeedTipWhenQuickBuy)
        {
            GameCenter.inventoryMng.C2S_AskQuickBuy(list);
            return;
        }
        QuickBuyUI ui = GetMessageUI<QuickBuyUI>();
        if (ui == null)
        {
            Debug.LogError("can't find QuickBuyUI");
            return;
        }
        ui.gameObject.SetActive(true);
        ui.Refresh(list);
    }
    #endregion
}
