/*
 * Runs the mall window, which has a row of tab toggles for the mall categories and drives the
 * shared NomalMallWnd list inside it. Opening the window takes two steps. First, SetToggle checks
 * the tab that matches GameCenter.mallMng.CurMallType. Then OpenWndByType reads the toggles back,
 * asks normalWnd to request that category, stores it as the current type and switches to the
 * NORMALMALL sub-window. Clicking any tab repeats only the second step. Closing hides the window
 * and sets GameCenter.mainPlayerMng.mallMng.CurMallType back to EVERYDAYLIMIT.
 */
using UnityEngine;

public class MainMallWnd : GUIBase
{

    /// <summary>
    /// 普通商店
    /// </summary>
    public NomalMallWnd normalWnd;

    public UIToggle[] toggles;

    public GameObject payBtn;
    public GameObject close;

    /// <summary>
    /// 滚动视图
    /// </summary>
    public UIScrollView storeScrollView;

    void Awake()
    {
        mutualExclusion = true;

        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null)
            {
                // Every tab gets the same handler, which is given no index. The handler works out
                // the category from which toggle is on, so the order of the toggles array decides
                // which tab means which category.
                UIEventListener.Get(toggles[i].gameObject).onClick = (go) => { OpenWndByType(); };
            }
        }   

        if (payBtn != null)
        {
            UIEventListener.Get(payBtn).onClick = (go) => { Recharge(); };
        }

        if (close != null) 
        {
            UIEventListener.Get(close).onClick = (go) => 
            {            
                GameCenter.uIMng.HideGUI(GUIType.MALL);
                GameCenter.mainPlayerMng.mallMng.CurMallType = MallType.EVERYDAYLIMIT;
            };
        }

        // Asks for mall data once, when the window is created. The first argument is the same one
        // UpdataMallType sends, but the second is the literal 1 rather than a cast MallType.
        GameCenter.mallMng.C2S_AskRefresh(2007, 1);//请求商城数据
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        SetToggle();
        OpenWndByType();
    }

    /// <summary>
    /// 按键事件
    /// </summary>
    void OpenWndByType()
    {
        // The handler acts only when at least six toggles are assigned. The first toggle that is
        // on, in index order, wins. If no toggle is on, nothing is requested and the sub-window is
        // not switched.
        if (toggles.Length >= 6)
        {
            if (storeScrollView != null)
            {
                // The scroll view is reset before a new category is requested, so the list that
                // arrives is shown from its start.
                storeScrollView.ResetPosition();
            }

            if (toggles[0].value)//每日特惠
            {
                normalWnd.UpdataMallType(MallType.EVERYDAYLIMIT);
                GameCenter.mallMng.CurMallType = MallType.EVERYDAYLIMIT;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
            }
            else if (toggles[1].value)//普通
            {
                normalWnd.UpdataMallType(MallType.COMMON);
                GameCenter.mallMng.CurMallType = MallType.COMMON;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
            }
            else if (toggles[2].value)//外观
            {
                normalWnd.UpdataMallType(MallType.SURFACE);
                GameCenter.mallMng.CurMallType = MallType.SURFACE;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
            }
            else if (toggles[3].value)//强化
            {
                normalWnd.UpdataMallType(MallType.STRENG);
                GameCenter.mallMng.CurMallType = MallType.STRENG;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
            }
            else if (toggles[4].value)//宝石
            {
                normalWnd.UpdataMallType(MallType.GEMS);
                GameCenter.mallMng.CurMallType = MallType.GEMS;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
            }
            else if (toggles[5].value)//抵用券
            {
                normalWnd.UpdataMallType(MallType.HORNORMALL);
                GameCenter.mallMng.CurMallType = MallType.HORNORMALL;
                SwitchToSubWnd(SubGUIType.NORMALMALL);
            }
        }

    }

    void SetToggle()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            // Clears every tab first so that at most one ends up checked. If CurMallType is not
            // one of the six listed cases, all tabs stay off and the OpenWndByType call that
            // follows in OnOpen does nothing.
            toggles[i].Set(false);
        }

        switch (GameCenter.mallMng.CurMallType)
        {
            case MallType.EVERYDAYLIMIT:
                toggles[0].Set(true);
                break;
            case MallType.COMMON:
                toggles[1].Set(true);
                break;
            case MallType.SURFACE:
                toggles[2].Set(true);
                break;
            case MallType.STRENG:
                toggles[3].Set(true);
                break;
            case MallType.GEMS:
                toggles[4].Set(true);
                break;
            case MallType.HORNORMALL:
                toggles[5].Set(true);
                break;
        }
    }

    public void Recharge()
    {
        // Leaves the mall for the recharge window, opened on its RECHARGE sub-page.
        GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
    }

}
