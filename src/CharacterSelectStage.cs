/// <summary>
/// 选择角色阶段（selectChar 状态里挂上）：打开角色选择界面。
/// </summary>
public class CharacterSelectStage : GameStage
{
    protected void Start()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHOOSE_CHAR);
    }
}
