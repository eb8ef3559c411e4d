/*
 * Main seven-target window. Awake requests the overview data, and each OnSevenTargetInfoUpdate
 * while the window is bound redraws the day tiles from config list 1, reusing tiles keyed by
 * config id. Clicking a tile passes its config to TargetItemSubWnd and, for unlocked days,
 * requests that day's step data. On the first refresh after each open, the current open day's tile
 * is clicked from code so the detail panel opens on that day.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 七日目的界面
/// 主界面
/// </summary>
public class TargetMainWnd : GUIBase
{
    public UIGrid grid;
    public GameObject dayPrefab;
    public TargetItemSubWnd targetItemSubWnd;
    public UIButton closeBtn;
    public UIButton helpBtn;//帮助按钮
    public GameObject helpGo;

    /// <summary>
    /// Set on each open and cleared by the first Refresh, so the automatic day selection happens
    /// once per opening.
    /// </summary>
    private bool isFirst;//第一次打开

    private Dictionary<int, TargetMainUI> allItems = new Dictionary<int, TargetMainUI>();

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        // Sent when the window object wakes. Later updates reach Refresh through the event bound
        // in HandEvent.
        GameCenter.sevenTargetMng.C2S_RequestTargetMainInfo();
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) =>
            {
                // Closing switches the UI manager to no window instead of only hiding this object.
                GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
            };
        }
        if (helpBtn != null)
        {
            UIEventListener.Get(helpBtn.gameObject).onClick = OnClickTkBtn;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        isFirst = true;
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
            GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate -= Refresh;
        }
    }

    void OnClickTkBtn(GameObject _go)
    {
        if (helpGo != null)
        {
            // The help panel toggles on each click.
            helpGo.SetActive(!helpGo.activeSelf);
        }
    }
   
    //刷新显示
    void Refresh()
    {
        //目的主界面
        List<TargetMainRef> list = ConfigMng.Instance.GetTargetMainRefList(1); //新服：1
        for (int i = 0; i < list.Count; ++i)
        {
            TargetMainRef ref_data = list[i];
            if (ref_data != null)
            {
                // An existing tile has SetData run again so its lock, claimed and red point state
                // follow the new data.
                if (!allItems.ContainsKey(ref_data.id))
                {
                    TargetMainUI ui = TargetMainUI.CreateTargetMain(ref_data, grid.transform, RefreshTargetMain, dayPrefab);
                    allItems.Add(ref_data.id, ui);
                }
                else
                {
                    allItems[ref_data.id].SetData(ref_data, RefreshTargetMain);
                    allItems[ref_data.id].gameObject.SetActive(true);
                }
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
        if (isFirst)
        {
            isFirst = false;
            TargetMainRef record = GameCenter.sevenTargetMng.GetCurOpenDayRef();
            int day = record != null ? record.days : 1;
            if (allItems.ContainsKey(day))
            {
                // SendMessage reaches the tile's UIEventListener OnClick and fires
                // RefreshTargetMain as a real click would, bypassing the tile's collider. Without
                // a current day record, day 1 is used.
                allItems[day].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// 刷新右边的界面，点击某大类的按钮
    /// </summary>
    /// <param name="go"></param>
    public void RefreshTargetMain(UnityEngine.GameObject go)
    {
        // Reads the config stored by TargetMainUI.SetData. The day check below is needed because
        // the click sent from code above is not stopped by a disabled collider.
        TargetMainRef refData = UIEventListener.Get(go).parameter as TargetMainRef;
        targetItemSubWnd.UpdataInfo(refData);
        //只有开放的才请求数据
        if (GameCenter.sevenTargetMng.TargetDays >= refData.days)
        {
            //大类的信息
            GameCenter.sevenTargetMng.C2S_RequestEveryTargetInfo(refData.id);
        }
    }
}
