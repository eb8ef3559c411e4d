/*
 * Shows a per-second countdown on the tip layer, with two entry paths. OnStartTimerUpdate starts
 * the relive countdown from countDownMng.CountdownTime, closing the timer and death windows at
 * zero. OnCountDownEvent starts the dungeon countdown from the passed time. In arena and
 * sky-ladder scenes it also raises the window, locks the UI camera and sets the entourage to
 * normal, then starts auto-fight at zero. Both coroutines count down the shared maxNum, and
 * OnDisable unlocks the camera and clears the auto-fight flag.
 */
using UnityEngine;
using System.Collections;

public class CountDownWnd : GUIBase
{
    public UILabel countdown;
    public GameObject readyObj;

    /// <summary>
    /// Shared by both coroutines, which each decrement it once per second.
    /// </summary>
    protected int maxNum;
    protected bool openAutoFight = false;
    /// <summary>
    /// The starting value of the relive countdown, used to keep the label hidden for its first
    /// ticks.
    /// </summary>
    protected int hideCountDownTime = 0;
    private void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TIP;
    }

    void Start()
    {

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
            GameCenter.countDownMng.OnStartTimerUpdate += ReadyCountDown;
            GameCenter.countDownMng.OnCountDownEvent += ReadyCountDownWithLock;
            GameCenter.rebornMng.OnRebornEvent += CloseWnd;
        }
        else
        {
            GameCenter.countDownMng.OnStartTimerUpdate -= ReadyCountDown;
            GameCenter.countDownMng.OnCountDownEvent -= ReadyCountDownWithLock;	
            GameCenter.rebornMng.OnRebornEvent -= CloseWnd;
        }
    }

    private void OnDisable()
    {
        GameCenter.cameraMng.LockUICamera(false);
        openAutoFight = false;
    }

    /// <summary>
    /// Bound to the reborn event, so reviving closes the timer and both death windows whatever the
    /// reborn type.
    /// </summary>
    protected void CloseWnd(int _rebornType)
    {

        GameCenter.uIMng.HideGUI(GUIType.TIMER);
        GameCenter.uIMng.HideGUI(GUIType.DEADWND);
        GameCenter.uIMng.HideGUI(GUIType.DUNGEONDEADWND);
    }

    void ReadyCountDown()
    {
        maxNum = GameCenter.countDownMng.CountdownTime;
        hideCountDownTime = GameCenter.countDownMng.CountdownTime;
        ReliveCountDown();
    }

    void ReadyCountDownWithLock(int _time)
    {
        openAutoFight = false;
        if (GameCenter.countDownMng.CurSceneType == SceneType.ARENA || GameCenter.countDownMng.CurSceneType == SceneType.SKYLADDER)
        {
            // Moves the window up 150 units from wherever it is now, and sets the flag that starts
            // auto-fight when the count reaches zero.
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 150.0f, gameObject.transform.localPosition.z);
            openAutoFight = true;
            GameCenter.cameraMng.LockUICamera(true);
            if (GameCenter.curMainEntourage != null)
            {
                GameCenter.curMainEntourage.GoNormal();
            }
        }
        else if (GameCenter.countDownMng.CurSceneType == SceneType.BATTLEFIELD)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        }
        maxNum = _time;
        this.StartDownCountForDungeon();
    }

    void StartDownCountForDungeon()
    {
        // Started by name.
        StartCoroutine("CountDownTimeForDungon"); 
    }

    IEnumerator CountDownTimeForDungon()
    {
        // Runs until maxNum goes below zero. Starting from 3, it shows 3, 2 and 1 a second each,
        // runs the zero actions when the count reaches 0, then shows "0" for one more second
        // before ending.
        while (maxNum > -1)
        {
            if (countdown != null)
            {
                countdown.gameObject.SetActive(true);
            }
            if (readyObj != null)
            {
                readyObj.SetActive(false);
            }
            if (countdown != null)
            {
                countdown.text = "[b]" + maxNum.ToString();
            }
            yield return SettingsMng.wait_1_Seconds;
            maxNum--;
            if (maxNum == 0)
            {
                // openAutoFight is cleared right after use, so auto-fight starts at most once per
                // countdown.
                if (openAutoFight)
                {
                    GameCenter.curMainPlayer.GoAutoFight();
                    if (GameCenter.curMainEntourage != null)
                    {
                        GameCenter.curMainEntourage.GoFight();
                    }
                    openAutoFight = false;
                }
                // With auto-relive on, a type 2 reborn is requested when the count reaches zero.
                if (GameCenter.rebornMng.AutoRelive)
                {
                    GameCenter.rebornMng.C2S_AskReborn(2);
                }
                GameCenter.uIMng.HideGUI(GUIType.TIMER);
            }
        }
    }

    void ReliveCountDown()
    {
        StartCoroutine("CountDownTimeForRelive");
    }

    IEnumerator CountDownTimeForRelive()
    {
        while (maxNum > -1)
        {
            // The label stays hidden while maxNum is above the start minus 2. Starting at 10, it
            // is hidden for 10 and 9 and appears at 8.
            if (hideCountDownTime - 2 < maxNum)
            {
                if (countdown != null)
                {
                    countdown.gameObject.SetActive(false);
                }
            }
            else
            {
                if (countdown != null)
                {
                    countdown.gameObject.SetActive(true);
                }
            }
            readyObj.SetActive(false);
            if (countdown != null)
            {
                countdown.text = "[b]" + maxNum.ToString();
            }
            yield return SettingsMng.wait_1_Seconds;
            maxNum--;
            if (maxNum == 0)
            {
                GameCenter.uIMng.HideGUI(GUIType.TIMER);
                GameCenter.uIMng.HideGUI(GUIType.DEADWND);
                GameCenter.uIMng.HideGUI(GUIType.DUNGEONDEADWND);
                
            }
        }
    }


}
