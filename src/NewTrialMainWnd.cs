/// <summary>
/// 天界试炼主界面的入口。OpenTrialsWndByType 记下要打开的试炼类型(经验、金币、草)后打开 TRIALS 界面
/// (其界面组件为 TrialFarmMainWnd)，_returnType 为关闭后返回的界面。
/// </summary>
public class NewTrialMainWnd : GUIBase
{
    public static void OpenTrialsWndByType(TrialsOpenType _type, GUIType _returnType = GUIType.NONE)
    {
        GameCenter.trialFarmMng.TrialsOpenType = _type;
        GameCenter.uIMng.SwitchToUI(GUIType.TRIALS, _returnType);
    }
}
