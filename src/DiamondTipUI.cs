/*
 * Confirmation panel for spending diamonds, with a toggle to stop the prompt. Refresh shows the
 * cost and rebinds the confirm button to the caller's action, which runs before the panel hides
 * itself. The toggle is reset to off on every enable, and each click on it writes the inverse of
 * its value to the message manager's setting.
 */
using System;
using UnityEngine;

/// <summary>
/// 钻石消耗不再提示控制器脚本
/// </summary>
public class DiamondTipUI:MonoBehaviour
{
    #region field
    public UILabel diamondLabel;              //钻石数
    public UIToggle toggle;                   //toggle开关
    public GameObject sureBtn;
    #endregion

    #region method
    private void Awake()
    {
        if (toggle != null)
        {
            UIEventListener.Get(toggle.gameObject).onClick = SetNoTip;
        }
    }

    private void OnEnable()
    {
        // Reset each time the panel is shown; the stored setting changes only when the toggle is
        // clicked.
        toggle.value = false;
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="diamond"></param>
    public void Refresh(int diamond,Action _callBack)
    {
        diamondLabel.text = diamond.ToString();
        if (sureBtn!= null)
        {
            // Assigned with = so each Refresh replaces the previous action instead of stacking
            // them.
            UIEventListener.Get(sureBtn).onClick = (a) =>
            {
                if (_callBack != null)
                {
                    _callBack.Invoke();
                }
                CloseUI();
            };
        }
    }

    /// <summary>
    /// 点击取消按钮
    /// </summary>
    public void ClickCancel()
    {
        CloseUI();
    }

    /// <summary>
    /// 设置是否还要提示
    /// </summary>
    /// <param name="go"></param>
    public void SetNoTip(GameObject go)
    {
        // Inverted because a checked toggle means no more prompts: checked writes false.
        GameCenter.messageMng.SetIsNeedTipWhenDiamond(!toggle.value);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void CloseUI()
    {
        this.gameObject.SetActive(false);
    }
    #endregion
}
