using UnityEngine;

/// <summary>
/// 天界试炼主界面。OpenTrialsWndByType 记下要打开的试炼类型(经验、金币、草)后打开界面，
/// _returnType 为关闭后返回的界面。
/// </summary>
public class NewTrialMainWnd : GUIBase
{
    public GameObject closeBtn;

    public static void OpenTrialsWndByType(TrialsOpenType _type, GUIType _returnType = GUIType.NONE)
    {
        GameCenter.trialFarmMng.TrialsOpenType = _type;
        GameCenter.uIMng.SwitchToUI(GUIType.TRIALS, _returnType);
    }

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = TryClose;
        }
    }
}
