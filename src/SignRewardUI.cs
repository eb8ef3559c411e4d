/*
 * One cumulative sign-in reward box. SetInfo uses the daily-sign manager to decide whether the box
 * is claimable or already claimed and toggles the markers to match. A click hands the config and
 * that claimable flag to the callback given in SetInfo.
 */
using UnityEngine;

/// <summary>
/// 每日签到累计奖励宝箱：显示所需天数，可领取时显示红点，已领取显示已领；点击把配置和能否领取交给回调。
/// </summary>
public class SignRewardUI : MonoBehaviour
{
    public UILabel dayLab;
    public GameObject canGetObj;
    public GameObject haveGetObj;
    protected SignsRewardsRef refData;
    protected bool canGet;
    protected System.Action<SignsRewardsRef, bool> onClick;

    public void SetInfo(SignsRewardsRef _ref, System.Action<SignsRewardsRef, bool> _callback)
    {
        refData = _ref;
        onClick = _callback;
        // 已签天数：今天已签才算上今天
        int signed = GameCenter.newDailySignMng.CurDayState == 1 ? GameCenter.newDailySignMng.CurSignDay : GameCenter.newDailySignMng.CurSignDay - 1;
        bool haveGet = GameCenter.newDailySignMng.HaveGetRewardList.Contains(_ref.id);
        // For example, CurSignDay 5 with today unsigned counts 4 days, so a requirement of 5 is
        // not met yet.
        canGet = !haveGet && signed >= _ref.signRequire;
        if (dayLab != null) dayLab.text = _ref.signDay;
        if (canGetObj != null) canGetObj.SetActive(canGet);
        if (haveGetObj != null) haveGetObj.SetActive(haveGet);
    }

    void OnClick()
    {
        if (onClick != null && refData != null)
        {
            onClick(refData, canGet);
        }
    }
}
