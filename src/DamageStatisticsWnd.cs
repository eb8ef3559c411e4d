/*
 * Shows the dungeon damage ranking: whenever battleFieldMng reports new damage data, the window
 * sorts the shared list and writes the player's own total plus one row per entry. Events are bound
 * and unbound in HandEvent, and the quit button asks to leave the dungeon before hiding the
 * window.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 副本结算伤害榜
/// </summary>
public class DamageStatisticsWnd : GUIBase
{
    public GameObject quitBtn;
    public UILabel selfDamage;
    public GameObject[] tips;
    public UILabel[] playerName = new UILabel[5];
    public UILabel[] playerDamage = new UILabel[5];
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
            GameCenter.battleFieldMng.OnBattleDamageInfoUpdate += Refresh;
            GameCenter.sceneMng.SceneStateChange += SceneStateChange;
        }
        else
        {
            GameCenter.battleFieldMng.OnBattleDamageInfoUpdate -= Refresh;
            GameCenter.sceneMng.SceneStateChange -= SceneStateChange;
        }
    }
    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = false;
        if (quitBtn != null)
        {
            UIEventListener.Get(quitBtn.gameObject).onClick = ClickQuit;
        }
    }

    void ClickQuit(GameObject _obj)
    {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.HideGUI(GUIType.DAMAGESTATISTICSWND);
    }

    void Refresh()
    {
        if (selfDamage != null)
        {
            selfDamage.text = "[b]" + GameCenter.battleFieldMng.SelfDamage.ToString();
        }
        // Sorting happens in place on battleFieldMng's list, so other readers of that list also
        // see the ranked order.
        GameCenter.battleFieldMng.battleDamageList.Sort(BattleDamageComparer.Instance);
        List<BattleFieldInfo> battleDamageList = GameCenter.battleFieldMng.battleDamageList;
        // Every row marker is hidden first and then shown again only for indexes that have an
        // entry, so a shorter ranking leaves later rows hidden; names and damage past the arrays'
        // lengths are skipped.
        Hide();
        for (int i = 0; i < battleDamageList.Count; i++)
        {
            if (i < tips.Length && tips[i] != null)
            {
                tips[i].SetActive(true);
            }
            if (i < playerName.Length && playerName[i] != null)
            {
                playerName[i].text = "[b]" + battleDamageList[i].PlayerName;
            }
            if (i < playerDamage.Length && playerDamage[i] != null)
            {
                playerDamage[i].text = "[b]" + battleDamageList[i].DamageValue;
            }
        }
    }

    void Hide()
    {
        for (int i = 0; i < tips.Length; i++)
        {
            if (tips[i] != null)
            {
                tips[i].SetActive(false);
            }
        }
    }

    void SceneStateChange(bool _bool)
    {
        if (_bool)
        {
            // When the scene state turns true the settlement window is closed; false is ignored.
            GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
        }
    }
}
