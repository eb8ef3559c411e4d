/*
 * Shows the task path-finding shoe button along with the count of the item a flight consumes.
 * While events are bound, it refreshes whenever the fly-shoe manager reports that its current fly
 * type changed. Clicking the shoe asks the manager to attempt the flight.
 */
using UnityEngine;

public class TaskPathFind : GUIBase
{
    public GameObject maicShoes;      //麦琪鞋子导航
    public UILabel num;             //导航消耗数量
    public GameObject vipAlert;

    void Awake()
    {
        if (maicShoes != null)
        {
            UIEventListener.Get(maicShoes.gameObject).onClick = MaicShoes;
        }
    }

    #region Override Function
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.flyShoesMng.OnCurFlyTypeUpdate += Refresh;
        }
        else
        {
            GameCenter.flyShoesMng.OnCurFlyTypeUpdate -= Refresh;
        }
    }
    #endregion

    #region Button Event
    public void MaicShoes(GameObject obj)
    {
        GameCenter.flyShoesMng.TryFly();
    }
    #endregion

    #region UpdateUI

    // 刷新UI
    public void Refresh()
    {
        ShowShoes(GameCenter.flyShoesMng.CurShowShoe);
        // ShowCost receives !NeedCost, so the count label appears when NeedCost is false and
        // vipAlert appears when it is true.
        ShowCost(!GameCenter.flyShoesMng.NeedCost);
        num.text = GameCenter.flyShoesMng.CurHasCostItemCount.ToString();
    }

    /// <summary>
    /// 刷新麦琪鞋子按钮的显示或隐藏
    /// </summary>
    public void ShowShoes(bool _show)
    {
        if (maicShoes != null)
        {
            maicShoes.SetActive(_show);
        }
    }

    /// <summary>
    /// 刷新消耗显示的显示或隐藏
    /// </summary>
    public void ShowCost(bool _show)
    {
        if (num != null)
        {
            num.gameObject.SetActive(_show);
        }

        if (vipAlert != null)
        {
            vipAlert.gameObject.SetActive(!_show);
        }
    }

    #endregion
}
