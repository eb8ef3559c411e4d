/*
 * Plays the scrolling horn message strip for one horn type, reading its queue from the chat
 * manager's horn dictionary. Board shows the front message and sets up the position tween: system
 * messages stay in place, and player messages scroll across the panel. IsEnd hides the label and
 * asks the manager to drop the front entry. Awake must run before Board so that the label's
 * resting x is known.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatHornUI : MonoBehaviour
{
    public ChatInfo.ChatHornType chatHornType;
    public UILabel boardLabel;
    public TweenPosition position;
    public UIPanel panel;

    protected float boardLabelx;

    /// <summary>
    /// An absent key yields a new empty list, so callers see a Count of 0 rather than a missing
    /// entry.
    /// </summary>
    protected List<ChatInfo> InfoList
    {
        get
        {
            if (GameCenter.chatMng.hornDic.ContainsKey(chatHornType))
            {
                return GameCenter.chatMng.hornDic[chatHornType];
            }
            return new List<ChatInfo>();
        }
    }

    void Awake()
    {
        boardLabelx = boardLabel.transform.localPosition.x;
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    public void Board()
    {
        if (InfoList.Count > 0)
        {
            boardLabel.gameObject.SetActive(true);
            boardLabel.text = InfoList[0].ChatContentName;
            if (InfoList[0].HornType == ChatInfo.ChatHornType.SystemHorn)
            {
                // A system message stays up for 2 seconds when others are waiting behind it, and
                // for 5 otherwise.
                int duration = InfoList.Count > 1 ? 2 : 5;
                position.duration = duration;
                SetSystemHornEndPosition();
                position.ResetToBeginning();
                position.PlayForward();
            }
            else if (InfoList[0].HornType == ChatInfo.ChatHornType.PlayerHorn)
            {
                position.duration = 10;
                SetPlayerHornEndPosition();
                position.ResetToBeginning();
                position.PlayForward();
            }
        }
        else
        {
            GameCenter.chatMng.DeleteOneHornInfo(chatHornType);
        }
    }

    public void IsEnd()
    {
        boardLabel.gameObject.SetActive(false);
        GameCenter.chatMng.DeleteOneHornInfo(chatHornType);
    }

    protected void SetSystemHornEndPosition()
    {
        Vector3 old = boardLabel.transform.localPosition;
        position.from = new Vector3(boardLabelx, old.y, old.z);
        position.to = new Vector3(boardLabelx, old.y, old.z);
    }

    protected void SetPlayerHornEndPosition()
    {
        Vector3 old = boardLabel.transform.localPosition;
        Bounds boudns = NGUIMath.CalculateRelativeWidgetBounds(boardLabel.transform);
        position.from = new Vector3(200, old.y, old.z);
        // The tween ends left of the resting x by the label width plus the panel view width. With
        // resting x 0, width 300 and view 400, it runs from 200 to -700.
        position.to = new Vector3(boardLabelx - boudns.size.x - panel.GetViewSize().x, old.y, old.z);
    }
}
