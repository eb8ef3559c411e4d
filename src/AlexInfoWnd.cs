/*
 * Shows the live state of an Alex battle: red and blue scores with up to five flag icons each, a
 * list of capture points, and a dungeon countdown. While enabled, it redraws scores on
 * OnAlexInfoUpdate and point rows on OnAlexPointUpdate, and restarts the timer on
 * OnDungeonTimeUpdate. The guide panel opens from guideBtn and fills the point rows. A row's goto
 * button moves the player to that point's position in the current scene and closes the guide.
 * Disabling the object drops the subscriptions and clears HasAlex.
 */
using UnityEngine;
using st.net.NetBase;


public class AlexInfoWnd : MonoBehaviour
{
    public AlexPointItem[] alexPointItem =new AlexPointItem[5];

    public UILabel blueScore;
    public GameObject[] blueFlag;
    public UILabel redScore;
    public GameObject[] redFlag;

    public UITimer countDown;
    public GameObject guideBtn;
    public GameObject  closeGuide;
    public GameObject guideObj;
    /// <summary>
    /// Last chosen travel target. It is kept between calls, so an id outside 1 to 5 in OnGoto
    /// reuses the previous target.
    /// </summary>
    Vector3 pointPosition=new Vector3();
    void Awake()
    {
        if (guideBtn != null)
        {
            UIEventListener.Get(guideBtn).onClick = OpenGuide;
        }

        if (closeGuide != null)
        {
            UIEventListener.Get(closeGuide).onClick = CloseGuide;
        }
    }
    void OnEnable()
    {
        // Runs once before subscribing, because after that the timer is only restarted when
        // dungeonMng reports a new time.
        CountDowm();

        GameCenter.battleFieldMng.OnAlexInfoUpdate += Refresh;
        GameCenter.battleFieldMng.OnAlexPointUpdate += RefPointItem;
        GameCenter.dungeonMng.OnDungeonTimeUpdate += CountDowm;
    }

    void OnDisable()
    {
        GameCenter.battleFieldMng.OnAlexInfoUpdate -= Refresh;
        GameCenter.battleFieldMng.OnAlexPointUpdate -= RefPointItem;
        GameCenter.dungeonMng.OnDungeonTimeUpdate -= CountDowm;
        GameCenter.battleFieldMng.HasAlex = false;
    }

    private void OpenGuide(GameObject go)
    {
        if (guideObj != null)
        {
            guideObj.SetActive(true);
        }
        RefPointItem();
    }
    private void CloseGuide(GameObject go)
    {
       
        Close();
    }

    void Close()
    {
        if (guideObj != null)
        {
            guideObj.SetActive(false);
        }
    }

    //刷新红蓝数据
    void Refresh()
    {
        // Each side hides all five flags and then shows the first N, where N is that side's flag
        // count; for BlueFlag = 3, flags 0 to 2 show and 3 to 4 stay hidden.
        if (blueScore != null)
        {
            blueScore.text = GameCenter.battleFieldMng.BlueScore.ToString();
        }
        for (int i = 0; i < 5; i++)
        {
            if (blueFlag[i] != null)
            {
                blueFlag[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < GameCenter.battleFieldMng.BlueFlag; i++)
        {
            if (blueFlag[i] != null)
            {
                blueFlag[i].gameObject.SetActive(true);
            }
        }

        if (redScore != null)
        {
            redScore.text = GameCenter.battleFieldMng.RedScore.ToString();
        }
        for (int i = 0; i < 5; i++)
        {
            if (redFlag[i] != null)
            {
                redFlag[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < GameCenter.battleFieldMng.RedFlag; i++)
        {
            if (redFlag[i] != null)
            {
                redFlag[i].gameObject.SetActive(true);
            }
        }
    }

    //倒计时
    void CountDowm()
    {
        if (countDown != null)
        {
            // A positive time restarts the timer and replaces any earlier timeout handler. At
            // timeout, or at once when no time is left, the whole window is deactivated, which
            // runs OnDisable.
            if (GameCenter.dungeonMng.DungeonTime > 0)
            {
                countDown.gameObject.SetActive(true);
                countDown.StartIntervalTimer(GameCenter.dungeonMng.DungeonTime);
                countDown.onTimeOut = delegate(GameObject x)
                {
                    this.gameObject.SetActive(false);
                };
            }
            else
            {
                this.gameObject.SetActive(false);
            }

        }
    }

    //刷新占点信息
    void RefPointItem()
    {
        // Row i gets the i-th point from battleFieldMng, with OnGoto as its goto callback.
        for (int i = 0; i < GameCenter.battleFieldMng.alexPointList.Count; i++)
        {
            if (alexPointItem[i] != null)
            {
                alexPointItem[i].SetData(GameCenter.battleFieldMng.alexPointList[i],OnGoto);
            }
        }
    }

    void OnGoto(reward_info info)
    {
        if (info != null)
        {
            // Ids 1 to 5 map to fixed positions; for id 3 the target is (200, 25, 192).
            switch (info.id)
            {
                case 1: pointPosition = new Vector3(136, 25 + 1, 125);  break;
                case 2: pointPosition = new Vector3(79, 25, 68);  break;
                case 3: pointPosition = new Vector3(200, 25, 192);  break;
                case 4: pointPosition = new Vector3(91, 25, 179); break;
                case 5: pointPosition = new Vector3(178, 25, 73); break;
            }


            GameCenter.curMainPlayer.GoToScene(GameCenter.curGameStage.SceneID, pointPosition);
        }
        // The guide closes even when info is null.
        Close();
    }
}
