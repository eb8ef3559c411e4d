/*
 * Runs the death and revival window. It offers revival in the city, on the current map, or on the
 * spot for diamonds, and it sets the options by the current scene's type. OnOpen grays the camera
 * and hides the content. OnPlayDeadAniOver then calls OpenWnd, which shows the rows allowed for
 * the scene, starts the current-map cooldown, and shows the diamond cost. It also turns on
 * automatic revival with a 30-second timer where the scene allows it. The buttons send a revival
 * type of 1, 2 or 3 to the server. The manager's revival event brings that type back to Refresh,
 * which restores the camera, closes the timer and this window, and may path back to the death
 * point.
 */
using UnityEngine;

public class RebornWnd : GUIBase
{
    public UIButton rebornToCity;//复活城市
    public UIButton rebornCurMap;//复活当前地图
    public UIButton rebornCurPoint;//复活当前地点
    public UILabel rebornBtnLab;

    public UILabel costNum;//消耗数量
    public GameObject costObj;
    public UILabel rebornTimesLab;//今日复活次数
    public UITimer CDTime;//复活地图cd时间

    public GameObject hasMethod;//原地复活
    public GameObject noMethod;
    public UISpriteEx headIcon;
    /// <summary>
    /// Three option rows that OpenWnd hides per scene type after SetAllTrue has shown them all.
    /// </summary>
    public GameObject[] rebornType = new GameObject[3];
    public GameObject allGo;

    /// <summary>
    /// Reset to true on every open and cleared by any button click. Refresh therefore auto-paths
    /// only after a type 2 revival that no button in this window asked for.
    /// </summary>
    protected bool goAutoFight = true;

    /// <summary>
    /// Written by CostForReborn from the player's diamond total. ClickRebornCurPoint reads it
    /// before asking for an on-the-spot revival.
    /// </summary>
    protected bool isEnough;//是否足够原地复活


    protected void Awake()
    {
        if (rebornToCity == null)
        {
            Debug.LogError("rebornToCity 预制为空");
        }
        if (rebornCurMap == null)
        {
            Debug.LogError("rebornCurMap 预制为空");
        }
        if (rebornCurPoint == null)
        {
            Debug.LogError("rebornCurPoint 预制为空");
        }
        if (rebornBtnLab == null)
        {
            Debug.LogError("rebornBtnLab 预制为空");
        }
        if (costNum == null)
        {
            Debug.LogError("costNum 预制为空");
        }
        if (costObj == null)
        {
            Debug.LogError("costObj 预制为空");
        }
        if (rebornTimesLab == null)
        {
            Debug.LogError("rebornTimesLab 预制为空");
        }
        if (CDTime == null)
        {
            Debug.LogError("CDTime 预制为空");
        }
        if (hasMethod == null)
        {
            Debug.LogError("hasMethod 预制为空");
        }
        if (noMethod == null)
        {
            Debug.LogError("noMethod 预制为空");
        }

        // The reply raises OnGetRebornTimesEvent, which calls CostForReborn. Until that reply
        // arrives, RebornTimes is -1 and the cost stays hidden.
        GameCenter.rebornMng.C2S_GetRebornTimes();

        if (rebornToCity != null)//复活城市按钮点击事件
        {
            UIEventListener.Get(rebornToCity.gameObject).onClick = ClickRebornToCity;
        }
        if (rebornCurMap != null)//复活当前地图点击事件
        {
            UIEventListener.Get(rebornCurMap.gameObject).onClick = ClickRebornCurMap;
        }
        if (rebornCurPoint != null)//复活当前位置点击事件
        {
            UIEventListener.Get(rebornCurPoint.gameObject).onClick = ClickRebornCurPoint;
        }

        // Unlike the recharge window, this window does not close others when it opens.
        mutualExclusion = false;

    }

    protected override void OnOpen()
    {
        base.OnOpen();

        if (GameCenter.cameraMng != null)
        {
            GameCenter.cameraMng.MainCameraSetGray(true);
        }

        // Cleared by the click handlers, so it has to be set again for each death.
        goAutoFight = true;

        GameCenter.uIMng.HideGUI(GUIType.GROWCANONGUIDE);
        GameCenter.uIMng.HideGUI(GUIType.FIRSTCHARGETIP);

        if (allGo != null)
        {
            // The content stays hidden until the death animation finishes and OpenWnd shows it.
            allGo.SetActive(false);
        }
    }

    protected override void OnClose()
    {

        base.OnClose();
        if (GameCenter.cameraMng != null)
        {
            GameCenter.cameraMng.MainCameraSetGray(false);
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rebornMng.OnRebornEvent += Refresh;//复活之后
            GameCenter.rebornMng.OnGetRebornTimesEvent += CostForReborn;
            GameCenter.rebornMng.OnPlayDeadAniOver += OpenWnd;
        }
        else
        {
            GameCenter.rebornMng.OnRebornEvent -= Refresh;//复活之后
            GameCenter.rebornMng.OnGetRebornTimesEvent -= CostForReborn;
            GameCenter.rebornMng.OnPlayDeadAniOver -= OpenWnd;
        }
    }

    void Update()
    {
        // Checked every frame, so the dead window is hidden as soon as the main player is alive
        // again, by whatever route.
        if (!GameCenter.curMainPlayer.isDead)
        {
            GameCenter.uIMng.HideGUI(GUIType.DEADWND);
        }
    }

    //打开界面动画播完打开界面
    protected void OpenWnd()
    {
        if (allGo != null)
        {
            allGo.SetActive(true);
        }

        if (headIcon != null)
        {
            headIcon.spriteName = GameCenter.mainPlayerMng.MainPlayerInfo.IconName;
        }

        bool bShowHasMethod = true;
        bool bShowNoMethod = false;
        // Cleared first so that only the field and camp-field cases below turn automatic revival
        // on.
        GameCenter.rebornMng.AutoRelive = false;

        // The window is reused across deaths, so every row and the method panels are reset to
        // shown before the scene rules hide some of them.
        SetAllTrue();
        //复活界面显示规则
        var sceneRef = ConfigMng.Instance.GetSceneRef
        (
            GameCenter.mainPlayerMng.MainPlayerInfo.SceneID
        );

        if (sceneRef == null)
        {
            // With no scene config, none of the cooldown, cost or auto-revival steps run.
            Debug.LogError("找不到ID为：" + GameCenter.mainPlayerMng.MainPlayerInfo.SceneID + "的场景配置，场景表，策划：李华");
        }
        else
        {
            switch (sceneRef.sort)
            {
                case SceneType.CITY://主城
                    if (rebornType[0] != null)
                    {
                        rebornType[0].SetActive(false);
                    }
                    if (rebornType[1] != null)
                    {
                        rebornType[1].SetActive(false);
                    }
                    // In the city only the third row stays, and the diamond cost path is skipped.
                    bShowHasMethod = false;

                    break;
                case SceneType.PEACEFIELD://野外地图
                    GameCenter.rebornMng.AutoRelive = true;
                    bShowNoMethod = true;
                    break;
                case SceneType.CAMPFIELD://阵营战
                    bShowNoMethod = true;
                    GameCenter.rebornMng.AutoRelive = true;
                    break;
                // Both rows 0 and 1 are hidden and only the cooldown path runs. AutoRelive is set
                // to false again here on purpose.
                case SceneType.SCUFFLEFIELD:
                    if (rebornType[0] != null)
                    {
                        rebornType[0].SetActive(false);
                    }
                    if (rebornType[1] != null)
                    {
                        rebornType[1].SetActive(false);
                    }
                    bShowHasMethod = false;
                    bShowNoMethod = true;
                    GameCenter.rebornMng.AutoRelive = false;
                    break;

                // Dungeons hide only row 1. The defaults still apply, so the cost is shown and no
                // countdown starts.
                case SceneType.DUNGEONS://副本

                    if (rebornType[1] != null)
                    {
                        rebornType[1].SetActive(false);
                    }

                    break;

                case SceneType.BATTLEFIELD://战斗地图
                case SceneType.COUNTRYWARFIELD:


                    // All rows are hidden and the no-method panel replaces the has-method panel.
                    // bShowHasMethod stays true, so CostForReborn still updates the cost labels.
                    if (rebornType[0] != null)
                    {
                        rebornType[0].SetActive(false);
                    }
                    if (rebornType[1] != null)
                    {
                        rebornType[1].SetActive(false);
                    }
                    if (rebornType[2] != null)
                    {
                        rebornType[2].SetActive(false);
                    }

                    if (noMethod != null)
                    {
                        noMethod.SetActive(true);
                    }
                    if (hasMethod != null)
                    {
                        hasMethod.SetActive(false);
                    }

                    break;

                // Other scene types keep every row and show only the diamond cost.
                default:
                    break;

            }

            if (bShowNoMethod)
            {
                CountDown();
            }
            if (bShowHasMethod)
            {
                CostForReborn();
            }

            // Opens the timer UI and starts it at 30 through the countdown manager's event, if
            // anything is subscribed.
            if (GameCenter.rebornMng.AutoRelive)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.TIMER);
                if(GameCenter.countDownMng.OnCountDownEvent != null)
                {
                    GameCenter.countDownMng.OnCountDownEvent(30);
                }
            }
        }


    }

    protected void CountDown()//复活地图cd时间
    {
        // Parameter 503's value is used as the cooldown, in seconds, between revivals on the
        // current map.
        ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(503);
        if (paraRef == null)
        {
            Debug.LogError("找不到id为：503的常量配置，常量表，李华");
        }
        else
        {
            int time = (int)Time.time;
            int backTime = time - GameCenter.rebornMng.SuccessTime;

            // SuccessTime 0 means no earlier revival was recorded. For example, with a cooldown of
            // 60, SuccessTime 100 and a current time of 130, backTime is 30. The button is
            // disabled and the timer ends at 130 + 60 - 30 = 160.
            if (GameCenter.rebornMng.SuccessTime != 0 && backTime < paraRef.val)
            {
                if (rebornCurMap != null)
                {
                    rebornCurMap.isEnabled = false;
                }

                if (CDTime != null)
                {
                    CDTime.gameObject.SetActive(true);
                    CDTime.StartTimer(time + (int)paraRef.val - backTime);
                    // When the timer runs out, the current-map button is enabled again and the
                    // timer is hidden.
                    CDTime.onTimeOut = delegate (GameObject x)
                    {
                        rebornCurMap.isEnabled = true;
                        CDTime.gameObject.SetActive(false);
                    };
                }

            }
            else
            {
                if (CDTime != null)
                {
                    CDTime.gameObject.SetActive(false);
                }
                if (rebornCurMap != null)
                {
                    rebornCurMap.isEnabled = true;
                }
            }
        }
    }

    //原地复活 钻石复活 需要的钻石数
    protected void CostForReborn()
    {

        // -1 means today's revival count has not arrived yet. The method returns and runs again
        // when OnGetRebornTimesEvent fires.
        if (GameCenter.rebornMng.RebornTimes == -1)
        {
            Debug.Log("RebornTimes 为 -1，请确认是否收到当日复活次数");
            return;
        }

        ParaConfigRef idRef = ConfigMng.Instance.GetParaRef(501);
        ParaConfigRef numRef = ConfigMng.Instance.GetParaRef(502);

        if (idRef == null || numRef == null)
        {
            Debug.LogError("找不到id为：501或502的常量配置，策划：李华");
        }
        else
        {
            // The cost rises linearly with today's revivals. For example, with parameter 501 at
            // 10, parameter 502 at 5 and 2 revivals so far, the cost is 10 + 5 * 2 = 20.
            int diamondCost = (int)(idRef.val + numRef.val * GameCenter.rebornMng.RebornTimes);

            if(costObj != null)
            {
                costObj.gameObject.SetActive(true);
            }
            if (costNum != null)
            {
                costNum.text = "[b]" + diamondCost;
            }
            if (rebornTimesLab != null)
            {
                rebornTimesLab.text = "[b]" + GameCenter.rebornMng.RebornTimes;
            }

            int bindDiamondNum = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.BindDiamond);
            int diamondNum = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.Diamond);

            // Bound and unbound diamonds are added together before comparing. If the total falls
            // short, the spot button is disabled and its label loses its gradient.
            if (bindDiamondNum + diamondNum < diamondCost)
            {
                isEnough = false;
                //复活按钮点击状态
                if (rebornCurPoint != null)
                {
                    rebornCurPoint.isEnabled = false;
                }
                if (rebornBtnLab != null)
                {
                    rebornBtnLab.applyGradient = false;
                }
            }
            else
            {
                isEnough = true;
                if (rebornCurPoint != null)
                {
                    rebornCurPoint.isEnabled = true;
                }
                if (rebornBtnLab != null)
                {
                    rebornBtnLab.applyGradient = true;
                }
            }


        }

    }

    protected void SetAllTrue()
    {
        if (rebornType[0] != null)
        {
            rebornType[0].SetActive(true);
        }
        if (rebornType[1] != null)
        {
            rebornType[1].SetActive(true);
        }
        if (rebornType[2] != null)
        {
            rebornType[2].SetActive(true);
        }

        if (noMethod != null)
        {
            noMethod.SetActive(false);
        }
        if (hasMethod != null)
        {
            hasMethod.SetActive(true);
        }

    }

    #region       click
    protected void ClickRebornToCity(GameObject go)//城市复活
    {
        goAutoFight = false;
        GameCenter.rebornMng.C2S_AskReborn(1);
    }
    protected void ClickRebornCurMap(GameObject go)//当前地图复活
    {
        goAutoFight = false;
        GameCenter.rebornMng.C2S_AskReborn(2);
    }
    protected void ClickRebornCurPoint(GameObject go)//当前地点复活
    {
        // A player without enough diamonds gets a client message, and no request is sent.
        if (!isEnough)
        {
            GameCenter.messageMng.AddClientMsg(12, 209, false);
            return;
        }

        goAutoFight = false;
        GameCenter.rebornMng.C2S_AskReborn(3);
    }
    #endregion
    /// <summary>
    /// Called with the revival type the server applied: 1 for the city, 2 for the current map, 3
    /// for the current spot.
    /// </summary>
    protected void Refresh(int _rebornType)
    {
        //置灰效果
        if (GameCenter.cameraMng != null)
        {
            GameCenter.cameraMng.MainCameraSetGray(false);
        }

        if (GameCenter.rebornMng != null)
        {
            // The revival count has changed, so it is requested again to keep the next cost
            // correct.
            GameCenter.rebornMng.C2S_GetRebornTimes();
        }

        GameCenter.settlementMng.NeedStongWnd = true;

        // Paths back to the recorded position only after a type 2 revival that no click in this
        // window requested.
        if (_rebornType == 2 && goAutoFight == true)
        {
            PathFindUtility.TraceToScene
            (
                    GameCenter.curGameStage.SceneID,
                    GameCenter.rebornMng.CurPlayerPos
            );

            GameCenter.curMainPlayer.GoTrace();
        }

        GameCenter.uIMng.HideGUI(GUIType.TIMER);
        GameCenter.uIMng.HideGUI(GUIType.DEADWND);
        GameCenter.rebornMng.AutoRelive = false;

        //只有特定地图才显示
        if (GameCenter.curGameStage.SceneType == SceneType.CAMPFIELD
           || GameCenter.curGameStage.SceneType == SceneType.CITY
           || GameCenter.curGameStage.SceneType == SceneType.PEACEFIELD
           || GameCenter.curGameStage.SceneType == SceneType.SCUFFLEFIELD)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GROWCANONGUIDE);
        }
    }
}
