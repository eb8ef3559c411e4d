/// <summary>
/// 技能释放界面(GUIType.SKILLRELEASE)：任务追踪(PathFindUtility.TraceToAction)等处与主界面、任务栏、小地图一起打开。
/// </summary>
public class SkillReleaseWnd : GUIBase
{
}
