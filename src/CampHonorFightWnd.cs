/*
 * Shows the camp honor battle state. Awake asks the server for activity data. Refresh runs on
 * OnCampHonorEvent and reads MyCampInfo to choose between the activity panel and the waiting panel
 * with its result banners, then starts the activity timer. SetObjFalse hides both panels first so
 * that only the chosen one shows.
 */
using UnityEngine;
using st.net.NetBase;

public class CampHonorFightWnd : SubWnd
{
    public UITimer activetimer;

    public UILabel waitingtimer;

    public GameObject activityObj;

    public GameObject waitingObj;

    public GameObject tripeWin;

    public GameObject unionWin;

    public GameObject draw;

    protected CampInfo myInfo;

    void Awake()
    {
        if (activetimer == null)
        {
            Debug.Log("预制  activetimer  为空");
        }
        if (waitingtimer == null)
        {
            Debug.Log("预制  waitingtimer  为空");
        }

        if (activityObj == null)
        {
            Debug.Log("预制  activityObj  为空");
        }

        if (waitingObj == null)
        {
            Debug.Log("预制  waitingObj  为空");
        }

        if (tripeWin == null)
        {
            Debug.Log("预制  tripeWin  为空");
        }
        if (unionWin == null)
        {
            Debug.Log("预制  unionWin  为空");
        }
        if (draw == null)
        {
            Debug.Log("预制  draw  为空");
        }
        GameCenter.campMng.C2S_AskCampActivity();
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
            GameCenter.campMng.OnCampHonorEvent += Refresh;
        }
        else
        {
            GameCenter.campMng.OnCampHonorEvent -= Refresh;
        }
    }

    void OnDisable()
    {
        GameCenter.campMng.OnCampHonorEvent -= Refresh;
    }


    void Refresh()
    {
        myInfo = GameCenter.campMng.MyCampInfo;
        SetObjFalse();
        // A VictoryParty of 0 shows the activity panel. Any other value shows the waiting panel,
        // where 2 turns on tripeWin, 1 turns on unionWin, and 3 or 4 turns on draw. Other values
        // leave all three off.
        if (myInfo.VictoryParty == 0)
        {
            activityObj.SetActive(true);
        }
        else
        {
            waitingObj.SetActive(true);
            tripeWin.SetActive(myInfo.VictoryParty == 2);
            unionWin.SetActive(myInfo.VictoryParty == 1);
            draw.SetActive(myInfo.VictoryParty == 3 || myInfo.VictoryParty == 4);
            waitingtimer.text = "[b]12:00-15:00";
        }
        if (myInfo.EndTime != 0)
        {
            // EndTime already adds the current Time.time to the remaining length, so 300 at 50.7
            // gives 350. When the timer runs out, only the activity panel is hidden.
            activetimer.StartTimer(myInfo.EndTime);
            activetimer.onTimeOut = delegate(GameObject x)
            {
                activityObj.SetActive(false);
            };
        }
        else
        {
            activityObj.SetActive(false);
            waitingtimer.text = "[b]12:00-15:00";
        }
    }

    void SetObjFalse()
    {
        waitingObj.SetActive(false);
        activityObj.SetActive(false);
    }
}
