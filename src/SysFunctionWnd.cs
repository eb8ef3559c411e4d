/*
 * Shows the new-function notice, and SetTipID must come before the click. OnClickOk hides the
 * notice, tells mainPlayerMng the current unlock is done, then looks up the unlock row by tipID to
 * start its guide.
 */
using UnityEngine;

/// <summary>
/// 新功能开启提示：SetTipID 记下开启配置 ID；点击后关闭提示、完成当前开启，有引导的开始引导。
/// </summary>
public class SysFunctionWnd : MonoBehaviour
{
    public GameObject okBtn;
    protected int tipID;

    void Awake()
    {
        if (okBtn != null)
        {
            UIEventListener.Get(okBtn).onClick = OnClickOk;
        }
    }

    public void SetTipID(int _id)
    {
        tipID = _id;
    }

    void OnClickOk(GameObject _go)
    {
        gameObject.SetActive(false);
        GameCenter.mainPlayerMng.FinishCurSysID();
        SysOpenRef sysRef = ConfigMng.Instance.GetSysOpenRef(tipID);
        // A guildId of 0 means there is no guide to start.
        if (sysRef != null && sysRef.guildId != 0)
        {
            GameCenter.newbieGuideMng.CurGuildInstanceID = sysRef.guildId;
        }
    }
}
