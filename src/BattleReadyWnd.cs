/*
 * Match-ready confirmation popup with a 15-second countdown. The sure button sends 1 and the quit
 * button sends 0 through C2S_BattleSureOrCancel, and quitting also closes the window. The window
 * closes itself when the countdown reaches zero, and opening it clears the dungeon manager's
 * IsNeedOpenBattleReady flag.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 战场准备界面
/// </summary>
public class BattleReadyWnd : GUIBase
{
    public GameObject sureBtn;
    public GameObject quitBtn;

    public UILabel waitTime;

    /// <summary>
    /// Seconds left, counted down once per second by changeTime and never reset, so the countdown
    /// runs once per instance.
    /// </summary>
    private int tmp = 15;

    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TIP;

        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSure;
        }
        if (quitBtn != null)
        {
            UIEventListener.Get(quitBtn.gameObject).onClick = OnClickCancel;
        }
    }

    private void Start()
    {
        StartCoroutine(changeTime());
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        GameCenter.dungeonMng.IsNeedOpenBattleReady = false;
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
            GameCenter.dungeonMng.OnDGMatchPlayerUpdate += Refresh;
            GameCenter.dungeonMng.OnMatchReadySuccUpdate += Refresh;
        }
        else
        {
            GameCenter.dungeonMng.OnDGMatchPlayerUpdate -= Refresh;
            GameCenter.dungeonMng.OnMatchReadySuccUpdate -= Refresh;
        }
    }

    private void OnClickSure(GameObject _obj)
    {
        GameCenter.battleFieldMng.C2S_BattleSureOrCancel(1);
    }

    private void OnClickCancel(GameObject _obj)
    {
        GameCenter.battleFieldMng.C2S_BattleSureOrCancel(0);
        CloseUI();
    }

    /// <summary>
    /// Shows the current count, waits one second and then decrements. The window is closed when the
    /// count reaches 0, which for the starting value of 15 happens after 15 waits.
    /// </summary>
    IEnumerator changeTime()
    {
        while (tmp >-1)
        {
            if (waitTime != null)
            {
                waitTime.text = "[b]" + tmp.ToString();
            }
            yield return SettingsMng.wait_1_Seconds;
            tmp--;
            if (tmp == 0)
            {
                CloseUI();
            }
        }
    }

    public void Refresh()
    {

    }
}
