/*
 * Lobby window for the devil team feature. On open it requests the public team list and the
 * challenge count and draws the reward preview from config; HandEvent binds CreateTeamAndRefresh
 * and RefreshTimes to the manager's callbacks so server replies redraw the list and the count.
 * Team and reward rows are pooled: every row is hidden and reused, and new ones are instantiated
 * only when a refresh needs more. Create and match require that the player is not in a normal team
 * and has a challenge count below 10, and then go through IsInOtherMatching before any request is
 * sent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 魔族围剿小队界面
/// </summary>
public class DevilTeamWnd : GUIBase
{
    #region field
    public UIButton closeBtn;
    public UIGrid itemGird;
    public GameObject itemPrefab;

    public UILabel numLabel;
    public UIGrid rewardGird;
    public GameObject rewardPrefab;
    public GameObject rewardDoubelObj;

    public UIButton createTeamBtn;
    public UIButton matchTeamBtn;
    public UIButton cancelMatchTeamBtn;
    public UIButton helpBtn;
    public GameObject tkGo;

    public GameObject noTeamGo;              //没有组队提示
    
    /// <summary>
    /// Row pools that only grow; rows past the current list length stay hidden.
    /// </summary>
    private List<DevilSingleTeamItem> devilTeam = new List<DevilSingleTeamItem>();
    private List<ItemUI> devilReward = new List<ItemUI>();
    #endregion

    #region method
    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        if (createTeamBtn != null)
        {
            UIEventListener.Get(createTeamBtn.gameObject).onClick = OnClickTeamBtn;
        }
        if (matchTeamBtn != null)
        {
            UIEventListener.Get(matchTeamBtn.gameObject).onClick = OnClickMatchBtn;
        }
        if (cancelMatchTeamBtn != null)
        {
            UIEventListener.Get(cancelMatchTeamBtn.gameObject).onClick = OnClickCancelMatchBtn;
        }
        if (helpBtn != null)
        {
            UIEventListener.Get(helpBtn.gameObject).onClick = OnClickHelpBtn;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The team list and challenge count arrive later through OnGetDevilTeamList and
        // OnGetDevilTimes, while the reward preview needs no server data and is drawn at once.
        GameCenter.devilTeamMng.C2S_GetDevilTeamList();
        GameCenter.devilTeamMng.C2S_GetDevilTimes();
        RefreshReward();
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
            GameCenter.devilTeamMng.OnGetDevilTeamList += CreateTeamAndRefresh;
            GameCenter.devilTeamMng.OnGetDevilTimes += RefreshTimes;
        }
        else
        {
            GameCenter.devilTeamMng.OnGetDevilTeamList -= CreateTeamAndRefresh;
            GameCenter.devilTeamMng.OnGetDevilTimes -= RefreshTimes;
        }
    }

    /// <summary>
    /// 点击组队按钮
    /// </summary>
    /// <param name="_go"></param>
    private void OnClickTeamBtn(GameObject _go)
    {
        if (GameCenter.teamMng.isInTeam)
        {
            GameCenter.messageMng.AddClientMsg(1027);
            return;
        }
        // At 10 or more, the same cap RefreshTimes shows as "/10", message 271 is shown instead.
        if (GameCenter.devilTeamMng.devilTimes < 10)
        {
            GameCenter.devilTeamMng.IsInOtherMatching(() =>
            {
                GameCenter.devilTeamMng.C2S_CreateDevilTeam();
                // Switches to the member window right after sending the create request, without
                // waiting for the server reply.
                GameCenter.uIMng.SwitchToUI(GUIType.DEVILPLAYERWND);
            });
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(271);
        }
    }

    /// <summary>
    /// 点击匹配按钮
    /// </summary>
    /// <param name="_go"></param>
    private void OnClickMatchBtn(GameObject _go)
    {
        if (GameCenter.teamMng.isInTeam)
        {
            GameCenter.messageMng.AddClientMsg(1027);
            return;
        }
        if (GameCenter.devilTeamMng.devilTimes < 10)
        {
            GameCenter.devilTeamMng.IsInOtherMatching(() =>
            {
                GameCenter.devilTeamMng.C2S_ReqMatchDevilTeam();
            });
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(271);
        }
    }

    /// <summary>
    /// 点击取消匹配按钮
    /// </summary>
    /// <param name="_go"></param>
    private void OnClickCancelMatchBtn(GameObject _go)
    {
        GameCenter.devilTeamMng.C2S_CancelMatchDEvilTeam();
    }

    /// <summary>
    /// 点击帮助按钮
    /// </summary>
    /// <param name="_go"></param>
    private void OnClickHelpBtn(GameObject _go)
    {
        if (tkGo!=null)
        {
            tkGo.SetActive(!tkGo.activeSelf);
        }
    }

    /// <summary>
    /// 创建小队并刷新数据
    /// </summary>
    private void CreateTeamAndRefresh()
    {
        // Hide every pooled row first so rows beyond the new list length don't keep stale teams.
        for (int i = 0; i < devilTeam.Count; i++)
        {
            if (devilTeam[i] != null)
            {
                devilTeam[i].gameObject.SetActive(false);
            }
        }
        List<devil_team_list> list = GetSortList(GameCenter.devilTeamMng.devilTeamList);
        for (int j = 0; j < list.Count; j++)
        {
            if (devilTeam.Count <= j)
            {
                // New rows are parented to the grid with zero position and unit scale; Reposition
                // below lays them out.
                GameObject teamItemGo = GameObject.Instantiate(itemPrefab) as GameObject;
                DevilSingleTeamItem item = teamItemGo.GetComponent<DevilSingleTeamItem>();
                teamItemGo.transform.parent = itemGird.transform;
                teamItemGo.transform.localPosition = Vector3.zero;
                teamItemGo.transform.localScale = Vector3.one;
                devilTeam.Add(item);
            }
            devilTeam[j].gameObject.SetActive(true);
            devilTeam[j].SetSingleTeamInfo(list[j]);
        }
        if (itemGird != null)
        {
            itemGird.Reposition();
        }

        // State 0 shows create and match, 1 shows only cancel, and any other value hides all
        // three.
        int staue = GameCenter.devilTeamMng.curDevilMatchState;
        if (createTeamBtn != null)
        {
            createTeamBtn.gameObject.SetActive( staue == 0);
        }
        if (matchTeamBtn != null)
        {
            matchTeamBtn.gameObject.SetActive(staue == 0);
        }
        if (cancelMatchTeamBtn != null)
        {
            cancelMatchTeamBtn.gameObject.SetActive(staue == 1);
        }
        if (noTeamGo != null)
        {
            // Uses the sorted list, so teams left out by GetSortList count as absent.
            noTeamGo.SetActive(list.Count == 0);
        }
    }

    /// <summary>
    /// 刷新挑战读数据
    /// </summary>
    private void RefreshTimes()
    {
        if (numLabel != null)
        {
            numLabel.text = GameCenter.devilTeamMng.devilTimes + "/10";
        }
    }

    /// <summary>
    /// 刷新奖励信息
    /// </summary>
    private void RefreshReward()
    {
        for (int i = 0; i < devilReward.Count; i++)
        {
            if (devilReward[i] != null)
            {
                devilReward[i].gameObject.SetActive(false);
            }
        }
        // Rewards come from the DevilRef for the player's level; its drop list keeps entries whose
        // first required profession is the player's or 0, and entries with an empty profession
        // list are dropped.
        DevilRef devilRef = ConfigMng.Instance.GetDevilRefFormLev(GameCenter.mainPlayerMng.MainPlayerInfo.Level);
        if (devilRef != null)
        {
            List<DropContentRef> rewardList = ConfigMng.Instance.GetDropItemListByDropId(devilRef.reward);
            List<DropContentRef> listTemp = null;
            if (rewardList != null)
            {
                listTemp = rewardList.FindAll((DropContentRef temp) =>
                {
                    return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0);
                });
            }
            if (listTemp != null)
            {
                for (int i = 0; i < listTemp.Count; i++)
                {
                    if (devilReward.Count <= i)
                    {
                        GameObject tips = GameObject.Instantiate(rewardPrefab) as GameObject;
                        tips.transform.parent = rewardGird.transform;
                        tips.transform.localPosition = Vector3.zero;
                        tips.transform.localScale = Vector3.one;
                        ItemUI item = tips.GetComponent<ItemUI>();
                        devilReward.Add(item);
                    }
                    devilReward[i].gameObject.SetActive(true);
                    // Each reward is filled as a PREVIEW equipment info with its item id and
                    // count.
                    devilReward[i].FillInfo(new EquipmentInfo(listTemp[i].rewardItemId, listTemp[i].rewardNum, EquipmentBelongTo.PREVIEW));
                }
                if (rewardGird != null)
                {
                    rewardGird.Reposition();
                }
            }
        }
        if (rewardDoubelObj != null)
        {
            // The double-reward marker follows whether a reward-double activity is running.
            rewardDoubelObj.SetActive(GameCenter.gmActivityMng.CurHasRewardDoubleAct());
        }
    }

    /// <summary>
    /// 小队排序--修改
    /// </summary>
    /// <param name="_teamList"></param>
    /// <returns></returns>
    private List<devil_team_list> GetSortList(List<devil_team_list> _teamList)
    {
        // Sorts teams into three groups, each in received order: joinable ones whose leader-level
        // DevilRef range contains the player's level and with fewer than 5 members, then the rest
        // that are not full, then full teams. Teams with no DevilRef for their leader level are
        // left out. Example: at player level 50, a team whose range is 40 to 60 with 3 members
        // goes first, and with 5 members it goes last.
        List<devil_team_list> list = new List<devil_team_list>();        //符合等级要求的
        List<devil_team_list> defultList = new List<devil_team_list>();  //不符合等级要求的
        List<devil_team_list> fullList = new List<devil_team_list>();    //队伍已满的
        for (int i = 0; i < _teamList.Count; i++)
        {
            DevilRef devilRef = ConfigMng.Instance.GetDevilRefFormLev(_teamList[i].team_leader_lev);
            if (devilRef != null)
            {
                if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= devilRef.levelMin && GameCenter.mainPlayerMng.MainPlayerInfo.Level <= devilRef.levelMax && _teamList[i].team_num < 5)
                {
                    list.Add(_teamList[i]);
                }
                else if (_teamList[i].team_num >= 5)
                {
                    fullList.Add(_teamList[i]);
                }
                else
                {
                    defultList.Add(_teamList[i]);
                }
            }
        }
        defultList.AddRange(fullList);
        list.AddRange(defultList);
        return list;
    }
    #endregion
}
