/*
 * Lists the achievements of one type in a grid, with a progress slider and text for that type.
 * Setting CurType to a new value refreshes the list, as does each GetSingleAchieveDataEvent while
 * enabled; opening only resets the slider and label. Rows are AchieveSingleUI instances that are
 * created on demand and reused, and the first row's button gets a fixed UIInstanceCtrl ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchieveKindSubWnd : SubWnd
{
    protected AchieveTotalInfo.Type curType;
    public AchieveTotalInfo.Type CurType
    {
        set
        {
            // Setting the same type again does nothing, so a refresh for the current type has to
            // come from the event.
            if( curType != value )
            {
                curType = value;
                Refresh();
            }
        }
    }

    public UISlider slider;
    public UILabel sliderLabel;
    public UIGrid gride;
    public UIScrollView view;
    protected List<AchieveSingleUI> uiList = new List<AchieveSingleUI>();
    
    void Awake()
    {
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        InitWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    void OnEnable()
    {
        GameCenter.achievementMng.GetSingleAchieveDataEvent += Refresh;
    }
    void OnDisable()
    {
        GameCenter.achievementMng.GetSingleAchieveDataEvent -= Refresh;
    }

    private void InitWnd()
    {
        if( slider != null )
        {
            slider.value = 0;
        }
        if( sliderLabel != null )
        {
            // "[b]" is the NGUI bold tag with no text after it, so the label starts empty.
            sliderLabel.text = "[b]";
        }
        
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    
    /// <summary>
    /// 刷新成就
    /// </summary>
    private void Refresh()
    {
        if( GameCenter.achievementMng == null )
        {
            Debug.LogError("成就数据管理类有问题找刘洋");
            return;
        }
        // Rows are hidden first, and then one row per achievement of the type is filled and shown.
        // With 4 existing rows, 6 achievements creates 2 more rows, while 2 achievements leaves
        // rows 2 and 3 hidden.
        List<AchieveSingleInfo> singleList = GameCenter.achievementMng.GetAchieveSingleInfoList(curType);
        int length = singleList.Count;
        HideAllUI();
        for( int i = 0; i < length; i++ )
        {
            // New rows are created under the grid only when there are fewer rows than entries.
            if( i >= uiList.Count && gride != null )
            {
                AchieveSingleUI ui = AchieveSingleUI.CreatNew(gride.gameObject, 0);
                uiList.Add(ui);
            }
            if( uiList[i] != null )
            {
                uiList[i].Refresh(singleList[i]);
            }
            if(i==0 && uiList[i] != null)
            {
                // Only the first row's get button receives the instance ID, and it is set again on
                // every refresh.
                SetFirstGuildeInstanceID(uiList[i]);
            }
            if( uiList[i] != null )
            {
                // By this point uiList holds at least i+1 rows, so this re-shows the row that
                // HideAllUI just hid.
                uiList[i].gameObject.SetActive(i < uiList.Count);
            }
        }
        // repositionNow defers the grid layout to NGUI's next update, and ResetPosition moves the
        // scroll view back to its start.
        if( gride != null ) gride.repositionNow = true;
        if( view != null ) view.ResetPosition();
        if( slider != null ) slider.value = GameCenter.achievementMng.GetCurAchieveTypeProcessRate(curType);
        if( sliderLabel != null )
        {
            sliderLabel.text = GameCenter.achievementMng.GetCurAchieveTypeProcess(curType);
        }
        
    }
    /// <summary>
    /// 使不能使用的UI隐藏
    /// </summary>
    protected void HideAllUI()
    {
        for( int i = 0; i < uiList.Count; i++ )
        {
            if( uiList[i] != null )
            {
                uiList[i].gameObject.SetActive(false);
            }
        }
    }
    protected void SetFirstGuildeInstanceID(AchieveSingleUI _ui)
    {
        if(_ui == null)
        {
            return;
        }
        UIInstanceCtrl ctrl = _ui.getBtn.GetComponent<UIInstanceCtrl>();
        if(ctrl != null)
        {
            ctrl.instanceID = 133;
        }
        else
        {
            Debug.LogError("ctrl找不到名为UIInstanceCtrl的组件");
        }
        
    }

}
