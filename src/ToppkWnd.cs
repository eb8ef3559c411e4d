using UnityEngine;

/// <summary>
/// Top PK (sky ladder) window (GUIType.TOPPK): the rank reward and score reward pages. Opening asks
/// the ladder data and the score reward states that the pages show; the match button shows while
/// the ladder is open (ToppkMng.IsInToppkTime) and no match is under way, and asks to match.
/// </summary>
public class ToppkWnd : GUIBase
{
    public GameObject closeBtn;
    public GameObject matchBtn;
    public ToppkScoreRewardUI scoreRewardUI;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = delegate { GameCenter.uIMng.HideGUI(GUIType.TOPPK); };
        }
        if (matchBtn != null)
        {
            UIEventListener.Get(matchBtn).onClick = OnClickMatchBtn;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.toppkMng.C2S_GetToppkData();
        GameCenter.toppkMng.C2S_GetToppkRewardData();
        RefreshMatch();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.toppkMng.OnToppkScoreUpdate += RefreshScore;
            GameCenter.toppkMng.OnIsMatchEvent += RefreshMatch;
        }
        else
        {
            GameCenter.toppkMng.OnToppkScoreUpdate -= RefreshScore;
            GameCenter.toppkMng.OnIsMatchEvent -= RefreshMatch;
        }
    }

    /// <summary>
    /// The score decides the tier label and which score rewards can be claimed.
    /// </summary>
    void RefreshScore()
    {
        if (scoreRewardUI != null)
        {
            scoreRewardUI.CreateAndRefresh();
        }
    }

    void RefreshMatch()
    {
        if (matchBtn != null)
        {
            matchBtn.SetActive(!GameCenter.toppkMng.isMatchToppk && GameCenter.toppkMng.IsInToppkTime());
        }
    }

    /// <summary>
    /// Not in a team; any other pending match (dungeon, battlefield, devil) is offered for
    /// abandonment with the ladder match sent from the callback; a guild dungeon team is refused.
    /// </summary>
    void OnClickMatchBtn(GameObject _go)
    {
        if (GameCenter.teamMng.isInTeam)
        {
            GameCenter.messageMng.AddClientMsg(38);
            return;
        }
        bool ret = GameCenter.dungeonMng.IsAbandonDungeonMatch(() => { GameCenter.toppkMng.C2S_MatchToppk(); });
        if (!ret)
        {
            bool ret1 = GameCenter.battleFieldMng.IsAbandonBattleMatch(() => { GameCenter.toppkMng.C2S_MatchToppk(); });
            if (!ret1)
            {
                bool ret2 = GameCenter.devilTeamMng.IsAbandonDevilMatch(() => { GameCenter.toppkMng.C2S_MatchToppk(); });
                if (!ret2)
                {
                    if (GameCenter.guildMng.IsGuildDungeonTeam())
                    {
                        GameCenter.messageMng.AddClientMsg(417);
                    }
                    else
                    {
                        GameCenter.toppkMng.C2S_MatchToppk();
                    }
                }
            }
        }
    }
}
