/*
 * Drives the camp leader panel, which shows three leader heads with appoint, jurisdiction and pray
 * actions, the top three of the player's camp honour ranking, and the player's own ranking row.
 * While enabled, it requests the HONOURETOTAL ranking and listens to the ranking and angel
 * managers. Rank updates go through RefreshUino into SetData. Angel loader, jurisdiction and pray
 * events re-read CurAngelLoaderInfo. RefreshCampLevel pushes that info into every head and then
 * runs OnPrayResult, so pray button state is recomputed after the heads are rebound. OnDisable
 * removes the same manager handlers that OnEnable adds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AngelWnd : SubWnd
{
    public enum EDeputyType
    {
        LeftDeputy,
        RightDeputy
    }
    /// <summary>
    /// Leader head widgets. RefreshCampLevel needs at least three of them, and for a deputy
    /// OnPrayResult updates only index 0.
    /// </summary>
    public AngelLoaderHead[] threeHead;

    public GameObject choseOfficeWnd;
    public GameObject redBagPanel;
    public JurisdictionWnd jurisdictionWnd;

    public UIScrollView view;
    public GuildRankItem guildRankTemp;
    public GameObject noGuild;
    public UIGrid rankParent;
    public GuildRankItem myGuildRank;
    public UIButton redBagButton;
    public UIButton redBagCloseButton;

    public const int CAMPMAXREDBAGNUM = 10;
    /// <summary>
    /// Cached by RefreshCampLevel. OnPray checks its Time flag, so that check reflects the last
    /// refresh, not the manager's current value.
    /// </summary>
    private AngelLoaderInfo curInfo;
    /// <summary>
    /// Rank rows keyed by position 0 to 2. A row is created once, then only rebound and shown or
    /// hidden; nothing here destroys it.
    /// </summary>
    private Dictionary<int, GuildRankItem> rankDic = new Dictionary<int, GuildRankItem>();
    /// <summary>
    /// Button hooks are added once per object lifetime, while manager events follow enable and
    /// disable.
    /// </summary>
    private void Awake()
    {
        if (redBagButton != null)
        {
            UIEventListener.Get(redBagButton.gameObject).onClick += OnRedBagOpen;
        }

        if (redBagCloseButton != null)
        {
            UIEventListener.Get(redBagCloseButton.gameObject).onClick += onRedBagPanelClose;
        }
    }
    void OnEnable()
    {
        // The reply is handled by RefreshUino when OnRankUpdate fires.
        GameCenter.rankingMng.C2S_RequestRankDate(NewRankType.HONOURETOTAL);
        GameCenter.rankingMng.OnRankUpdate += RefreshUino;
        GameCenter.angelMng.OnAngelLoaderEvent += RefreshCampLevel;
        // These three events use the int overload, which ignores its argument and does a full
        // refresh.
        GameCenter.angelMng.OnJurisdEvent += RefreshCampLevel;
        GameCenter.angelMng.OnJurisdRefreshEvent += RefreshCampLevel;
        GameCenter.angelMng.OnPrayResult += OnPrayResult;
    }
    void OnDisable()
    {
        GameCenter.rankingMng.OnRankUpdate -= RefreshUino;
        GameCenter.angelMng.OnAngelLoaderEvent -= RefreshCampLevel;
        GameCenter.angelMng.OnJurisdEvent -= RefreshCampLevel;
        GameCenter.angelMng.OnJurisdRefreshEvent -= RefreshCampLevel;
        GameCenter.angelMng.OnPrayResult -= OnPrayResult;
    }
    void OnRedBagOpen(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CAMPREDBAG, GUIType.CAMPJOIN);
    }
    void onRedBagPanelClose(GameObject go)
    {
        redBagPanel.SetActive(false);
    }
    /// <summary>
    /// Adapter that lets int-carrying events call the parameterless refresh; the id is not used.
    /// </summary>
    void RefreshCampLevel (int id)
    {
        RefreshCampLevel();
    }
    /// <summary>
    /// 刷新阵营等级
    /// </summary>
    void RefreshCampLevel()
    {
        curInfo = GameCenter.angelMng.CurAngelLoaderInfo;
        // With fewer than three heads the method only logs. With null info it returns before any
        // head is touched.
        if (threeHead.Length >= 3)
        {
            if (curInfo == null)
            {
                Debug.LogError("首领后台错误");
                return;
            }

            for (int i = 0; i < threeHead.Length; i++)
            {
                // Each head gets the player's leader tag, the info and three callbacks, so head
                // clicks come back to OnChosenDeputy, OnJurisdiction and OnPray.
                threeHead[i].SetData(GameCenter.curMainPlayer.actorInfo.CampLeaderID, curInfo, OnChosenDeputy, OnJurisdiction, OnPray);
            }
            // Runs after every head is rebound, so the pray button state set here is what remains.
            OnPrayResult();

        }
        else
        {
            Debug.LogError("首领头像信息丢失");
        }
    }

    /// <summary>
    /// Sets pray buttons from the Time flag according to the player's leader tag. A leader changes
    /// nothing, a deputy updates head 0 only, and tag value 0 updates every head. A Porf of 0 skips
    /// all of this, and any other tag leaves the buttons as they are.
    /// </summary>
    void OnPrayResult()
    {
        AngelLoaderInfo info = GameCenter.angelMng.CurAngelLoaderInfo;
        if (info != null)
        {
            if (info.Porf == 0)
            {
                return;
            }
            if (threeHead != null && threeHead.Length > 0)
            {
                if (GameCenter.curMainPlayer.actorInfo.CampLeaderID == CampLeaderTag.CAMP_OFFICE_LEADER)
                {
                    return;
                }
                else if (GameCenter.curMainPlayer.actorInfo.CampLeaderID == CampLeaderTag.CAMP_OFFICE_DEPUTY)
                {
                    AngelLoaderHead head = null;
                    head = threeHead[0];
                    SetButtonEnable(head.PrayButton.gameObject, head.prayButtonRed, info.Time);
                }
                else if ((int)GameCenter.curMainPlayer.actorInfo.CampLeaderID == 0)
                {
                    for (int i = 0; i < threeHead.Length; i++)
                    {
                        SetButtonEnable(threeHead[i].PrayButton.gameObject, threeHead[i].prayButtonRed, info.Time);
                    }
                }
            }
        }
    }
    /// <summary>
    /// When _enable is false, the sprite turns Gray, the collider is disabled and the red dot is
    /// hidden. When it is true, all three are restored. For example, Time false gives a grey button
    /// that cannot be clicked and shows no dot.
    /// </summary>
    void SetButtonEnable(GameObject _buuton,GameObject red, bool _enable)
    {
        UISpriteEx color = _buuton.GetComponentInChildren<UISpriteEx>();
        BoxCollider col = _buuton.GetComponentInChildren<BoxCollider>();
        if (color != null)
        {
            color.CurMaterialType = _enable ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
        }
        if (col != null)
        {
            col.enabled = _enable;
        }
        if (red != null)
        {
            red.SetActive(_enable);
        }
        // Switching the object off and then on re-runs its enable path after the changes above; it
        // ends active.
        _buuton.SetActive(false);
        _buuton.SetActive(true);
    }
    /// <summary>
    /// Ignores the passed list and takes the camp's list from rankingMng: camp 2 uses
    /// curOneRankList, camp 3 uses curTwoRankList, and any other camp logs an error.
    /// </summary>
    void RefreshUino(List<RankingInfo> rankList)
    {

        List<RankingInfo> curRankList = null;
        switch (GameCenter.curMainPlayer.actorInfo.Camp)
        {
            case 2:
                if (GameCenter.rankingMng.curOneRankList != null)
                {
                    curRankList = GameCenter.rankingMng.curOneRankList;
                }
                else
                {

                    Debug.LogError("无圣天使声望排行榜信息");
                }
                break;
            case 3:
                if (GameCenter.rankingMng.curTwoRankList != null)
                {
                    curRankList = GameCenter.rankingMng.curTwoRankList;
                }
                else
                {
                    Debug.LogError("无堕天使声望排行榜信息");
                }
                break;
            default:
                Debug.LogError("阵营数据错误");
                break;
        }
        SetData(curRankList);
        if (myGuildRank != null)
        {
            myGuildRank.gameObject.SetActive(true);
            string playerName = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
            RankingInfo rank = null;
            int rankings = 0;
            // The scan does not stop at a match, so if the name appears more than once, the last
            // match wins. A match at index 4 gives rankings 5.
            for (int i = 0; i < curRankList.Count; i++)
            {
                if (curRankList[i] != null && curRankList[i].RankName.Equals(playerName))
                {
                    rank = curRankList[i];
                    rankings = i + 1;
                }
            }


            if (rank != null)
            {
                myGuildRank.SetGuildData(rank, rankings);
            }
            else
            {
                // Passing null makes the row fall back to MyRanking and the player's own name.
                myGuildRank.SetGuildData(null, 0);
            }
        }

    }

    void SetData(List<RankingInfo> rankList)
    {
        // Hides every existing row first, so positions beyond the new list length stay hidden.
        for (int i = 0; i < rankDic.Count; i++)
        {
            if (rankDic[i] != null)
            {
                rankDic[i].gameObject.SetActive(false);
            }
        }
        // Shows at most three entries. A list of 5 shows positions 1 to 3; a list of 2 shows 1 and
        // 2 and leaves row 2 hidden.
        for (int i = 0; i < ((rankList.Count >= 3) ? 3 : rankList.Count); i++)
        {
            if (!rankDic.ContainsKey(i))
            {
                GuildRankItem item = GameObject.Instantiate(guildRankTemp);
                item.SetGuildData(rankList[i], i + 1);
                item.transform.SetParent(rankParent.transform, false);
                item.gameObject.SetActive(true);
                rankDic.Add(i, item);
            }
            else
            {
                rankDic[i].SetGuildData(rankList[i], i + 1);
                rankDic[i].gameObject.SetActive(true);
            }
        }
        // Lays out the grid again after rows change visibility, then returns the scroll view to
        // its start.
        rankParent.Reposition();
        if (view != null)
        {
            view.ResetPosition();
        }
    }
    void OnRefreshRemainRedBag()
    {


    }
    void OnChosenDeputy()
    {
        if (choseOfficeWnd != null)
        {

            choseOfficeWnd.SetActive(true);

        }
    }
    void OnJurisdiction()
    {
        if (jurisdictionWnd != null)
        {
            jurisdictionWnd.gameObject.SetActive(true);
        }
    }

    void OnPray()
    {
        // Only a player with leader tag 0 may pray, and only while the cached info's Time flag is
        // set. Every other case shows client message 1013.
        if ((int)GameCenter.curMainPlayer.actorInfo.CampLeaderID == 0 
            && curInfo != null 
            && curInfo.Time)
        {
            GameCenter.angelMng.C2S_Pray();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(1013);
        }
    }
}
