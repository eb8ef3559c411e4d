/*
 * Shows and feeds the on-screen timer from server packets. Init registers three handlers. One
 * opens the timer UI and stores a duration, one hides the UI, and one opens it for an arena start
 * time after recording the current scene's type. Listeners receive these values through the On
 * events.
 */
using System;
using UnityEngine;
using st.net.NetBase;

public class CountDownMng
{
    protected SceneType curSceneType;
    public SceneType CurSceneType
    {
        get { return curSceneType; }
        set { curSceneType = value; }
    }

    protected int countdownTime;
    public int CountdownTime
    {
        get { return countdownTime; }
        set { countdownTime = value; }
    }
    public System.Action OnStartTimerUpdate;
    public System.Action OnStopTimerUpdate;
    public System.Action<int> OnCountDownEvent;
    /// <summary>
    /// Reuses the existing GameCenter.countDownMng by unregistering and re-registering its
    /// handlers. countdownTime and curSceneType keep their values.
    /// </summary>
    public static CountDownMng CreateNew()
    {
        if (GameCenter.countDownMng == null)
        {
            CountDownMng mng = new CountDownMng();
            mng.Init();
            return mng;
        }
        else
        {
            GameCenter.countDownMng.UnRegist();
            GameCenter.countDownMng.Init();
            return GameCenter.countDownMng;
        }
    }
    protected void Init()
    {
        MsgHander.Regist(53778, S2C_OpenTimer);
        MsgHander.Regist(53779, S2C_StopTimer);
        MsgHander.Regist(53808, S2C_CountDown);
    }
    protected void UnRegist()
    {
        MsgHander.UnRegist(53778, S2C_OpenTimer);
        MsgHander.UnRegist(53779, S2C_StopTimer);
        MsgHander.UnRegist(53808, S2C_CountDown);
    }

    protected void S2C_OpenTimer(Pt _info)
    {
        pt_start_timer_d212 pt = _info as pt_start_timer_d212;

        // The UI is switched before the type check. The stored time and OnStartTimerUpdate only
        // follow when the packet is a d212.
        GameCenter.uIMng.SwitchToUI(GUIType.TIMER, GUIType.NONE);
        if (pt != null)
        {
            CountdownTime = (int)pt.timelen;
            if (OnStartTimerUpdate != null)
            {
                OnStartTimerUpdate();
            }
        }
    }
    protected void S2C_StopTimer(Pt _info)
    {
        pt_break_timer_d213 pt = _info as pt_break_timer_d213;
        if (pt != null)
        {
            GameCenter.uIMng.HideGUI(GUIType.TIMER);
        }
    }

    /// <summary>
    /// 竞技场倒计时
    /// </summary>
    protected void S2C_CountDown(Pt _pt)
    {
        pt_arena_start_time_d230 pt = _pt as pt_arena_start_time_d230;
        if (pt != null)
        {
            // The scene type is stored before the UI opens and the event fires, so listeners can
            // already read CurSceneType.
            CurSceneType = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID).sort;
            GameCenter.uIMng.SwitchToUI(GUIType.TIMER, GUIType.NONE);
            if (OnCountDownEvent != null)
            {
                OnCountDownEvent((int)pt.start_time);
            }
        }
    }

    /// <summary>
    /// 开始显示竞技场倒计时
    /// </summary>
    public void ReadyShowCountDown(int startTime)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.TIMER, GUIType.NONE);
        // Only sets the value; unlike the packet handlers, it fires no event.
        countdownTime = startTime;
    }
}
