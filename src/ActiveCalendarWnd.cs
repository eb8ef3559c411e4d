/*
 * Activity calendar window. On its first open it reads the reminder config table, groups the
 * entries by calendarType into CalendarActiveCombine rows sorted by type, lays one
 * ActiveCalendarItem per group into ActiveCalendarGrid, and then marks today's column. Clicking a
 * day cell opens an introduction panel with the activity's description and required level, colored
 * by whether the main player reaches that level; clicking the panel's background closes it. Rows
 * are cached by list index and reused, and once CalendarHasInit is set, later opens skip the
 * rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ActiveCalendarWnd : GUIBase
{  
    /// <summary>
    /// initActiveMinderRefList casts each config's calendarType number to this enum, and groups are
    /// sorted by these values.
    /// </summary>
    public enum CalendarType
    {
        FIRST = 1,
        SECOND = 2,
        THIRD = 3,
        FOUTH = 4,
        FIFTH = 5,
        SIXTH = 6
    }

    public UIButton closeButton;

    //活动全部展示
    public UIGrid ActiveCalendarGrid;

    public ActiveCalendarItem activeCalendarPrefab;

    public GameObject IntroduceWnd;

    public UISprite IntroduceCloseBG;

    public UILabel IntroduceLabel;

    public GameObject[] weeksBeFocus;

    public UILabel RequiredLevelLabel;

    //活动列表
    List<CalendarActiveCombine> activeMinderCombineList = new List<CalendarActiveCombine>();
    //界面刷新
    Dictionary<int, ActiveCalendarItem> calendarActiveDic = new Dictionary<int, ActiveCalendarItem>();

    /// <summary>
    /// Set only after a full rebuild, so the calendar is built once per window instance; an early
    /// return on a missing prefab leaves it false, and the next open tries again.
    /// </summary>
    private bool CalendarHasInit = false;

    private void Awake()
    {
        this.mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        if(closeButton != null)
        {
            UIEventListener.Get(closeButton.gameObject).onClick = delegate(GameObject x) { TryClose(); };
        }

        if (IntroduceCloseBG != null)
            UIEventListener.Get(IntroduceCloseBG.gameObject).onClick = OnCloseActiveIntroduceClick;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        //刷新活动日历
        if (!CalendarHasInit)
        {
            RefreshActiveCalendarInfo();
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    //刷新活动日历界面
    private void RefreshActiveCalendarInfo()
    {
        //刷新活动列表
        FDictionary minderRefDic = ConfigMng.Instance.GetActivereMinderRefTable();
        initActiveMinderRefList(minderRefDic);
        //活动日历界面刷新
        for (int i=0; i < calendarActiveDic.Count; i++)
        {
            // Every cached row, keys 0 to Count-1, is hidden first, so rows beyond the current
            // group count stay hidden.
            calendarActiveDic[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < activeMinderCombineList.Count; i++)
        {
            if (!calendarActiveDic.ContainsKey(i))
            {  
                if (activeCalendarPrefab ==null)
                {
                    Debug.LogError("Method----->RefreshActiveCalendarInfo:activeCalendarPrefab is null");
                    return;
                }
                ActiveCalendarItem tempActiveCalendarItem = GameObject.Instantiate(activeCalendarPrefab) as ActiveCalendarItem;

                // A new row is filled before it is added to the grid, while existing rows are
                // refilled in place.
                tempActiveCalendarItem.SetDat(activeMinderCombineList[i],OnOpenActiveIntroduceClick);

                UsualAPI.AddChild(ActiveCalendarGrid.gameObject, tempActiveCalendarItem.gameObject);
                tempActiveCalendarItem.gameObject.SetActive(true);

                calendarActiveDic.Add(i, tempActiveCalendarItem);
            }
            else
            {
                calendarActiveDic[i].SetDat(activeMinderCombineList[i], OnOpenActiveIntroduceClick);
                calendarActiveDic[i].gameObject.SetActive(true);
            }
        }
        if (ActiveCalendarGrid != null)
        {
            ActiveCalendarGrid.Reposition();
        }

        OnFocusWeek();

        CalendarHasInit = true;
    }

    //活动列表初始化
    private void initActiveMinderRefList(FDictionary _minderRefDic)
    {
        // A null or empty table returns before Clear, so any earlier list is kept.
        if (_minderRefDic == null || _minderRefDic.Count == 0)
            return;
        activeMinderCombineList.Clear();
        foreach (object value in _minderRefDic.Values)
        {

            ActivereMinderRef tempActiveMinderRef = value as ActivereMinderRef;
            // Example: entries of types 2, 1 and 2 in enumeration order give two groups, type 1
            // with one entry and type 2 with its two entries in that order, and the sort then puts
            // type 1 first.
            CalendarActiveCombine tempCal = activeMinderCombineList.Find((CalendarActiveCombine CombineItem) 
                =>  CombineItem.CalendarType == (CalendarType)tempActiveMinderRef.calendarType);
            if (tempCal != null)
            {
                tempCal.ActiveMidnerRefList.Add(tempActiveMinderRef);
            }
            else
            {
                CalendarActiveCombine tempCombine = new CalendarActiveCombine();
                tempCombine.CalendarType = (CalendarType)tempActiveMinderRef.calendarType;
                tempCombine.ActiveMidnerRefList.Add(tempActiveMinderRef);
                activeMinderCombineList.Add(tempCombine);         
            }
        }
        activeMinderCombineList.Sort(ActiveCalendarCampare.Instance);
    }
    //打开活动说明
    private void OnOpenActiveIntroduceClick(GameObject _obj)
    {
        if (IntroduceWnd != null)
        {
            IntroduceWnd.SetActive(true);
        }
        // The callback is registered on each activeItem's own GameObject, so the clicked object
        // carries the component and its ActiveID; -1 marks a cell that was never given data.
        activeItem active = _obj.GetComponent<activeItem>();
        if (active != null)
        {
            if (active.ActiveID != -1)
            {
                ActivereMinderRef activeMinderRef = ConfigMng.Instance.GetActivereMinderRef(active.ActiveID);
                if (activeMinderRef != null)
                {
                    StringBuilder strTemp1 = new StringBuilder();
                    strTemp1.Append("[FFC600]活动说明:  [-]");
                    strTemp1.Append(activeMinderRef.activeDes);
                
                    if (IntroduceLabel != null)
                    {
                        IntroduceLabel.text = strTemp1.ToString();
                    }
                    StringBuilder strTemp2 = new StringBuilder();
                    // The required level picks its color tag by comparison with the player's
                    // level: a requirement of 30 gets the second tag at level 25 and the first at
                    // level 30 or above.
                    strTemp2.Append(activeMinderRef.lv <= GameCenter.mainPlayerMng.MainPlayerInfo.Level ? "[1EFE00]" : "[FF0000]");
                    strTemp2.Append(activeMinderRef.lv);
                    strTemp2.Append("[-]级");
                        
                    if (RequiredLevelLabel != null)
                    {
                        RequiredLevelLabel.text = strTemp2.ToString();
                    }
                
                }
                else
                {
                    Debug.LogError("Method----->OnOpenActiveIntroduceClick:activeMinderRef is null");
                    return;
                }
            }
        }
        else
        {
            Debug.Log("Method----->OnOpenActiveIntroduceClick:active is null");
            return;
        }
    }

    //关闭活动说明
    private void OnCloseActiveIntroduceClick(GameObject _obj)
    {
        if(IntroduceWnd != null)
        {
            IntroduceWnd.SetActive(false);
        }
    }

    //已知需求,显示当前Week
    private void OnFocusWeek()
    {
        // Exactly seven markers are needed, one per day index.
        if (weeksBeFocus == null || weeksBeFocus.Length != 7)
        {
            Debug.LogError("Method----->OnFocusWeek: weeksBeFocus is null or have invalid length");
            return;
        }

        // Marker i lights when i equals today's System.DayOfWeek value, where Sunday is 0 and
        // Saturday is 6.
        for (int i = 0; i < weeksBeFocus.Length; ++ i)
        {
            // 当天
            weeksBeFocus[i].SetActive((int)GameCenter.mainPlayerMng.TimeDate.DayOfWeek == i);
        }
        
    }



}
