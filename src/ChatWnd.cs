using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chat window (GUIType.CHAT): channel tabs select the chat type through ChatMng.SelectChatType, the lines of the
/// selected channel (or of the private talk with ChatMng.privetePlayerName, set by SelectChatTypeByPrivate) are shown one ChatContentUI a line,
/// a new line of that channel is added as it arrives, and the input is sent through ChatMng.SendChatContent.
/// </summary>
public class ChatWnd : GUIBase
{
    public GameObject closeBtn;
    public UIToggle[] channelToggles;
    /// <summary> the chat type of each tab, in the order of channelToggles </summary>
    public ChatInfo.Type[] channelTypes;
    public UIGrid grid;
    public ChatContentUI linePrefab;
    public UIInput input;
    public GameObject sendBtn;

    private List<ChatContentUI> lines = new List<ChatContentUI>();

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = TryClose;
        }
        for (int i = 0; i < channelToggles.Length; i++)
        {
            UIEventListener.Get(channelToggles[i].gameObject).onClick = OnClickChannel;
        }
        if (sendBtn != null)
        {
            UIEventListener.Get(sendBtn).onClick = OnClickSend;
        }
    }

    /// <summary>
    /// Opened by another function (ChatMng.SelectChatTypeByAnotherFun/ByPrivate), the channel comes from there;
    /// otherwise the window opens on the last selected channel.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        if (!GameCenter.chatMng.IsSelectByAnotherFun)
        {
            GameCenter.chatMng.SelectChatType(GameCenter.chatMng.NewCharType);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.chatMng.InitCloseWnd();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.chatMng.SelectChatTypeEvent += OnSelectChatType;
            GameCenter.chatMng.PrivateChatEvent += OnPrivateChat;
            GameCenter.chatMng.ChatInfoEvent += OnChatInfo;
        }
        else
        {
            GameCenter.chatMng.SelectChatTypeEvent -= OnSelectChatType;
            GameCenter.chatMng.PrivateChatEvent -= OnPrivateChat;
            GameCenter.chatMng.ChatInfoEvent -= OnChatInfo;
        }
    }

    void OnClickChannel(GameObject _go)
    {
        for (int i = 0; i < channelToggles.Length; i++)
        {
            if (channelToggles[i].gameObject == _go)
            {
                GameCenter.chatMng.SelectChatType((int)channelTypes[i]);
            }
        }
    }

    void OnSelectChatType(int _type)
    {
        for (int i = 0; i < channelToggles.Length; i++)
        {
            if ((int)channelTypes[i] == _type)
            {
                channelToggles[i].value = true;
            }
        }
        Refresh();
    }

    void OnPrivateChat(string _name)
    {
        Refresh();
    }

    void OnChatInfo(ChatInfo _info)
    {
        Refresh();
    }

    void OnClickSend(GameObject _go)
    {
        string receiveName = GameCenter.chatMng.CurChatType == ChatInfo.Type.Private ? GameCenter.chatMng.privetePlayerName : string.Empty;
        if (GameCenter.chatMng.SendChatContent(input.value, (int)GameCenter.chatMng.CurChatType, receiveName))
        {
            input.value = string.Empty;
        }
    }

    /// <summary>
    /// The lines of the current channel; a private talk is kept under "other|me" (ChatMng.UpdateChatContent).
    /// </summary>
    void Refresh()
    {
        List<ChatInfo> list = GameCenter.chatMng.CurChatType == ChatInfo.Type.Private
            ? GameCenter.chatMng.GetPrivateInfoList(GameCenter.chatMng.privetePlayerName + "|" + GameCenter.mainPlayerMng.MainPlayerInfo.Name)
            : GameCenter.chatMng.GetInfoList((int)GameCenter.chatMng.CurChatType);
        for (int i = 0; i < lines.Count; i++)
        {
            lines[i].gameObject.SetActive(i < list.Count);
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (i >= lines.Count)
            {
                ChatContentUI line = Instantiate(linePrefab) as ChatContentUI;
                line.transform.parent = grid.transform;
                line.transform.localPosition = Vector3.zero;
                line.transform.localScale = Vector3.one;
                lines.Add(line);
            }
            lines[i].gameObject.SetActive(true);
            lines[i].ShowContent(list[i]);
        }
        grid.Reposition();
    }
}
