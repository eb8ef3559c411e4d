/*
 * Keeps the target of a player context menu in static fields, so that static openers can pass it
 * to the window instance the UI manager creates. Each OpenMenuBy* method goes through Open, which
 * stores the id, name and position and then asks for the CHECKMENU GUI; OnOpen reads the stored
 * values back. Each button sends one request for the stored target and then closes the menu.
 */
using UnityEngine;

/// <summary>
/// 查看他人菜单：从排行榜、公会成员、聊天头像打开，可查看、私聊、加好友、邀请组队。
/// 目标记在静态字段里，窗口打开时读取。
/// </summary>
public class CheckMenuWnd : GUIBase
{
    public GameObject menu;
    public UILabel nameLab;
    public GameObject lookBtn;
    public GameObject chatBtn;
    public GameObject friendBtn;
    public GameObject teamBtn;
    public GameObject closeBtn;

    /// <summary>
    /// These are static because Open runs before any window instance exists; a later Open
    /// overwrites the previous target.
    /// </summary>
    protected static ulong targetID;
    protected static string targetName = string.Empty;
    protected static Vector3 menuPos = Vector3.zero;

    public static void OpenMenuByRankingWnd(RankingInfo _info, Vector3 _pos)
    {
        Open((ulong)_info.RankID, _info.RankName, _pos);
    }

    public static void OpenMenuByGuildWnd(GuildMemberData _data, MonoBehaviour _from)
    {
        // The guild path passes no position, so the menu is placed at local Vector3.zero.
        Open((ulong)_data.memberID, _data.memberName, Vector3.zero);
    }

    public static void OpenMenuByChatWnd(ulong _id, string _name, int _camp, Vector3 _pos)
    {
        Open(_id, _name, _pos);
    }

    protected static void Open(ulong _id, string _name, Vector3 _pos)
    {
        targetID = _id;
        targetName = _name;
        menuPos = _pos;
        // The fields are set before GenGUI, so the window shows the new target when it opens.
        GameCenter.uIMng.GenGUI(GUIType.CHECKMENU, true);
    }

    void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TOPWINDOW;
        if (lookBtn != null) UIEventListener.Get(lookBtn).onClick = OnClickLook;
        if (chatBtn != null) UIEventListener.Get(chatBtn).onClick = OnClickChat;
        if (friendBtn != null) UIEventListener.Get(friendBtn).onClick = OnClickFriend;
        if (teamBtn != null) UIEventListener.Get(teamBtn).onClick = OnClickTeam;
        if (closeBtn != null) UIEventListener.Get(closeBtn).onClick = TryClose;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (menu != null) menu.transform.localPosition = menuPos;
        if (nameLab != null) nameLab.text = targetName;
    }

    void OnClickLook(GameObject _go)
    {
        // The preview request goes out before the preview window is created, and then this menu
        // closes.
        GameCenter.previewManager.C2S_AskOPCPreview(targetID);
        GameCenter.uIMng.GenGUI(GUIType.PREVIEWOTHERS, true);
        TryClose();
    }

    void OnClickChat(GameObject _go)
    {
        GameCenter.chatMng.SelectChatTypeByPrivate(ChatInfo.Type.Private, targetName);
        TryClose();
    }

    void OnClickFriend(GameObject _go)
    {
        GameCenter.newMyFriendMng.C2S_RequestAddFriend(targetID);
        TryClose();
    }

    void OnClickTeam(GameObject _go)
    {
        GameCenter.teamMng.C2S_TeamInvite(targetID);
        TryClose();
    }
}
