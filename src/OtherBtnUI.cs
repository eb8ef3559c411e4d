/*
 * Drives a side panel of the main HUD: a tird value readout with slider, an offline-time label and
 * button, one current-activity button with a calendar fallback, a battle-front result box, and
 * toggles for the city chest, Alex info and seven-item widgets. Awake wires the click handlers.
 * Start and OnSceneStateChange run the same refresh sequence. OnEnable and OnDisable attach and
 * detach handlers on several GameCenter managers, so later changes re-run single refreshes.
 * RefreshActivity also reschedules itself with Invoke, so the activity button changes when the
 * next queued start or end time arrives.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;


public class OtherBtnUI : MonoBehaviour
{
    public GameObject tirdBtn;
    public UILabel tirdValues;
    public UISlider tirdSldier;
    /// <summary>
    /// Reused for every tird readout, so refreshes don't allocate a new builder.
    /// </summary>
    protected StringBuilder tirdsb = new StringBuilder(128);
    public GameObject tirdDes;
    public GameObject OfflineHangPanel;
    public GameObject offlineButton;
    public UILabel remindtime;
    public TaskSevenItem taskSevenItem;

    public GameObject ActivityButton;
    public GameObject ActiveCalendarButton;
    public UILabel ActivityNameLabel;
    /// <summary>
    /// Replaced from config on every RefreshActivity run.
    /// </summary>
    protected FDictionary activityDic = new FDictionary();

    //军争王城
    public UITimer battleFrontTimer;
    public UILabel kingSquareHonourLabel;
    public UILabel kingSquareExpLabel;
    public GameObject battleFrontObj;
    public GameObject gotoBattleFrontBtn;

    //投石车
    public CityGetChestActUI cityGetChestUI;

    //王者岛的EXP
    public AlexInfoWnd alexInfoWnd;

    /// <summary>
    /// Each listener is attached only when its object is assigned, so any of these buttons may be
    /// left unset.
    /// </summary>
    void Awake()
    {
        if (null != tirdBtn)
        {
            UIEventListener.Get(tirdBtn).onClick = DesShow;
        }

        if (null != offlineButton)
        {
            UIEventListener.Get(offlineButton).onClick = (x) =>
                {
                    OfflineHangPanel.SetActive(true);
                };
        }
        if (null != gotoBattleFrontBtn)
        {
            UIEventListener.Get(gotoBattleFrontBtn).onClick = OnGotoBattleFront;
        }
        if (null != ActiveCalendarButton)
        {
            UIEventListener.Get(ActiveCalendarButton).onClick = (x) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.ACTIVECALENDAR, GUIType.NONE);
            };
        }
    }

    /// <summary>
    /// Unity runs Start after Awake and the first OnEnable, so the handlers are already wired when
    /// these refreshes run.
    /// </summary>
    void Start()
    {
        IsShowTirdUI();
        RefreshTirdValue();
        OnSetOfflineData();
        RefreshActivity();
        ReFreshBattleFront();
        RereshCityGetChestUI();
        RefAlexInfoWnd();
        RefreshSevenItem();
    }
    /// <summary>
    /// Paired with OnDisable so a hidden panel gets no updates and re-enabling does not stack
    /// duplicate handlers; the three-argument RefreshTirdValue overload is the one matching
    /// OnBaseUpdate.
    /// </summary>
    void OnEnable()
    {
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshTirdValue;
        GameCenter.kingSquareMng.OnGotHonourSquareBattleResultEvent += HonourSquareBattleFrontResult;

        GameCenter.dartMng.OnGetCityChestDataEvent += GetCityChestData;

        GameCenter.battleFieldMng.OnAlexInfoUpdate += RefAlexInfoWnd;

        GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate += RefreshSevenItem;
    }

    void OnDisable()
    {
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshTirdValue;
        GameCenter.kingSquareMng.OnGotHonourSquareBattleResultEvent -= HonourSquareBattleFrontResult;

        GameCenter.dartMng.OnGetCityChestDataEvent -= GetCityChestData;

        GameCenter.battleFieldMng.OnAlexInfoUpdate -= RefAlexInfoWnd;

        GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate -= RefreshSevenItem;
    }
    protected void DesShow(GameObject go)
    {
        if (null != tirdDes)
        {
            tirdDes.SetActive(true);
        }
    }
    protected void OnGotoBattleFront(GameObject obj)
    {
        GameCenter.curMainPlayer.TraceToScenePos(GameCenter.kingSquareMng.kingSquareInfo.SceneId, new Vector3(153,26,48), 
            ActionTypeAfterReach.None);
    }

    /// <summary>
    /// With no scene config the button keeps its current state.
    /// </summary>
    protected void IsShowTirdUI()
    {
        SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (null != sceneRef && null != tirdBtn)
        {
            tirdBtn.SetActive(sceneRef.fatigueEnable);
        }
    }

    /// <summary>
    /// Tags are checked independently: tird or VIP changes redraw the readout only in
    /// fatigue-enabled scenes, JiFenPoint or Level changes redo the offline text, and a Level
    /// report therefore triggers both of the last two blocks.
    /// </summary>
    protected void RefreshTirdValue(ActorBaseTag _tag, int _value, bool _isfromAbility)
    {
        if (_tag == ActorBaseTag.Tird
            || _tag == ActorBaseTag.VipLevel
            || _tag == ActorBaseTag.VipExp)//其他会导致体力值改变的
        {
            SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
            if (null != sceneRef && sceneRef.fatigueEnable)
            {
                RefreshTirdValue();
                if (null != GameCenter.abyssMng.RefreshVirlues)
                {
                    GameCenter.abyssMng.RefreshVirlues();
                }
            }
        }
        if (_tag == ActorBaseTag.JiFenPoint || _tag == ActorBaseTag.Level)
        {
            OnSetOfflineData();
        }
        if (_tag == ActorBaseTag.Level)
        {
            // Only a value of 80 or more refreshes here; a lower value does not hide the item.
            if (_value >= 80)
            {
                RefreshSevenItem();
            }
        }
    }

    protected void RefreshTirdValue()
    {
        MainPlayerInfo mpi = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (null != mpi)
        {
            // Clearing keeps the builder's capacity; the text reads current/max, e.g. 30/120.
            tirdsb.Remove(0, tirdsb.Length);
            tirdsb.Append(mpi.TirdValue.ToString());
            tirdsb.Append("/");
            tirdsb.Append(mpi.MaxTirdValue.ToString());

            if (null != tirdValues)
            {
                tirdValues.text = tirdsb.ToString();
            }

            if (null != tirdSldier)
            {
                // The float cast avoids integer division: 30 / 120 would give 0, while this gives
                // 0.25.
                tirdSldier.value = mpi.TirdValue / (float)mpi.MaxTirdValue;
            }
        }
    }


    private void OnSetOfflineData()
    {
        // Integer division: 125 gives 2, shown as "2" plus the hour suffix; 45 gives 0, so the raw
        // 45 is shown with the minute suffix. Leftovers under 60 are dropped once hours is at
        // least 1.
        int hours = GameCenter.curMainPlayer.actorInfo.JiFenDian / 60;
        TextReplaceConfigRef hourTextRef = ConfigMng.Instance.GetTextReplaceConfigRef(117);
        TextReplaceConfigRef minuteTextRef = ConfigMng.Instance.GetTextReplaceConfigRef(118);
        // A missing text config entry leaves the number with no suffix instead of failing.
        string hourText = (hourTextRef != null) ? hourTextRef.textReplace : string.Empty;
        string minuteText = (minuteTextRef != null) ? minuteTextRef.textReplace : string.Empty;
        if (hours == 0)
        {
            remindtime.text = GameCenter.curMainPlayer.actorInfo.JiFenDian + minuteText;
        }
        else
        {
            remindtime.text = hours.ToString() + hourText;

        }
        if (offlineButton != null)
        {
            offlineButton.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 90);
        }
    }
    /// <summary>
    /// Shows at most one running activity on the activity button, or else offers the calendar
    /// button from level 60. It also collects the times at which this result could change, so it
    /// can run itself again at the nearest one.
    /// </summary>
    private void RefreshActivity()
    {
        List<DateTime> timelist = new List<DateTime>();
        DateTime now = GameCenter.mainPlayerMng.TimeDate;
        activityDic = ConfigMng.Instance.GetActivereMinderRefTable();
        if (ActivityButton != null)
        {
            ActivityButton.gameObject.SetActive(false);
        }
        if (ActiveCalendarButton != null)
        {
            ActiveCalendarButton.gameObject.SetActive(false);
        }

        if (activityDic != null)
        {
            bool isOpen = false;
            // Entries are read by keys 1 through Count, so the table is expected to be keyed
            // contiguously from 1.
            for (int i = 1; i < activityDic.Count + 1; i++)
            {
                ActivereMinderRef activeRef = activityDic[i] as ActivereMinderRef;

                // Seconds are appended before parsing: "20:30" becomes "20:30:00", read as that
                // time of day on the current date.
                DateTime startTime = Convert.ToDateTime(activeRef.opentime + ":00");
                DateTime endTime = Convert.ToDateTime(activeRef.endtime + ":00");

                if (activeRef.week.Count >= 1)
                {
                    // A first weekday of 7 matches every day. Otherwise today's DayOfWeek (Sunday
                    // 0 to Saturday 6) must be in the list. DayOfWeek never yields 7, so 7 works
                    // only as this marker.
                    if (activeRef.week[0] == 7 || activeRef.week.FindAll(item => { return item == (int)now.DayOfWeek; }).Count != 0)
                    {
                        // A check result of 0, with the level met, shows the activity and queues
                        // its end time. The now != endTime test keeps the activity hidden at the
                        // exact instant it ends. A result of -1 queues the start time instead.
                        if (GameCenter.timeMng.JugeMentTimeIsInside(startTime, endTime, now) == 0 && GameCenter.mainPlayerMng.MainPlayerInfo.Level >= activeRef.lv && now != endTime)
                        {
                            timelist.Add(endTime);
                            isOpen = true;
                            ActivityButton.gameObject.SetActive(true);
                            UISpriteEx ex = ActivityButton.gameObject.GetComponentInChildren<UISpriteEx>();
                            if (ex != null)
                            {
                                ex.spriteName = activeRef.pic;
                            }
                            if (ActivityNameLabel != null)
                            {
                                ActivityNameLabel.text = activeRef.activeName;
                            }
                            // Assigned with =, so each matching entry replaces the previous
                            // handler, sprite and name; when several are running, the last one in
                            // key order is shown. activeRef is declared inside the loop, so each
                            // handler keeps its own entry.
                            UIEventListener.Get(ActivityButton.gameObject).onClick = (_obj) =>
                            {
                                if (activeRef.type == ActiveMinderType.OpenWnd)
                                {
                                    // When both system ids are zero, the entry id picks the
                                    // action. Otherwise the two ids open a UI through the
                                    // seven-target manager.
                                    if (activeRef.sysId1 == 0 && activeRef.sysId2 == 0)
                                    {
                                        DoActActionFromId(activeRef.id);
                                    }
                                    else
                                    {
                                        GameCenter.sevenTargetMng.ActionToUI((FunctionType)activeRef.sysId1, activeRef.sysId2);
                                    }
                                }

                                if (activeRef.type == ActiveMinderType.Road)
                                {
                                    // Camp 2 paths to npcId2 and camp 3 to npcId; any other camp
                                    // does nothing, and a failed trace is only logged.
                                    switch (GameCenter.mainPlayerMng.MainPlayerInfo.Camp)
                                    {
                                        case 2:
                                        if (!PathFindUtility.TraceToNpc(activeRef.npcId2))
                                                Debug.LogError(activeRef.activeName + "寻路失败");
                                            break;
                                        case 3:
                                            if (!PathFindUtility.TraceToNpc(activeRef.npcId))
                                                Debug.LogError(activeRef.activeName + "寻路失败");
                                            break;
                                    }
                                }
                            };
                        }
                        else if (GameCenter.timeMng.JugeMentTimeIsInside(startTime, endTime, now) == -1)
                        {
                            timelist.Add(startTime);
                        }
                    }
                }
            }

            if (ActiveCalendarButton != null)
            {
                // Shown from level 60, and only when no activity was opened in this run.
                ActiveCalendarButton.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 60 && !isOpen);
            }

            if (timelist.Count > 1)
            {
                // Sorted ascending, so index 0 is the nearest queued time.
                timelist.Sort(SortDateTime);
            }
            if (timelist.Count > 0)
            {
                DateTime nextTime = timelist[0];
                // Truncated seconds until that time. For example, now 19:50:00 and a start at
                // 20:00:00 gives 600, so RefreshActivity runs again in ten minutes. CancelInvoke
                // keeps only one re-run pending, and a non-positive value schedules nothing.
                int seconds = (int)(nextTime - now).TotalSeconds;
                if (seconds > 0)
                {
                    CancelInvoke("RefreshActivity");
                    Invoke("RefreshActivity", seconds);
                }
            }
        }
    }

    /// <summary>
    /// Ascending comparer for List.Sort: 1 when the first time is later, -1 when earlier, 0 when
    /// equal.
    /// </summary>
    private int SortDateTime(DateTime _dateTimeOne, DateTime _dateTimeTwo)
    {
        if ((_dateTimeOne - _dateTimeTwo).TotalSeconds > 0)
        {
            return 1;
        }
        else if ((_dateTimeOne - _dateTimeTwo).TotalSeconds < 0)
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// Only id 10 has an action; other ids do nothing.
    /// </summary>
    private void DoActActionFromId(int _id)
    {
        //英雄诏狱
        if (_id == 10)
        {
            GameCenter.curMainPlayer.TraceToScene(100000);
        }
    }

    /// <summary>
    /// Only hides the box outside CAMPFIELD scenes; showing it is left to
    /// HonourSquareBattleFrontResult.
    /// </summary>
    private void ReFreshBattleFront()
    {
        if (GameCenter.curGameStage.SceneType != SceneType.CAMPFIELD)
        {
            //离开阵营国土城就隐藏守城冲击结果；
            if (null != battleFrontObj)
            {
                battleFrontObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// With time left, shows the box and starts a countdown whose timeout hides it again. The
    /// honour and exp labels are written whether or not time is left.
    /// </summary>
    private void HonourSquareBattleFrontResult()
    {
        if (GameCenter.mainPlayerMng.kingSquareMng.BattleFrontResultInfo.battleFrontLeftTime>0)
        {
            //显示结果
            if (null!=battleFrontObj)
            {
                battleFrontObj.SetActive(true);
            }

            if (null!= battleFrontTimer)
            {
                battleFrontTimer.StartIntervalTimer(GameCenter.mainPlayerMng.kingSquareMng.BattleFrontResultInfo.battleFrontLeftTime);
                battleFrontTimer.onTimeOut = (x) =>
                {
                    //冲击时间结束
                    battleFrontObj.SetActive(false);
                };
            }
        }

        if (null!= kingSquareHonourLabel)
        {
            kingSquareHonourLabel.text = GameCenter.mainPlayerMng.kingSquareMng.BattleFrontResultInfo.HonourGot.ToString();
        }
        if (null!= kingSquareExpLabel)
        {
            kingSquareExpLabel.text = GameCenter.mainPlayerMng.kingSquareMng.BattleFrontResultInfo.ExpGot.ToString();
        }
    }



    private void RereshCityGetChestUI()
    {
        if (null != cityGetChestUI)
        {
            cityGetChestUI.gameObject.SetActive(GameCenter.dartMng.IsInCityGetChestTime());
        }
    }

    /// <summary>
    /// Incoming chest data makes the widget visible even if the time check hid it, then refreshes
    /// its contents.
    /// </summary>
    private void GetCityChestData()
    {
        if (null != cityGetChestUI && !cityGetChestUI.gameObject.activeSelf)
        {
            cityGetChestUI.gameObject.SetActive(true);
        }
        if (null != cityGetChestUI)
        {
            cityGetChestUI.RefreshData();
        }
    }


    /// <summary>
    /// Shown only when HasAlex is true and the stage's scene id is 5000017; every other case hides
    /// it.
    /// </summary>
    private void RefAlexInfoWnd()
    {
        if (GameCenter.battleFieldMng.HasAlex && GameCenter.curGameStage.SceneID == 5000017)
        {
            if (null != alexInfoWnd)
                alexInfoWnd.gameObject.SetActive(true);
        }
        else
        {
            if (null != alexInfoWnd)
                alexInfoWnd.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// At level 80 or above the item is shown and refreshed; below that it is hidden without a
    /// refresh.
    /// </summary>
    private void RefreshSevenItem()
    {
        if (null != taskSevenItem)
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 80)
            {
                taskSevenItem.gameObject.SetActive(true);
                taskSevenItem.RefreshTaskSevenItem();
            }
            else
            {
                taskSevenItem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Repeats Start's full refresh sequence so every widget matches the current scene and player
    /// state.
    /// </summary>
    public void OnSceneStateChange()
    {
        IsShowTirdUI();
        RefreshTirdValue();
        OnSetOfflineData();
        RefreshActivity();
        ReFreshBattleFront();
        RereshCityGetChestUI();
        RefAlexInfoWnd();
        RefreshSevenItem();
    }

}
