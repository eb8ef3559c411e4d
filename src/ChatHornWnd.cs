/*
 * Top-layer window that keeps the system and player horn strips in step with the chat manager's
 * horn queues. It boards both types when it opens. While its events are bound, it re-boards a type
 * whenever the manager reports an added or deleted horn entry.
 */
using UnityEngine;

public class ChatHornWnd : GUIBase
{
    public ChatHornUI systemHorn;
    public ChatHornUI playerHorn;

    void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TOPWINDOW;
    }

    void OnEnable()
    {
        
    }

    void OnDisable()
    {
        // Unhooks here as well as in HandEvent, so a disabled window gets no horn callbacks;
        // removing a handler that is not attached does nothing in C#.
        GameCenter.chatMng.AfterDeleteOneHornInfoEvent -= BoardMessege;
        GameCenter.chatMng.SendOneHornInfoEvent -= BoardMessege;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        BoardMessege(ChatInfo.ChatHornType.PlayerHorn);
        BoardMessege(ChatInfo.ChatHornType.SystemHorn);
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
            GameCenter.chatMng.SendOneHornInfoEvent += BoardMessege;
            GameCenter.chatMng.AfterDeleteOneHornInfoEvent += BoardMessege;
        }
        else
        {
            GameCenter.chatMng.SendOneHornInfoEvent -= BoardMessege;
            GameCenter.chatMng.AfterDeleteOneHornInfoEvent -= BoardMessege;
        }
    }

    protected void BoardMessege(ChatInfo.ChatHornType _type)
    {
        int chatCount = 0;
        if (GameCenter.chatMng.hornDic.ContainsKey(_type))
        {
            chatCount = GameCenter.chatMng.hornDic[_type].Count;
        }
        if (_type == ChatInfo.ChatHornType.SystemHorn)
        {
            Borard(systemHorn, chatCount);
        }
        if (_type == ChatInfo.ChatHornType.PlayerHorn)
        {
            Borard(playerHorn, chatCount);
        }
    }

    protected void Borard(ChatHornUI _ui, int _chatCout)
    {
        if (_ui != null)
        {
            // A zero count hides the strip and skips Board, so an empty queue is never played.
            _ui.gameObject.SetActive(_chatCout > 0);
            if (_ui.gameObject.activeSelf)
            {
                _ui.Board();
            }
        }
    }
}
