/*
 * Lists the other players in the current scene as rows under a grid and rebuilds the list whenever
 * the scene reports that its player list changed. When the main player is in a team, players with
 * the same team id are left out. Rows are pooled: each refresh hides every row, then reactivates
 * and refills them in order. A new row is cloned from the template only when the pool runs short.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AroundPlayerWnd : SubWnd
{
    public UIGrid playerParent;
    public QuickToPlayer playersingle;
    public GameObject noTeamGo;

    /// <summary>
    /// Pool of rows created so far; it only grows, and rows past the current count stay hidden.
    /// </summary>
    private List<QuickToPlayer> playList = new List<QuickToPlayer>();
    void Awake()
    {
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshNearPlayer();
        SceneMng.OnOPCInfoListUpdate += RefreshNearPlayer;
    }

    protected override void OnClose()
    {
        base.OnClose();
        SceneMng.OnOPCInfoListUpdate -= RefreshNearPlayer;
    }

    // 刷新附近玩家数据
    private void RefreshNearPlayer()
    {
        for (int i = 0; i < playList.Count; i++)
        {
            playList[i].gameObject.SetActive(false);
        }

        FDictionary allPlayer = GameCenter.sceneMng.OPCInfoDictionary;
        int count = 0;
        foreach (OtherPlayerInfo info in allPlayer.Values)
        {
            int teamId = GameCenter.teamMng.TeamId;
            // A team id of 0 means no team, so every player is listed.
            if (teamId != 0)    //如果已经处于组队中
            {
                int otherTeamId = info.TeamID;
                if (otherTeamId == teamId)    //如果已经和这个玩家组队
                    continue;
            }
            if (playList.Count < count + 1)
            {
                GameObject leftgo = (GameObject)GameObject.Instantiate(playersingle.gameObject);
                QuickToPlayer temp = leftgo.GetComponent<QuickToPlayer>();
                leftgo.transform.parent = playerParent.transform;
                leftgo.transform.localPosition = Vector3.zero;
                leftgo.transform.localScale = Vector3.one;
                playList.Add(temp);
            }
            playList[count].gameObject.SetActive(true);
            playList[count].SetInfo(info);
            ++count;
        }
        playerParent.Reposition();

        if (noTeamGo != null)
        {
            noTeamGo.SetActive(count == 0);
        }
    }
}
