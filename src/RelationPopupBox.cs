/*
 * Runs a relation action popup: up to seven child buttons (view, delete, chat, add friend,
 * blacklist, enemy, team invite) are wired once in Awake. On each OnEnable it moves the buttons
 * that fit GameCenter.newMyFriendMng.CurRelationType under the grid and shows them, and parks the
 * rest hidden under the popup. Each handler reads the currently selected friend, enemy or
 * blacklist entry from that manager and sends the matching request, and most then hide the popup.
 * Fewer than seven children disables both the wiring and the layout.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RelationPopupBox : MonoBehaviour {

    public UIGrid grid;

    protected ActorInfo actorInfo;
    /// <summary>
    /// Order matters: index 0 view, 1 delete, 2 chat, 3 add friend, 4 blacklist, 5 enemy, 6 team
    /// invite.
    /// </summary>
    public List<GameObject> childs = new List<GameObject>();

    // Use this for initialization
    private void Awake()
    {
        // Handlers are added with += only here, so they attach once for the component's lifetime
        // rather than on each enable.
        if (childs.Count >= 7)
        {
            UIEventListener.Get(childs[0]).onClick += LookOther;
            UIEventListener.Get(childs[1]).onClick += DeletOther;
            UIEventListener.Get(childs[2]).onClick += ChatOther;
            UIEventListener.Get(childs[3]).onClick += AddFriend;
            UIEventListener.Get(childs[4]).onClick += AddBlack;
            UIEventListener.Get(childs[5]).onClick += AddEnemy;
            UIEventListener.Get(childs[6]).onClick += TeamInvit;
        }
    }

    private void OnEnable()
    {
        if (childs.Count >= 7)
        {
            // All children are first reparented out and hidden, so buttons from the previous
            // relation type never linger in the grid.
            for (int i = 0; i < childs.Count; i++)
            {
                SetActiveOut(childs[i]);
            }
            switch (GameCenter.newMyFriendMng.CurRelationType)
            {
                // A friend gets six actions (everything but add friend). Enemy and blacklist
                // entries get four each, with add friend in place of chat and team, and enemy and
                // blacklist excluding each other.
                case MyRelationType.FRIEND:
                    SetActiveIn(childs[0]);
                    SetActiveIn(childs[2]);
                    SetActiveIn(childs[6]);
                    SetActiveIn(childs[4]);
                    SetActiveIn(childs[5]);
                    SetActiveIn(childs[1]);
                    break;
                case MyRelationType.ENEMY:
                    SetActiveIn(childs[0]);
                    SetActiveIn(childs[3]);
                    SetActiveIn(childs[4]);
                    SetActiveIn(childs[1]);
                    break;
                case MyRelationType.BLACKLIST:
                    SetActiveIn(childs[0]);
                    SetActiveIn(childs[3]);
                    SetActiveIn(childs[5]);
                    SetActiveIn(childs[1]);
                    break;
                default:
                    Debug.LogError("Error");
                    break;
            }
            // Reposition runs after the reparenting so the grid lays out only the buttons now
            // under it.
            if (grid != null)
                grid.Reposition();
        }
    }

    private void SetActiveIn(GameObject gg)
    {
        // grid is used here without a null check, so it must be assigned whenever the children are
        // shown. Passing false keeps the button's local position, rotation and scale.
        gg.transform.SetParent(grid.transform, false);
        gg.SetActive(true);
    }

    private void SetActiveOut(GameObject gg)
    {
        gg.transform.SetParent(transform, false);
        gg.SetActive(false);
    }

    // 查看关系人
    private void LookOther(GameObject gg)
    {
        // The target id comes from the type of the enclosing SubWnd rather than CurRelationType.
        // An unmatched type leaves temp at 0, which is still passed to the preview request.
        SubWnd soub = gameObject.GetComponentInParent<SubWnd>();
        if (soub == null)
        {
            Debug.LogError("Method----->LookOther:subWnd is null");
            return;
        }
        UInt64 temp = 0;
        switch (soub.type)
        {
            case SubGUIType.FRIENDS:
                temp = GameCenter.newMyFriendMng.CurFriend.FriendsID;
                break;
            case SubGUIType.ENEMY:
                temp = GameCenter.newMyFriendMng.CurEnemy.EnemyID;
                break;
            case SubGUIType.BLACKLIST:
                temp = GameCenter.newMyFriendMng.CurBlack.BlackListID;
                break;
            default:
                Debug.LogError("wrong subwnd type!");
                break;
        }
        GameCenter.previewManager.C2S_AskOPCPreview(temp);
        GameCenter.uIMng.SwitchToUI(GUIType.PREVIEWOTHERS, GUIType.FRIEND);
        gameObject.SetActive(false);
    }

    // 删除关系人
    private void DeletOther(GameObject gg)
    {
        // The three checks are mutually exclusive. Each list sends its own MyFriendActionType with
        // the matching id, and the popup stays open afterwards.
        if (GameCenter.newMyFriendMng.CurRelationType == MyRelationType.FRIEND)
            GameCenter.newMyFriendMng.C2S_RequestDelFriend(GameCenter.newMyFriendMng.CurFriend.FriendsID, MyFriendActionType.AskForDelFriend);
        if (GameCenter.newMyFriendMng.CurRelationType == MyRelationType.ENEMY)
            GameCenter.newMyFriendMng.C2S_RequestDelFriend(GameCenter.newMyFriendMng.CurEnemy.EnemyID, MyFriendActionType.AskForDelRevenge);
        if (GameCenter.newMyFriendMng.CurRelationType == MyRelationType.BLACKLIST)
            GameCenter.newMyFriendMng.C2S_RequestDelFriend(GameCenter.newMyFriendMng.CurBlack.BlackListID, MyFriendActionType.DelBlackListForId);
    }

    // 聊天
    private void ChatOther(GameObject gg)
    {
        // With no current friend nothing happens and the popup stays open. Otherwise an online
        // friend (FriendsState true) opens private chat by name, an offline one shows client
        // message 87, and the popup closes.
        if (GameCenter.newMyFriendMng.CurFriend != null)
        {
            if (GameCenter.newMyFriendMng.CurFriend.FriendsState)
            {
                GameCenter.chatMng.SelectChatTypeByPrivate(ChatInfo.Type.Private, GameCenter.newMyFriendMng.CurFriend.FriendsName);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(87);
            }
            gameObject.SetActive(false);
        }
    }

    // 添加友人
    private void AddFriend(GameObject gg)
    {
        // Only enemy and blacklist entries send a request. From the friend list this just closes
        // the popup.
        if (GameCenter.newMyFriendMng.CurRelationType == MyRelationType.ENEMY)
            GameCenter.newMyFriendMng.C2S_RequestAddFriend(GameCenter.newMyFriendMng.CurEnemy.EnemyID);
        if (GameCenter.newMyFriendMng.CurRelationType == MyRelationType.BLACKLIST)
            GameCenter.newMyFriendMng.C2S_RequestAddFriend(GameCenter.newMyFriendMng.CurBlack.BlackListID);
        gameObject.SetActive(false);
    }

    // 添加仇人
    private void AddEnemy(GameObject gg)
    {
        if (GameCenter.newMyFriendMng.CurRelationType == MyRelationType.FRIEND)
            GameCenter.newMyFriendMng.C2S_AskAddEnemy(GameCenter.newMyFriendMng.CurFriend.FriendsID);
        if (GameCenter.newMyFriendMng.CurRelationType == MyRelationType.BLACKLIST)
            GameCenter.newMyFriendMng.C2S_AskAddEnemy(GameCenter.newMyFriendMng.CurBlack.BlackListID);
        gameObject.SetActive(false);
    }

    // 添加黑名单
    private void AddBlack(GameObject gg)
    {
        if (GameCenter.newMyFriendMng.CurRelationType == MyRelationType.FRIEND)
            GameCenter.newMyFriendMng.C2S_AddBlackListForId(GameCenter.newMyFriendMng.CurFriend.FriendsID);
        if (GameCenter.newMyFriendMng.CurRelationType == MyRelationType.ENEMY)
            GameCenter.newMyFriendMng.C2S_AddBlackListForId(GameCenter.newMyFriendMng.CurEnemy.EnemyID);
        gameObject.SetActive(false);
    }

    private void TeamInvit(GameObject gg)
    {
        // A team member who is not the leader gets client message 24 and no request.
        if (GameCenter.teamMng.isInTeam && !GameCenter.teamMng.isLeader)
        {
            GameCenter.messageMng.AddClientMsg(24);
            return;
        }

        // A friend found in the scene who is already in a team is asked to be joined, or message
        // 98 is shown if the player has a team too. Otherwise, including when the friend is not in
        // the scene, an invite is sent. The popup is not closed here.
        var temp = GameCenter.sceneMng.GetOPCInfo(GameCenter.newMyFriendMng.CurFriend.FriendsID);
        if (temp != null)
        {
            if (temp.IsInTeam)
            {
                if (GameCenter.teamMng.isInTeam)
                {
                    GameCenter.messageMng.AddClientMsg(98);
                }
                else
                    GameCenter.teamMng.C2S_TeamJoin(GameCenter.newMyFriendMng.CurFriend.FriendsID);
            }
            else
                GameCenter.teamMng.C2S_TeamInvite(GameCenter.newMyFriendMng.CurFriend.FriendsID);
        }
        else
            GameCenter.teamMng.C2S_TeamInvite(GameCenter.newMyFriendMng.CurFriend.FriendsID);
    }
}
