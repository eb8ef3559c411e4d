/*
 * Result window for the honour square battle. Opening it fills the kill and honour labels from the
 * king-square manager's result info and starts a countdown that closes the window through
 * TryClose. The close button closes it at once, and closing stops the countdown if one was
 * started.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HonourSquareBattleResultWnd : GUIBase
{
    public UILabel KillAngelNumLabel;
    public UILabel HonourGotNumLabel;
    public UIButton CloseButton;
    public UILabel TimeCountDownLabel;

    private Coroutine timeCoroutine;

    /// <summary>
    /// Starting value for the countdown; the window closes after TimeCount + 1 one-second waits.
    /// </summary>
    public int TimeCount = 10;

	void Awake () {
	    if (CloseButton != null)
	    {
	        // Uses += on the click delegate, so any handler already on the button is kept
	        // alongside this one.
	        UIEventListener.Get(CloseButton.gameObject).onClick += OnClose;
	    }
	}
	
	void Start () 
    {
	
	}

    void OnEnable()
    {

    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshBattleFrontResult();
    }

    protected override void OnClose()
    {
        base.OnClose();

        if (timeCoroutine != null)
        {
            StopCoroutine(timeCoroutine);
        }
    }

    private void RefreshBattleFrontResult()
    {
        if (GameCenter.mainPlayerMng.kingSquareMng.BattleFrontResultInfo != null)
        {
            if (KillAngelNumLabel != null)
            {
                KillAngelNumLabel.text = GameCenter.mainPlayerMng.kingSquareMng.BattleFrontResultInfo.battleFrontLeftTime.ToString();
            }

            if (HonourGotNumLabel != null)
            {
                HonourGotNumLabel.text = GameCenter.mainPlayerMng.kingSquareMng.BattleFrontResultInfo.HonourGot.ToString();
            }

            // The countdown starts only when result info exists; without it nothing closes the
            // window automatically.
            timeCoroutine = StartCoroutine(CountDown(TimeCount));
        }
        else
        {
            Debug.LogError("Method----->RefreshBattleFrontResult BattleFrontResultInfo is null");
            return;
        }
    }

    IEnumerator CountDown(int _time)
    {
        // The label updates after each one-second wait, so it first shows TimeCount after one
        // second. For example, 10 shows 10 down to 0 over 11 seconds and then closes.
        while (_time >= 0)
        {
            yield return SettingsMng.wait_1_Seconds;

            TimeCountDownLabel.text = _time.ToString();

            _time--;
        }
        TryClose();
    }

    private void OnClose(GameObject _obj)
    {
        TryClose();
    }
}
