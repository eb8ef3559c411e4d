/*
 * A social window with three pages (friends, enemies, black list), plus a recommendation window
 * and its rows, all driven by GameCenter.newMyFriendMng. Awake asks the manager for data. OnOpen
 * wires the buttons. HandEvent subscribes the redraw methods to the manager's update events, so
 * each reply rebuilds the rows of a page. Clicking a row stores that entry in a page-specific
 * selection field and in myDeleteData, which the team, chat and delete buttons read later.
 * RecommendWnd copies the manager's recommendation dictionary into its recommendList, and
 * RecommandFriend fills one row and sends an add request for that player.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class MyFriendsWnd : GUIBase
{
    /// <summary>
    /// Null until RefreshMyFriend first runs, which OnOpen does. After that it refers to the
    /// manager's own list, so its Count is the live friend count that AddFriend checks.
    /// </summary>
    protected List<MyFriendsInfo> myFriendsList = null;
    /// <summary>
    /// Set only in OnCheckChange. AddFriend and DeleteResult switch on it to choose which list to
    /// check and which request to send.
    /// </summary>
    protected MyRelationType curRelationType;
    /// <summary>
    /// Friend rows keyed by list position. Rows are created on demand and reused. They are never
    /// removed, only hidden by HideAllDate, so the dictionary grows to the largest list size seen.
    /// </summary>
    private Dictionary<int, MyFriendItem> friendsAllItems = new Dictionary<int, MyFriendItem>();
    /// <summary>
    /// Base from which the manager's MyPraiseNum is subtracted for the remaining-praise label. For
    /// example, with 3 used the label reads "[b]7".
    /// </summary>
    protected int mainplayerpraiseNum = 10;
    private Dictionary<int, MyFriendSingle> enemyAllItems = new Dictionary<int, MyFriendSingle>();
    private Dictionary<int, BlackListSingle> blackListItems = new Dictionary<int, BlackListSingle>();
    public GameObject closeBtn;
    public UILabel praiseRemainderNum;
    public UILabel myselfPraiseNum;

    public GameObject friendObj;
    public UIGrid friendgrid;
    public GameObject enemyObj;
    public UIGrid enemygrid;
    public GameObject blackyObj;
    public UIGrid blackgrid;

    public UIToggle friendToggle;
    public UIToggle enemyToggle;
    public UIToggle blackToggle;
    public UIInput addInput;
    public UIButton addBtn;
    public UIButton fastAddBtn;
    public UIButton historyBtn;
    public UIButton teamBtn;
    public UISpriteEx teamBack;
    public UIButton chatBtn;
    public UISpriteEx chatBack;
    public UIButton transportBtn;
    public UISpriteEx transportBack;
    public UIButton delBtn;

    protected MyFriendsInfo myFriendsData;
    /// <summary>
    /// Target of the delete button. Row clicks and page switches set it. DeleteFriend only tests it
    /// for null, while DeleteResult reads the page-specific selection field.
    /// </summary>
    protected MyFriendsInfo myDeleteData;
    /// <summary>
    /// Copy of FriendsState for the selected friend. OnClickTeam and OnClickChat act only when it
    /// is true.
    /// </summary>
    protected bool stateData = false;
    protected MyFriendsInfo myEnemyData;

    protected List<MyFriendsInfo> blackList = null;
    protected MyFriendsInfo blackListData;

    /// <summary>
    /// Starts on the friend page with the other two panes hidden, matching the state OnCheckChange
    /// produces for the friend toggle.
    /// </summary>
    void Awake()
    {
        this.mutualExclusion = true;
        this.layer = GUIZLayer.NORMALWINDOW;
        if (this.friendObj != null)
        {
            friendObj.gameObject.SetActive(true);
        }
        if (this.enemyObj != null)
        {
            enemyObj.gameObject.SetActive(false);
        }
        if (this.blackyObj != null)
        {
            blackyObj.gameObject.SetActive(false);
        }
        // Requests only. The lists are filled when the manager raises the update events that
        // HandEvent binds to the redraw methods.
        GameCenter.newMyFriendMng.C2S_RequestFriends (MyFriendActionType.AskFriendsScene);
        GameCenter.newMyFriendMng.C2S_AskEnemyDate ();

    }
    protected override void OnOpen()
    {
        base.OnOpen();
        
        if (this.closeBtn != null)
        {
            // Assigning onClick replaces any earlier handler, so opening the window again does not
            // stack duplicate calls.
            UIEventListener.Get(this.closeBtn.gameObject).onClick = this.CloseWnd;
        }
        if (this.friendToggle != null)
        {
            // All three toggles share one handler, which works out the chosen page from their
            // values rather than from the clicked object.
            UIEventListener.Get(this.friendToggle.gameObject).onClick = this.OnCheckChange;
        }
        if (this.enemyToggle != null)
        {
            UIEventListener.Get(this.enemyToggle.gameObject).onClick = this.OnCheckChange;
        }
        if (this.blackToggle != null)
        {
            UIEventListener.Get(this.blackToggle.gameObject).onClick = this.OnCheckChange;
        }
        if (this.addBtn != null)
        {
            UIEventListener.Get(this.addBtn.gameObject).onClick = this.AddFriend;
        }
        if (this.fastAddBtn != null)
        {
            UIEventListener.Get(this.fastAddBtn.gameObject).onClick = this.FastAddFriends;
        }
        if (this.historyBtn != null)
        {
            UIEventListener.Get(this.historyBtn.gameObject).onClick = this.OnClickHistoryItem;
        }
        if (this.teamBtn != null)
        {
            UIEventListener.Get(this.teamBtn.gameObject).onClick = this.OnClickTeam;
        }
        if (this.chatBtn != null)
        {
            UIEventListener.Get(this.chatBtn.gameObject).onClick = this.OnClickChat;
        }
 
        if (this.delBtn != null)
        {
            UIEventListener.Get(this.delBtn.gameObject).onClick = this.DeleteFriend;
        }

        // Draws the friend rows at once from whatever the manager already holds.
        RefreshMyFriend();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        // Each handler added when _bind is true is removed when it is false. Keep the two branches
        // matched, or the manager will still call into this window after it closes.
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += RefreshMyFriend;
            // Runs after RefreshMyFriend on the same event, so the rows exist before displayFriend
            // may switch to the friend page.
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += displayFriend;
           
            GameCenter.newMyFriendMng.OnMyEnemyInfoUpdate += RefreshMyEnemy;
            // A team change redraws the friend page so the team button state can be rechecked for
            // the selected friend.
            GameCenter.teamMng.onTeammateUpdateEvent += RefreshMyFriend;
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate += RefreshBlackList;
        }
        else
        {
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= RefreshMyFriend;
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= displayFriend;
            
            GameCenter.newMyFriendMng.OnMyEnemyInfoUpdate -= RefreshMyEnemy;
            GameCenter.teamMng.onTeammateUpdateEvent -= RefreshMyFriend;
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate -= RefreshBlackList;
        }
    }

    void CloseWnd(GameObject _go)
    {
        // Also hides the recommendation and history windows, which this window opens over itself
        // through SwitchToUI.
        GameCenter.uIMng.HideGUI (GUIType.FRIEND);
        GameCenter.uIMng.HideGUI (GUIType.RECOMMENDFRIENDS);
        GameCenter.uIMng.HideGUI (GUIType.HISTORYITEMS);
    }

    void OnClickHistoryItem(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HISTORYITEMS, GUIType.FRIEND);
    }

    /// <summary>
    /// Resets every page with SetAllFalse, then activates the first toggle that is on, in the order
    /// friend, enemy, black list. Each branch points myDeleteData at that page's last selection so
    /// the delete button targets the visible page.
    /// </summary>
    void OnCheckChange(GameObject _go)
    {
        if (friendObj == null || enemyObj == null || blackToggle == null)
        {
            return;
        }

        SetAllFalse();
        if (friendToggle.value)
        {
            curRelationType = MyRelationType.FRIEND;
            // Restores the last clicked friend as the delete target before the redraw sends a
            // click to the first row.
            this.myDeleteData = this.myFriendsData;
            RefreshMyFriend();
            if (this.friendObj != null)
            {
                friendObj.gameObject.SetActive(true);
            }

        }
        else if (enemyToggle.value)
        {
            curRelationType = MyRelationType.ENEMY;
            this.myDeleteData = this.myEnemyData;
            if (this.enemyObj != null)
            {
                enemyObj.gameObject.SetActive(true);
            }

            // Enemies cannot be invited or chatted with from here, so both buttons lose their
            // colliders and turn gray. SetAllFalse re-enables them on the next switch.
            BoxCollider box1 = this.teamBtn.GetComponent<BoxCollider>();
            if (box1 != null)
            {
                box1.enabled = false;
            }
     
            BoxCollider box2 = this.chatBtn.GetComponent<BoxCollider>();
            if(box2!=null)
            {
                box2.enabled= false;
            }
            
            if (this.teamBack != null)
            {
                this.teamBack.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
            
            if (this.chatBack != null)
            {
                this.chatBack.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
            RefreshMyEnemy();
        }
        else if (blackToggle.value)
        {
            curRelationType = MyRelationType.BLACKLIST;
            this.myDeleteData = this.blackListData;
            if (this.blackyObj != null)
            {
                blackyObj.gameObject.SetActive(true);
            }
            
            // Fast-add is hidden only on the black-list page. SetAllFalse shows it again.
            if (this.fastAddBtn != null)
                this.fastAddBtn.gameObject.SetActive(false);
            
            BoxCollider box1 = this.teamBtn.GetComponent<BoxCollider>();
            if (box1 != null)
            {
                box1.enabled = false;
            }
            
            BoxCollider box2 = this.chatBtn.GetComponent<BoxCollider>();
            if(box2!=null)
            {
                box2.enabled= false;
            }
   

            if (this.teamBack != null)
            {
                this.teamBack.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
            
            if (this.chatBack != null)
            {
                this.chatBack.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
            RefreshBlackList();
        }
    }

    /// <summary>
    /// Puts the window back into its neutral state: all panes hidden, team and chat clickable with
    /// normal sprites, and fast-add visible. Callers then turn on exactly one page.
    /// </summary>
    void SetAllFalse()
    {
        if (friendObj != null)
        {
            friendObj.gameObject.SetActive(false);
        }
        if (enemyObj != null)
        {
            enemyObj.gameObject.SetActive(false);
        }
        if (blackyObj != null)
        {
            blackyObj.gameObject.SetActive(false);
        }
        BoxCollider box1 = this.teamBtn.GetComponent<BoxCollider>();
        if (box1 != null)
        {
            box1.enabled = true;
        }
        
        BoxCollider box2 = this.chatBtn.GetComponent<BoxCollider>();
        if (box2 != null)
        {
            box2.enabled = true;
        }
        
        if (this.fastAddBtn != null)
            this.fastAddBtn.gameObject.SetActive(true);

        if (this.teamBack != null)
        {
            this.teamBack.CurMaterialType = UISpriteEx.MaterialType.normal;
        }
        
        if (this.chatBack != null)
        {
            this.chatBack.CurMaterialType = UISpriteEx.MaterialType.normal;
        }
    }

    /// <summary>
    /// Runs only when an input field exists. On each page the add goes ahead only while the
    /// relevant list holds fewer than 50 entries; otherwise message 80 is shown. A name equal to an
    /// existing entry shows message 41 with that name and clears the input.
    /// </summary>
    void AddFriend(GameObject _go)
    {
  

        if (this.addInput != null)
        {
            string addInputStr = addInput.value;

            switch (curRelationType)
            {

                case MyRelationType.FRIEND:
                {

                    if (myFriendsList.Count < 50)
                    {
                        for (int i = 0; i < myFriendsList.Count; i++)
                        {
                            if (addInputStr == myFriendsList [i].FriendsName)
                            {
                                GameCenter.messageMng.AddClientMsg(41, new string[]{ addInputStr });
                                addInput.value = string.Empty;
                            }
                        }
                        // Entering your own name clears the field and returns before any request
                        // is sent.
                        if (addInputStr == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
                        {
                            addInput.value = string.Empty;
                            return;
                        }
                        // The friend and enemy pages both send a search-by-name add request. The
                        // black-list page instead sends C2S_AddBlackListForName.
                        GameCenter.newMyFriendMng.C2S_RequestAddSearch (addInputStr);
                        addInput.value = string.Empty;

                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg (80);
                    }
                    break;
                }
                case MyRelationType.ENEMY:
                {
                    if (myFriendsList.Count < 50)
                    {
                        for (int i = 0; i < myFriendsList.Count; i++)
                        {
                            if (addInputStr == myFriendsList [i].FriendsName)
                            {
                                GameCenter.messageMng.AddClientMsg(41, new string[]{ addInputStr });
                                addInput.value = string.Empty;
                            }
                        }
                        if (addInputStr == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
                        {
                            addInput.value = string.Empty;
                            return;
                        }
                        GameCenter.newMyFriendMng.C2S_RequestAddSearch (addInputStr);
                        addInput.value = string.Empty;
                        
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg (80);
                    }

                    break;
                }
                case MyRelationType.BLACKLIST:
                {
                    // blackList is set by RefreshBlackList, so this page must have been drawn
                    // before the count and names are checked.
                    if (blackList.Count < 50)
                    {
                        for (int i = 0; i < blackList.Count; i++)
                        {
                            if (addInputStr == blackList [i].BlackListName)
                            {
                                GameCenter.messageMng.AddClientMsg(41, new string[]{ addInputStr });
                                addInput.value = string.Empty;
                            }
                        }
                        if (addInputStr == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
                        {
                            addInput.value = string.Empty;
                            return;
                        }
                        GameCenter.newMyFriendMng.C2S_AddBlackListForName (addInputStr);
                        addInput.value = string.Empty;
                        
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg (80);
                    }
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Asks for recommendations first. The recommendation window then fills itself when
    /// OnRecommendFriendsUpdate fires.
    /// </summary>
    void FastAddFriends(GameObject _go)
    {
        GameCenter.newMyFriendMng.C2S_RequestFriends (MyFriendActionType.AskForRecommend);
        GameCenter.uIMng.SwitchToUI (GUIType.RECOMMENDFRIENDS, GUIType.FRIEND);
    }
    /// <summary>
    /// Does nothing with no selection. A friend whose state is true gets an invite and message 89;
    /// otherwise message 68 is shown.
    /// </summary>
    void OnClickTeam(GameObject _go)
    {
        if(myFriendsData!=null)
        {
            if (stateData)
            {
                GameCenter.teamMng.C2S_TeamInvite (myFriendsData.FriendsID);
                GameCenter.messageMng.AddClientMsg(89);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(68);
            }
        }

    }

    /// <summary>
    /// Opens a private chat addressed by the selected friend's name, or shows message 87 when their
    /// state is false.
    /// </summary>
    void OnClickChat(GameObject _go)
    {
        if(myFriendsData!=null)
        {
            if (stateData)
            {       
                GameCenter.chatMng.SelectChatTypeByPrivate(ChatInfo.Type.Private,myFriendsData.FriendsName);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(87);
            }
        }
    }
    /// <summary>
    /// Shows confirmation message 57 with two callbacks. The first runs DeleteResult and the second
    /// does nothing.
    /// </summary>
    void DeleteFriend(GameObject _go)
    {
        if (myDeleteData != null)
        {
            GameCenter.messageMng.AddClientMsg(57, delegate(object[] _objs)
                                              {
                DeleteResult();
            }, delegate(object[] _objs){
            });
        }
    }

    /// <summary>
    /// Maps the current page to an id and an action. Friend gives FriendsID with AskForDelFriend,
    /// enemy gives EnemyID with AskForDelRevenge, and black list gives BlackListID with
    /// DelBlackListForId. It returns null, which DeleteFriend's callback ignores.
    /// </summary>
    protected MessageST.MessDel DeleteResult()
    {
        // Holds 0 and AskForDelFriend if curRelationType matches none of the cases.
        ulong name = 0;
        MyFriendActionType type = MyFriendActionType.AskForDelFriend;
        switch (curRelationType)
        {
            case MyRelationType.FRIEND:
                name = this.myFriendsData.FriendsID;
                type = MyFriendActionType.AskForDelFriend;
                break;
            case MyRelationType.ENEMY:
                name = this.myEnemyData.EnemyID;
                type = MyFriendActionType.AskForDelRevenge;
                break;
            case MyRelationType.BLACKLIST:
                name = blackListData.BlackListID;
                type = MyFriendActionType.DelBlackListForId;
                break;
        }
        GameCenter.newMyFriendMng.C2S_RequestDelFriend(name, type); 
        return null;
    }

    /// <summary>
    /// Hides every row, updates both praise labels, sorts the manager's friend list in place and
    /// then shows one row for each entry.
    /// </summary>
    public void RefreshMyFriend()
    {
        HideAllDate();
        if (myselfPraiseNum != null)
        {
            myselfPraiseNum.text = "[b]" + GameCenter.newMyFriendMng.MyselfPraise.ToString();
        }
        if (praiseRemainderNum != null)
        {
            praiseRemainderNum.text = "[b]" + (mainplayerpraiseNum - GameCenter.newMyFriendMng.MyPraiseNum).ToString();
        }
        // Sorting in place also reorders the manager's list. Row i therefore always shows
        // myFriendsList[i].
        GameCenter.newMyFriendMng.myFriendsList.Sort (NewMyFriendsComparer.Instance);
        myFriendsList = GameCenter.newMyFriendMng.myFriendsList;
        // One row a friend, kept by position and reused; a click on it selects the friend (RefMyFriend).
        for (int i = 0; i < myFriendsList.Count; i++)
        {
            if (!friendsAllItems.ContainsKey(i))
            {
                GameObject row = UnityEngine.Object.Instantiate(exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_friend_p11")) as GameObject;
                row.transform.SetParent(friendgrid.transform, false);
                friendsAllItems[i] = row.GetComponent<MyFriendItem>();
            }
            friendsAllItems[i].gameObject.SetActive(true);
            friendsAllItems[i].FriendsSetData(myFriendsList[i], null);
            // The parameter carries the entry, which RefMyFriend reads back when the row is
            // clicked.
            UIEventListener.Get(friendsAllItems[i].friendsObj).parameter = myFriendsList[i];
            UIEventListener.Get(friendsAllItems[i].friendsObj).onClick = RefMyFriend;
        }
        // With at least one friend, sends OnClick to the first row. RequireReceiver makes Unity
        // log an error if no component there handles it.
        if (myFriendsList.Count != 0 && friendsAllItems.ContainsKey(0))
        {
            friendsAllItems [0].SendMessage ("OnClick", friendsAllItems [0].friendsObj, SendMessageOptions.RequireReceiver);
        }

        if (friendgrid != null)
        {
            friendgrid.Reposition();
        }
        // A redraw while the manager's state is DELETE shows message 91.
        if (GameCenter.newMyFriendMng.OperationState == OperationStateType.DELETE)
        {
            GameCenter.messageMng.AddClientMsg (91);
        }
    }

    /// <summary>
    /// Handles a click on a friend row. If the friend is already in TeammatesDic, the team button
    /// is disabled and grayed; otherwise it is enabled. The entry then becomes the friend
    /// selection, the delete target and the source of stateData.
    /// </summary>
    public void RefMyFriend(GameObject go)
    {
        // The "as" cast yields null if the parameter is not a MyFriendsInfo.
        MyFriendsInfo _info = UIEventListener.Get (go).parameter as MyFriendsInfo;
        if (GameCenter.teamMng.TeammatesDic.ContainsKey(_info.FriendsID))
        {
            BoxCollider box = this.teamBtn.GetComponent<BoxCollider>();
            if(box!=null)
            {
                box.enabled= false;
            }
            teamBack.CurMaterialType = UISpriteEx.MaterialType.Gray;
        }
        else
        {
            BoxCollider box = this.teamBtn.GetComponent<BoxCollider>();
            if(box!=null)
            {
                box.enabled= true;
            }
            teamBack.CurMaterialType = UISpriteEx.MaterialType.normal;
        }
        myFriendsData = _info;
        this.myDeleteData = _info ;
        stateData = _info.FriendsState;
    }
    private void HideAllDate()
    {
        foreach (MyFriendItem item in friendsAllItems.Values)
        {
            item.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// After a friend ADD, turns the friend toggle on and the enemy toggle off. It then sends
    /// OnClick to the toggle so the listener bound in OnOpen runs OnCheckChange and shows the
    /// friend page.
    /// </summary>
    void displayFriend()
    {
        if(GameCenter.newMyFriendMng.OperationState == OperationStateType.ADD)
        {
            this.friendToggle.value = true;
            this.enemyToggle.value = false;
            this.friendToggle.SendMessage ("OnClick", this.friendToggle, SendMessageOptions.RequireReceiver);
        }

    }
    //****enemy********
    public void RefreshMyEnemy()
    {
        // Follows the friend redraw but reads the manager's myEnemyList directly. It has no
        // remaining-praise label and no automatic first-row click.
        HideAllMyEnemDate();

        if (myselfPraiseNum != null)
        {
            myselfPraiseNum.text = "[b]" + GameCenter.newMyFriendMng.MyselfPraise.ToString();
        }

        GameCenter.newMyFriendMng.myEnemyList.Sort (NewMyEnemyComparer.Instance);
        // One row an enemy, kept by position and reused; a click on it selects the enemy (RefMyEnemy).
        for (int i = 0; i < GameCenter.newMyFriendMng.myEnemyList.Count; i++)
        {
            if (!enemyAllItems.ContainsKey(i))
            {
                GameObject row = UnityEngine.Object.Instantiate(exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_enemy_p11")) as GameObject;
                row.transform.SetParent(enemygrid.transform, false);
                enemyAllItems[i] = row.GetComponent<MyFriendSingle>();
            }
            enemyAllItems[i].gameObject.SetActive(true);
            enemyAllItems[i].EnemySetData(GameCenter.newMyFriendMng.myEnemyList[i], null);
            // Here the parameter and click handler sit on the row object itself, not on a child
            // object as in the friend rows.
            UIEventListener.Get(enemyAllItems[i].gameObject).parameter = GameCenter.newMyFriendMng.myEnemyList[i];
            UIEventListener.Get(enemyAllItems[i].gameObject).onClick = RefMyEnemy;
        }

        if (enemygrid != null)
        {
            enemygrid.Reposition ();
        }
    }
    /// <summary>
    /// Stores the clicked enemy both as the enemy selection, which DeleteResult uses, and as the
    /// delete target.
    /// </summary>
    public void RefMyEnemy(GameObject go)
    {
        MyFriendsInfo _info = UIEventListener.Get (go).parameter as MyFriendsInfo;
        myEnemyData = _info;
        this.myDeleteData = _info;
    }
    private void HideAllMyEnemDate()
    {
        foreach (MyFriendSingle item in enemyAllItems.Values)
        {
            item.gameObject.SetActive(false);
        }
    }

    //****blackyrelation********
    public void RefreshBlackList()
    {
        // Same row reuse as the other pages. It keeps a reference to the manager's blackList,
        // which AddFriend uses for its count and name checks.
        HideBlackListDate();
        if (myselfPraiseNum != null)
        {
            myselfPraiseNum.text = "[b]" + GameCenter.newMyFriendMng.MyselfPraise.ToString();
        }
        blackList = GameCenter.newMyFriendMng.blackList;
        // One row a black-listed player, kept by position and reused; a click on it selects the player (RefBlackList).
        for (int i = 0; i < blackList.Count; i++)
        {
            if (!blackListItems.ContainsKey(i))
            {
                GameObject row = UnityEngine.Object.Instantiate(exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_blacklist_p11")) as GameObject;
                row.transform.SetParent(blackgrid.transform, false);
                blackListItems[i] = row.GetComponent<BlackListSingle>();
            }
            blackListItems[i].gameObject.SetActive(true);
            blackListItems[i].BlackListSetData(blackList[i], null);
            UIEventListener.Get(blackListItems[i].gameObject).parameter = blackList[i];
            UIEventListener.Get(blackListItems[i].gameObject).onClick = RefBlackList;
        }
    }

    public void RefBlackList(GameObject go)
    {
        // The "as" cast yields null if the row's parameter is not a MyFriendsInfo.
        MyFriendsInfo myFriendData = UIEventListener.Get (go).parameter as MyFriendsInfo;

        this.blackListData =  myFriendData;
        this.myDeleteData =  myFriendData;

    }
    /// <summary>
    /// Hides rows without removing them, so they stay in blackListItems for reuse by position.
    /// </summary>
    private void HideBlackListDate()
    {
        foreach (BlackListSingle item in blackListItems.Values)
        {
            item.gameObject.SetActive(false);
        }
    }
}

/// <summary>
/// One row of the recommendation list, showing a suggested player and an add button.
/// </summary>
public class RecommandFriend : MonoBehaviour {

    public UISpriteEx icon;
    public UILabel prop;
    public UILabel userName;
    public UILabel vip;
    public UILabel lv;
    public UILabel gs;
    public GameObject addBtn;

    /// <summary>
    /// Each label gets a "[b]" prefix. The head icon and class name come from the player config
    /// looked up by recommendFriendsProp; if no config is found, an error is logged and those two
    /// fields keep their old values.
    /// </summary>
    public void ReconmendSetData(RecommendData info)
    {
        if (userName != null)
        {
            userName.text ="[b]" + info.recommendFriendsName;
        }
        if (lv != null)
        {
            lv.text ="[b]" + info.recommendFriendsLev.ToString();
        }
        if (vip != null)
        {
            vip.text = "[b]" + info.recommendFriendsVip;
        }
        if (gs != null)
        {
            gs.text = "[b]" + info.recommendFriendsGS;
        }
        PlayerConfig roleConfig = ConfigMng.Instance.GetPlayerConfig(info.recommendFriendsProp);
        if (roleConfig != null)
        {
            if (icon != null)
            {
                icon.spriteName = roleConfig.res_head_Icon;
            }
            if (prop != null)
            {
                prop.text ="[b]" + roleConfig.name;
            }
        }
        else
        {
            Debug.LogError("角色表中找不到id为："+info.recommendFriendsProp+" 的配置");
        }

        // The lambda captures info, so each row requests its own player's id. Rebinding replaces
        // the handler left by earlier data.
        UIEventListener.Get (addBtn.gameObject).onClick = (GameObject x)=>{
            // The limit is read from the manager's list at click time, not when the row was
            // filled.
            if (GameCenter.newMyFriendMng.myFriendsList.Count < 50)
                {
                    GameCenter.newMyFriendMng.C2S_RequestAddFriend (info.recommendFriendsID);
                    
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg (80);
                }
        };


    }
    /// <summary>
    /// Instantiates the row prefab under _parent and adds the component if the prefab lacks it,
    /// then fills the row.
    /// </summary>
    public static RecommandFriend CreateNewReconmend(RecommendData info, Transform _parent)
    {
        GameObject singleObj = null;
        UnityEngine.Object obj = exResources.GetResource(ResourceType.GUI,"Friend_pane/Single_friend_p11");
        singleObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        obj = null;
        // Passing false keeps the prefab's local position, rotation and scale relative to the new
        // parent.
        singleObj.transform.SetParent(_parent, false);
        singleObj.SetActive(true);
        RecommandFriend singleScript = singleObj.GetComponent<RecommandFriend>();
        if (singleScript == null)
        {
            singleScript = singleObj.AddComponent<RecommandFriend>();
        }
        singleScript.ReconmendSetData(info);
        
        return singleScript;
    }
}
/// <summary>
/// A popup listing recommended players, opened by MyFriendsWnd's fast-add button.
/// </summary>
public class RecommendWnd : GUIBase
{

    protected GameObject go ;
    public GameObject closeRecomnendBtn;
    public UIButton refreshBtn;
    public UIButton addAllBtn;
    public GameObject noFriend;

    public UIGrid recomFriendgrid;
    private Dictionary<int, MyFriendSingle> recommendAllItems = new Dictionary<int, MyFriendSingle>();

    void Awake()
    {

        this.mutualExclusion = true;
        // Its layer number is one higher than MyFriendsWnd's NORMALWINDOW.
        layer = GUIZLayer.NORMALWINDOW+1;

        // Buttons are wired once in Awake, unlike MyFriendsWnd, which wires its buttons on every
        // open.
        if (this.closeRecomnendBtn != null)
        {
            UIEventListener.Get(this.closeRecomnendBtn.gameObject).onClick = this.CloseRecommendWnd;
        }
        if (this.refreshBtn!=null)
        {
            UIEventListener.Get(this.refreshBtn.gameObject).onClick = this.RefreshRecommend;
        }
        if (this.addAllBtn != null)
        {
            UIEventListener.Get(this.addAllBtn.gameObject).onClick = this.AddAllRecommend;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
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
            GameCenter.newMyFriendMng.OnRecommendFriendsUpdate += RefreshRecommendFriend;
            // A change to the friend list also rebuilds recommendList.
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += RefreshRecommendFriend;

        }
        else
        {
            GameCenter.newMyFriendMng.OnRecommendFriendsUpdate -= RefreshRecommendFriend;
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= RefreshRecommendFriend;
        }
    }

    void CloseRecommendWnd(GameObject _go)
    {   
        // Only forgets the tracked rows. Clear does not destroy their game objects.
        recommendAllItems.Clear ();
        GameCenter.uIMng.HideGUI (GUIType.RECOMMENDFRIENDS);
    }
    void RefreshRecommend(GameObject _go)
    {
    }


    /// <summary>
    /// Below 50 friends, sends an add request for each non-null entry in recommendList and then
    /// empties the manager's recommendFriendsDic. At 50 or more, message 80 is shown and nothing is
    /// sent.
    /// </summary>
    void AddAllRecommend(GameObject _go)
    {
        if (GameCenter.newMyFriendMng.myFriendsList.Count < 50)
        {
            foreach (RecommendData info in GameCenter.newMyFriendMng.recommendList)
            {
                if (info != null)
                {
                    GameCenter.newMyFriendMng.C2S_RequestAddFriend (info.recommendFriendsID);
                }
            }
            GameCenter.newMyFriendMng.recommendFriendsDic.Clear ();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(80);
        }

    }

    /// <summary>
    /// Hides the rows, rebuilds the manager's recommendList from RecommendFriendsDic and shows the
    /// noFriend marker when that list comes out empty.
    /// </summary>
    public void RefreshRecommendFriend()
    {

        HideAllDate();
        FDictionary recomendData = GameCenter.newMyFriendMng.RecommendFriendsDic;
        // Clearing first stops entries from piling up across repeated refreshes.
        GameCenter.newMyFriendMng.recommendList.Clear();

        foreach (object _key in recomendData.Keys)
        {
            // An entry that is not RecommendData becomes null in the list. AddAllRecommend skips
            // such entries.
            GameCenter.newMyFriendMng.recommendList.Add(recomendData[_key] as RecommendData);
        }
        if (GameCenter.newMyFriendMng.recommendList.Count == 0)
        {
            if (noFriend != null)
            {
                noFriend.SetActive(true);
            }
        }
	}
    /// <summary>
    /// Hides tracked rows without removing them from recommendAllItems.
    /// </summary>
    private void HideAllDate()
    {
        foreach (MyFriendSingle item in recommendAllItems.Values)
        {
            item.gameObject.SetActive(false);
        }
    }
}
