/*
 * Team ready window for a battlefield. It lists the current teammates as DGMatchPlayerUI entries
 * under a grid, shows the battle name and a 15-second wait timer, and lets the player confirm or
 * leave. Team updates and battle team changes rebuild the member list, and a battle-ready event
 * sets the name from the battle config before rebuilding as well. The ready button is hidden once
 * the player confirms or once the server's ready list contains the main player.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 战场小队准备界面
/// </summary>
public class BattleTeamReadyWnd : GUIBase
{
    //{
    //"grid":"控制队员投放的Grid", 			 <grid>
    //"readyBtn": "准备按钮"					<readyBtn>
    //"quitBtn":"退出按钮",					<quitBtn>
    //"battleName":"战场名字",				<battleName>^<label>battleName</label>
    //"waitTime":"等待时间"					<waitTime>^<UITimer_UITimer>							
    //}

    public UIGrid grid;
    public GameObject readyBtn;
    public GameObject quitBtn;

    public UILabel battleName;
    public UITimer waitTime;

    private int tmp = 15;
    /// <summary>
    /// Member entries keyed by teammate uid; they are reused, and when a teammate leaves the entry
    /// is only hidden, never removed.
    /// </summary>
    private Dictionary<ulong, DGMatchPlayerUI> allItems = new Dictionary<ulong, DGMatchPlayerUI>();

    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TIP;

        if (readyBtn != null)
        {
            UIEventListener.Get(readyBtn.gameObject).onClick = OnClickReady;
        }
        if (quitBtn != null)
        {
            UIEventListener.Get(quitBtn.gameObject).onClick = OnClickQiut;
        }
    }

    private void Start()
    {
        
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The wait timer restarts on every open.
        ChangeTime();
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
            GameCenter.teamMng.onTeammateUpdateEvent += RefreshMember;
            GameCenter.battleFieldMng.OnBattleReadyEvent += Refresh;
            GameCenter.battleFieldMng.OnBattleTeamChangeEvent += RefreshMember;
        }
        else
        {
            GameCenter.teamMng.onTeammateUpdateEvent -= RefreshMember;
            GameCenter.battleFieldMng.OnBattleReadyEvent -= Refresh;
            GameCenter.battleFieldMng.OnBattleTeamChangeEvent -= RefreshMember;
        }
    }

    /// <summary>
    /// Disables the ready button's collider for one second, re-enabled by delay through Invoke by
    /// name, so that rapid taps do not send repeated confirms.
    /// </summary>
    private void ForbidContinueClick()
    {
        BoxCollider collider = readyBtn.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = false;
            Invoke("delay",1);
        }
    }

    void delay()
    {
        BoxCollider collider = readyBtn.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = true;
        }
    }

    private void OnClickReady(GameObject _obj)
    {
        GameCenter.battleFieldMng.C2S_BattleTeamateConfirm();
        ForbidContinueClick();
        if (readyBtn != null)
        {
            readyBtn.SetActive(false);
        }
    }

    private void OnClickQiut(GameObject _obj)
    {
        if (GameCenter.teamMng.isInTeam)
        {
            // Inside a team, leaving needs confirmation through client message 108: confirming
            // leaves the team and closes the window, while cancelling does nothing. Outside a team
            // the window closes at once.
            GameCenter.messageMng.AddClientMsg(108, (objs)=>
            {
                GameCenter.teamMng.C2S_TeamOut();
                GameCenter.uIMng.HideGUI(GUIType.BATTLEREADYWND);
            }
            ,(objs)=>{});
        }
        else
        {
            GameCenter.uIMng.HideGUI(GUIType.BATTLEREADYWND);
        }
    }

    void ChangeTime()
    {
        if (waitTime != null)
        {
            waitTime.StartIntervalTimer(tmp);
            // On timeout only the timer object hides; the window itself stays open.
            waitTime.onTimeOut = (x) =>
            {
                waitTime.gameObject.SetActive(false);
            };
        }
    }


    /// <summary>
    /// A missing config entry is logged and the name keeps its old text, but the members are still
    /// refreshed.
    /// </summary>
    public void Refresh(int _battleID)
    {
        BattleFieldRef _ref = ConfigMng.Instance.GetBattleFieldRef(_battleID);
        if (_ref != null)
        {
            if (battleName != null)
            {
                battleName.text = "[b]" + _ref.battleName;
            }
        }
        else
        {
            Debug.LogError("战场表中找不到id为："+_battleID+" 的配置");
        }
        RefreshMember();
    }

    /// <summary>
    /// Hides every cached entry, then updates and shows or creates one entry per current teammate,
    /// so entries of teammates who have left stay hidden.
    /// </summary>
    protected void RefreshMember()
    {
        Dictionary<ulong, DGMatchPlayerUI>.Enumerator it = allItems.GetEnumerator();
        while (it.MoveNext())
        {
            ulong key = it.Current.Key;
            if (allItems[key] != null)
            {
                allItems[key].gameObject.SetActive(false);
            }
        }

        FDictionary _dic = GameCenter.teamMng.TeammatesDic;
        foreach (TeamMenberInfo _info in _dic.Values)
        {
            if (!allItems.ContainsKey(_info.baseInfo.uid))
            {
                DGMatchPlayerUI script = DGMatchPlayerUI.CreateNew(_info, grid.transform);
                allItems.Add(_info.baseInfo.uid, script);
            }
            else
            {
                allItems[_info.baseInfo.uid].SetData(_info);
                allItems[_info.baseInfo.uid].gameObject.SetActive(true);
            }
        }

        if (grid != null)
        {
            grid.Reposition();
        }

        // Once the main player's ServerInstanceID is in the ready list, the button is hidden, and
        // nothing in this window shows it again.
        if(GameCenter.battleFieldMng.BattleReadyMemList.Count != 0 &&
           GameCenter.battleFieldMng.BattleReadyMemList.Contains(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID))
        {
            if (readyBtn != null)
            {
                readyBtn.SetActive(false);
            }
        }
    }


    protected void CloseReadyWnd()
    {
        GameCenter.uIMng.HideGUI(GUIType.BATTLEREADYWND);
    }
}
