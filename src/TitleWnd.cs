/*
 * Title window that lists the titles of the selected category, obtained ones first, and shows the
 * title in use at the top. For the clicked title it shows the description, permanent attributes,
 * remaining time and a use button. Opening loads the default category, refreshes, builds the
 * category tabs once, then fires the default tab's click, which reloads, re-sorts and refreshes
 * again. Row objects and attribute items are cached by index and reused: all are hidden, then only
 * as many as the current list needs are refilled and shown. While bound, TitleMng events redraw
 * the list and the description.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// 称号UI
/// </summary>
public class TitleWnd : GUIBase
{
    [SerializeField]
    public TitleSingle useing;

    [SerializeField]
    public GameObject unuse;
    
    [SerializeField]
    public UIScrollBar bar;
    
    [SerializeField]
    public UIGrid titleGrid;

    [SerializeField]
    public UIButton closeButton;

    [SerializeField]
    public GameObject closeCover;

    [SerializeField]
    public UILabel curDescribe;

    [SerializeField]
    public UIButton useTitle;

    [SerializeField]
    public GameObject singleTitler;

    [SerializeField]
    public PassiveAttributeItem passiveAttrItem;

    [SerializeField]
    public TitleTypeItem titleTypeItem;

    [SerializeField]
    public UIGrid passiveUIGrid;

    [SerializeField]
    public UIGrid titleTypeGrid;


    [SerializeField]
    public UIScrollView titleScrollView;

    [SerializeField]
    public UITimer limitTime;

    /// <summary>
    /// Title last clicked in the list. The description, attributes, timer and use button all read
    /// it, and OnClickUse sends its ID.
    /// </summary>
    private TitleInfo curInfo;

    /// <summary>
    /// When set, the next RefreshTitle fires a click on the first row, selecting it, and then
    /// clears the flag.
    /// </summary>
    private bool isFrist;

    /// <summary>
    /// Row scripts keyed by position in the list. They persist across category switches and are
    /// refilled rather than recreated.
    /// </summary>
    private Dictionary<int, TitleSingle> data = new Dictionary<int, TitleSingle>();

    private Dictionary<int, PassiveAttributeItem> passiveAttributeDic = new Dictionary<int, PassiveAttributeItem>();

    private List<TitleInfo> allTitleList;

    /// <summary>
    /// 当前选中的称号类型
    /// </summary>
    public TitleMng.TitleType currentTitleType = TitleMng.TitleType.TYPE1;

    /// <summary>
    /// True until the end of the first OnOpen. While it is true, a tab click does not re-arm
    /// isFrist, so on the very first opening the first row is auto-clicked once, from OnOpen's own
    /// RefreshTitle. On later openings the tab click re-arms it and the first row is clicked again.
    /// </summary>
    private bool isFristInto = true;

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        this.mutualExclusion = true;//互斥
        if (useTitle != null)
        {
            UIEventListener.Get(useTitle.gameObject).onClick += OnClickUse;
        }

        if (closeButton != null)
        {
            UIEventListener.Get(closeButton.gameObject).onClick += TryClose;
        }

        if (null != closeCover)
        {
            UIEventListener.Get(closeCover.gameObject).onClick += TryClose;
        }

    }

    /// <summary>
    /// 当界面被打开时触发
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // Armed so the RefreshTitle below selects the first row and fills the description without
        // a user click.
        isFrist = true;
        SortInfo();
        RefreshTitle(GameCenter.titleMng.CurUseTitle);
        // Must follow RefreshTitle, because RefreshTitle builds the tabs through SetTitleType.
        // Without tabs, SetDefaultTitleType only stores the type and fires no click.
        SetDefaultTitleType(TitleMng.TitleType.TYPE1);
        isFristInto = false;
    }

    
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // UpdateTitle redraws the list and the in-use row, and RefreshState redraws only the
            // description. Unbinding removes the same two handlers.
            GameCenter.titleMng.UpdateTitle += RefreshTitle;
            GameCenter.titleMng.RefreshState += RefreshDescribe;
        }
        else
        {
            GameCenter.titleMng.UpdateTitle -= RefreshTitle;
            GameCenter.titleMng.RefreshState -= RefreshDescribe;
        }
    }
    void OnClickClose(GameObject go)
    {
        
    }
    /// <summary>
    /// 排序
    /// </summary>
    void SortInfo()
    {
        // Reloads the list for currentTitleType, so it must run after that field changes and
        // before the grid is refilled.
        allTitleList = GameCenter.titleMng.GetTitleInfoListByType(currentTitleType);
        SortForTitle();
    }

    /// <summary>
    /// Moves each obtained title to the next front slot by swapping. Obtained titles keep their
    /// order, but unobtained ones can be reordered. For example, A(no), B(yes), C(no), D(yes)
    /// becomes B, D, C, A.
    /// </summary>
    void SortForTitle()
    {
        int num = 0;
        for (int i = 0; i < allTitleList.Count;i++)
        {
            if (allTitleList[i].HadGot)
            {
                TitleInfo temp = allTitleList[num];
                allTitleList[num] = allTitleList[i];
                allTitleList[i] = temp;
                num++;
            }
        }
    }

    void RefreshPage()
    {
        // After the refresh the scroll view is put back to its start, so a new category is shown
        // from the top.
        RefreshTitle(GameCenter.titleMng.CurUseTitle);
        titleScrollView.ResetPosition();
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    void RefreshTitle(TitleInfo info)
    {
        // The argument only decides whether the in-use row or the placeholder shows. The row
        // itself is filled from CurUseTitle, read here.
        TitleInfo curUse = GameCenter.titleMng.CurUseTitle;
        //单本
        if (useing != null)
        {
            if (info != null)
            {
                useing.FillInfo(curUse, true);
                useing.gameObject.SetActive(true); 
                unuse.SetActive(false); 
            }
            else
            {
                unuse.SetActive(true); 
                useing.gameObject.SetActive(false); 
            }
        }

        // Needs allTitleList loaded by SortInfo first; a null list is only logged.
        FillTitleGrid(allTitleList);

        if (data.Count > 0 && isFrist)
        {
            // Row 0 is the top of the sorted list. Sending it OnClick reaches the listener set in
            // FillTitleGrid, which selects that title through OnClickTitle.
            data[0].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            isFrist = false;
        }
        //刷新称号类型列表       
        SetTitleType();
       
    }
    /// <summary>
    /// 刷新称号列表
    /// </summary>
    /// <param name="_titleInforList"></param>
    void FillTitleGrid(List<TitleInfo> _titleInforList)
    {
        if (_titleInforList != null)
        {
            // Every cached row is hidden first, and only indexes below the new count are shown
            // again. For example, with 8 cached rows and a 5-title category, rows 0–4 are refilled
            // and shown while rows 5–7 stay hidden.
            reSetUIGrid(titleGrid, false);

            //称号列表
            for (int i = 0; i < _titleInforList.Count; i++)
            {
                if (!data.ContainsKey(i))
                {
                    // A new row is cloned from the singleTitler template only for an index not yet
                    // cached.
                    GameObject go = GameObject.Instantiate(singleTitler);

                    go.SetActive(true);
                    UsualAPI.AddChild(titleGrid.gameObject, go);
                    // go is declared inside the loop, so each row's click passes its own object to
                    // OnClickTitle.
                    UIEventListener.Get(go).onClick = (x) =>
                    {
                        this.OnClickTitle(go);
                    };

                    TitleSingle script = go.GetComponent<TitleSingle>();
                    if (script != null)
                    {
                        script.FillInfo(allTitleList[i], false);

                        data.Add(i, script);
                    }
                }
                else
                {
                    data[i].FillInfo(allTitleList[i], false);
                    data[i].gameObject.SetActive(true);
                }
            }

            titleGrid.Reposition();
        }
        else
        {
            Debug.LogError("_titleInforList is null");
        }
    }
    void reSetUIGrid(UIGrid _uiGrid, bool _enable)
    {
        if (_uiGrid == null)
        {
            Debug.LogError("Method----->reSetUIGrid:_uiGrid is null");
            return;
        }

        // Covers direct children only; a null grid is logged and nothing changes.
        for (int i = 0; i < _uiGrid.transform.childCount; i++)
        {
            _uiGrid.transform.GetChild(i).gameObject.SetActive(_enable);
        }
    }

    /// <summary>
    /// 点击称号切换详细信息
    /// </summary>
    /// <param name="cur"></param>
    void OnClickTitle(GameObject cur)
    {
        // If the object has no TitleSingle, curInfo keeps the previous selection and the
        // description is redrawn for that title.
        TitleSingle script = cur.GetComponent<TitleSingle>();
        if (script != null)
        {
            curInfo = script.GetInfo();
        }
 
        RefreshDescribe();
    }

   void RefreshDescribe()
    {
       
        // Nothing is drawn until some row has been selected, including when RefreshState fires
        // first.
        if (curInfo != null)
        {
            if (curDescribe != null)
            {
                curDescribe.text = curInfo.Describe;
            }

            //永久属性 
            if (passiveAttrItem != null)
            {
                List<TitlesProp> listTemp = curInfo.PermanentPropList;
 
                // Attribute items follow the same scheme as the title rows: all are hidden, then
                // items are reused by index from passiveAttributeDic or created from the template,
                // each showing a name and "+value".
                UsualAPI.ResetUIGridChildrenState(passiveUIGrid,false);
                for (int i = 0; i < listTemp.Count; i++)
                { 
                    if (!passiveAttributeDic.ContainsKey(i))
                    {
                        PassiveAttributeItem temp = GameObject.Instantiate(passiveAttrItem);
                        UsualAPI.AddChild(passiveUIGrid.gameObject, temp.gameObject);
                        
                        string name = ConfigMng.Instance.GetAttributeTypeName(listTemp[i].tag);
                        string value = "+" + listTemp[i].value;
                        temp.Set(name, value);
                        temp.gameObject.SetActive(true);
                        passiveAttributeDic.Add(i, temp);
               
                    }
                    else
                    {
                        string name = ConfigMng.Instance.GetAttributeTypeName(listTemp[i].tag);
                        string value = "+" + listTemp[i].value;
                        passiveAttributeDic[i].Set(name, value);
                        passiveAttributeDic[i].gameObject.SetActive(true);
                    }
              
                  
                }
                passiveUIGrid.Reposition();
            }

            //剩余时限显示
            if (limitTime != null)
            {
                // The countdown shows only for an obtained TYPE4 title with time left; in every
                // other case it is hidden.
                if (curInfo.TitleType == TitleMng.TitleType.TYPE4 && curInfo.HadGot)
                {
                    limitTime.gameObject.SetActive(true);
                    if (curInfo.SurplusTime > 0)
                    {
                        //当剩余时间大于1天时就显示天数
                        if (curInfo.SurplusTime > 86400)
                        {
                            limitTime.timeShowMode = UITimer.TimeShowMode.Days;
                        }
                        else
                        {
                            limitTime.timeShowMode = UITimer.TimeShowMode.Electron;
                        }
                        limitTime.StartIntervalTimer(curInfo.SurplusTime);
                        // The timer hides itself when time runs out. The handler is assigned, not
                        // added, so reselecting a title does not stack handlers.
                        limitTime.onTimeOut = (x) => { limitTime.gameObject.SetActive(false); };
                    }
                    else
                    {
                        limitTime.gameObject.SetActive(false);
                    }
                }
                else
                {
                    limitTime.gameObject.SetActive(false);
                }
            }

            //使用按钮
            if (useTitle != null)
            {
                // Shown only for an obtained title that is not the one in use. Obtained with
                // nothing in use shows the button, obtained with a matching ID hides it, and not
                // obtained always hides it.
                useTitle.gameObject.SetActive(curInfo.HadGot && ((GameCenter.titleMng.CurUseTitle == null) || ((GameCenter.titleMng.CurUseTitle != null && !(GameCenter.titleMng.CurUseTitle.ID == curInfo.ID)))));
            }
        }
    }
    
    /// <summary>
    /// 使用称号（当前称号高亮显示）
    /// </summary>
    public void OnClickUse(GameObject obj)
    {
        // Sends the selected title's ID. curInfo comes from a row click, either real or the
        // simulated first-row click.
        GameCenter.titleMng.C2S_UseTitle(curInfo.ID);
    }
    /// <summary>
    /// 禁用称号
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickDisable(UnityEngine.GameObject obj)
    {
        // Uses the same request as OnClickUse, but with ID 0.
        GameCenter.titleMng.C2S_UseTitle(0);
    }

    void SetTitleType()
    {
        // Tabs are built only while the grid has no children, so this runs once per window object.
        // Each TitleType value whose name from TitleMng is non-empty gets a tab wired to
        // OnTitleTypeClick.
        if (titleTypeGrid.GetChildList().Count == 0)
        {
            foreach (var item in Enum.GetValues(typeof(TitleMng.TitleType)))
            {
                TitleTypeItem temp_GameObject = GameObject.Instantiate(titleTypeItem);

                    if (temp_GameObject == null) continue;
                    // Parsing the value's own name gives back the same enum value, typed as
                    // TitleType.
                    TitleMng.TitleType temp_Title = (TitleMng.TitleType)Enum.Parse(typeof(TitleMng.TitleType), item.ToString());
                    string temp_TitleTypeName = GameCenter.titleMng.GetTitleTypeName(temp_Title);
                    if (temp_TitleTypeName != string.Empty)
                    {
                        UIEventListener.Get(temp_GameObject.gameObject).onClick = OnTitleTypeClick;
                        temp_GameObject.Set(temp_TitleTypeName, temp_Title);
                        UsualAPI.AddChild(titleTypeGrid.gameObject, temp_GameObject.gameObject);
                        temp_GameObject.gameObject.SetActive(true);
                    }
                
            }
        }
    }

    public  void SetDefaultTitleType(TitleMng.TitleType _type)
    {
        // Stored first, so the type is kept even when no tabs exist yet.
        currentTitleType = _type;
        if (titleTypeGrid.GetChildList().Count != 0)
        {
            List<Transform> titleTypeList = titleTypeGrid.GetChildList();
            for (int i = 0; i < titleTypeList.Count; i++)
            {
                TitleTypeItem temp = titleTypeList[i].GetComponent<TitleTypeItem>();
                UIToggle temp_UIToggle = temp.gameObject.GetComponent<UIToggle>();
                if (temp != null && temp_UIToggle != null)
                {
                    if (temp.tileType == _type)
                    {
                        temp_UIToggle.value = true;
                        // Checks the matching tab and calls its click handler directly, which runs
                        // OnTitleTypeClick and reloads that category.
                        if (UIEventListener.Get(temp.gameObject).onClick != null)
                        {
                            UIEventListener.Get(temp.gameObject).onClick(temp.gameObject);
                        }
                    }
                }
            }
        }
    }

    void OnTitleTypeClick(GameObject _obj)
    {
        TitleTypeItem temp = _obj.GetComponent<TitleTypeItem>();
        UIToggle temp_UIToggle = _obj.GetComponent<UIToggle>();

        // After the first opening, a category change re-arms isFrist so the reloaded list selects
        // its first row.
        if (!isFristInto)
        {
            isFrist = true;
            isFristInto = false;
        }

        if (temp != null && temp_UIToggle!= null)
        {
            temp_UIToggle.value = true;
            // Must be set before SortInfo, which loads the list for this type.
            currentTitleType = temp.tileType;
            SortInfo();
            RefreshPage();
        }
    }
}
