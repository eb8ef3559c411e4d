/*
 * Starts newbie guides from task progress, tracks the current guide step, and lets the guide UI
 * find, measure and click registered widgets. Task events call OnTaskUpdate, which starts the
 * first config step whose task ID and step match, that no other step points to, and that has not
 * started since the last Init. Setting CurGuildInstanceID loads that step's config and notifies
 * DoGuide; an ID with no config ends the guide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新手引导管理器：任务到达引导配置的任务步骤时开始引导，按 nextId 逐步推进；
/// 界面控件通过 UIInstanceCtrl 登记到 NewGuideWidget，引导界面据此定位并点击控件。
/// </summary>
public class NewbieGuideMng
{
    #region 事件与数据
    /// <summary> 引导步骤变化，参数为当前引导ID(0为结束) </summary>
    public Action<int> DoGuide;
    /// <summary> 跳过全部引导 </summary>
    public Action SkipGuideEvent;
    /// <summary> 引导指向任务/队伍面板时切换页签 </summary>
    public Action SetTaskTeamToggle;
    /// <summary> 引导需要展开小地图时 </summary>
    public Action OpenLittleMap;
    /// <summary> 登录广告内容(json 文本)到达 </summary>
    public Action<string> OnLoginAdvertEvent;
    /// <summary> 登录广告界面本次登录是否还可打开 </summary>
    public bool CanOpenLoginAdvertWnd = true;
    /// <summary> 控件ID -> 登记的引导控件 </summary>
    public Dictionary<int, UIInstanceCtrl> NewGuideWidget = new Dictionary<int, UIInstanceCtrl>();

    /// <summary>
    /// The step ID and its config row are kept together; the setter always updates both.
    /// </summary>
    protected int curGuildInstanceID = 0;
    protected NewGuideRef curGuide = null;
    /// <summary> 本次登录已开始过的引导(起始步骤ID)，同一引导不重复触发 </summary>
    protected List<int> startedGuideList = new List<int>();
    /// <summary>
    /// Kept so UnRegist removes the handlers from the same task manager that Init subscribed to.
    /// </summary>
    protected MainPlayerMng mainPlayerMng;
    #endregion

    #region 构造
    /// <summary>
    /// Reuses the existing instance after UnRegist, so task handlers are detached before Init
    /// attaches them again and started guides are reset.
    /// </summary>
    public static NewbieGuideMng CreateNew(MainPlayerMng _main)
    {
        if (GameCenter.newbieGuideMng == null)
        {
            NewbieGuideMng newbieGuideMng = new NewbieGuideMng();
            newbieGuideMng.Init(_main);
            return newbieGuideMng;
        }
        GameCenter.newbieGuideMng.UnRegist();
        GameCenter.newbieGuideMng.Init(_main);
        return GameCenter.newbieGuideMng;
    }

    protected void Init(MainPlayerMng _main)
    {
        mainPlayerMng = _main;
        // New and updated tasks both go through the same start check.
        mainPlayerMng.taskMng.AddNewTask += OnTaskUpdate;
        mainPlayerMng.taskMng.updateSingleTask += OnTaskUpdate;
        mainPlayerMng.taskMng.OnTaskListUpdate += OnTaskListUpdate;
    }

    protected void UnRegist()
    {
        mainPlayerMng.taskMng.AddNewTask -= OnTaskUpdate;
        mainPlayerMng.taskMng.updateSingleTask -= OnTaskUpdate;
        mainPlayerMng.taskMng.OnTaskListUpdate -= OnTaskListUpdate;
        curGuildInstanceID = 0;
        curGuide = null;
        // Clearing this lets every guide start again after the next Init.
        startedGuideList.Clear();
    }
    #endregion

    #region 引导进度
    /// <summary>
    /// 当前引导步骤ID，设为0结束引导；每次设置都通知引导界面
    /// </summary>
    public int CurGuildInstanceID
    {
        get { return curGuildInstanceID; }
        set
        {
            curGuildInstanceID = value;
            curGuide = value == 0 ? null : ConfigMng.Instance.GetNewGuideRef(value);
            // An ID with no config row, such as a nextId missing from the config, ends the guide
            // instead of leaving a step with no data.
            if (curGuide == null) curGuildInstanceID = 0;
            // DoGuide fires on every set, even when the ID is unchanged.
            if (DoGuide != null) DoGuide(curGuildInstanceID);
        }
    }

    public NewGuideRef CurGuide
    {
        get { return curGuide; }
    }

    public bool IsInGuide
    {
        get { return curGuildInstanceID != 0; }
    }

    /// <summary> 跳过引导(如断线重连失败) </summary>
    public void SkipGuideOperator()
    {
        if (SkipGuideEvent != null) SkipGuideEvent();
        // Skip listeners hear first; then the reset sends DoGuide(0).
        CurGuildInstanceID = 0;
    }

    /// <summary>
    /// 任务新增或更新：任务ID与步骤对上某条引导的起始步骤时开始该引导
    /// </summary>
    protected void OnTaskUpdate(TaskInfo _info)
    {
        // No new guide starts while one is running.
        if (_info == null || IsInGuide) return;
        List<NewGuideRef> guideList = ConfigMng.Instance.NewGuideList();
        // Collects every ID some step points to: if step 3 has nextId 4, step 4 is never started
        // by a task.
        List<int> nextIDList = new List<int>();
        for (int i = 0; i < guideList.Count; i++)
        {
            if (guideList[i].nextId != 0) nextIDList.Add(guideList[i].nextId);
        }
        for (int i = 0; i < guideList.Count; i++)
        {
            NewGuideRef guide = guideList[i];
            // 只有不被其他步骤指向的起始步骤才由任务触发
            if (guide.taskID == 0 || guide.taskID != _info.ID || guide.taskStep != _info.Step) continue;
            // startedGuideList keeps the same guide from starting again when the task updates
            // again at the same step.
            if (nextIDList.Contains(guide.id) || startedGuideList.Contains(guide.id)) continue;
            startedGuideList.Add(guide.id);
            CurGuildInstanceID = guide.id;
            // Only the first matching guide in config order starts.
            return;
        }
    }

    /// <summary> 任务列表(如登录时的 d013)：主线任务的步骤也可开始引导 </summary>
    protected void OnTaskListUpdate(TaskDataType _dataType, TaskType _taskType)
    {
        // Other data types are ignored; if the fetched task info is null, OnTaskUpdate returns at
        // once.
        if (_dataType == TaskDataType.Started) OnTaskUpdate(mainPlayerMng.taskMng.GetMailTaskInfo());
    }
    #endregion

    #region 引导控件
    /// <summary> 点击登记的控件(转发 OnClick 消息) </summary>
    public void OnClickWidget(int _widgetID)
    {
        UIInstanceCtrl ctrl = GetWidget(_widgetID);
        if (ctrl != null)
        {
            // DontRequireReceiver stops SendMessage from logging an error when nothing on the
            // object handles OnClick.
            ctrl.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary> 控件点击区域大小：有碰撞盒取碰撞盒，否则取控件尺寸 </summary>
    public Vector3 GetSizeByWidgetID(int _widgetID)
    {
        UIInstanceCtrl ctrl = GetWidget(_widgetID);
        if (ctrl == null) return Vector3.zero;
        BoxCollider box = ctrl.GetComponent<BoxCollider>();
        // For example, a 200x60 widget with a 220x80 collider reports 220x80.
        if (box != null) return box.size;
        UIWidget widget = ctrl.GetComponent<UIWidget>();
        // With neither component the size is zero.
        return widget == null ? Vector3.zero : new Vector3(widget.width, widget.height, 0);
    }

    /// <summary> 控件世界坐标 </summary>
    public Vector3 GetPosByWidgetID(int _widgetID)
    {
        UIInstanceCtrl ctrl = GetWidget(_widgetID);
        return ctrl == null ? Vector3.zero : ctrl.transform.position;
    }

    /// <summary> 控件碰撞盒中心相对控件的偏移 </summary>
    public Vector3 GetBoxColliderByWidgetID(int _widgetID)
    {
        UIInstanceCtrl ctrl = GetWidget(_widgetID);
        if (ctrl == null) return Vector3.zero;
        BoxCollider box = ctrl.GetComponent<BoxCollider>();
        return box == null ? Vector3.zero : box.center;
    }

    protected UIInstanceCtrl GetWidget(int _widgetID)
    {
        UIInstanceCtrl ctrl;
        // A registered control whose object was destroyed compares equal to null in Unity, so it
        // counts as missing.
        if (NewGuideWidget.TryGetValue(_widgetID, out ctrl) && ctrl != null) return ctrl;
        // Each miss logs an error, and callers then get zero vectors or no click.
        Debug.LogError("新手引导找不到控件：" + _widgetID);
        return null;
    }
    #endregion
}
