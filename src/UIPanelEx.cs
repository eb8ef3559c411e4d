/// <summary>
/// 界面中用于裁剪并给特效排序(UISortBehavior、UICustomClipBase)的面板。
/// </summary>
public class UIPanelEx : UIPanel
{
}
