/// <summary>
/// 创建角色阶段（createChar 状态里挂上）：打开创建角色界面，记下界面里当前选中的职业（CurSelectRole）。
/// 离开时 Stop 收起界面。
/// </summary>
public class CharacterCreateStage : GameStage
{
    protected PlayerBaseInfo curSelectRole = null;
    public PlayerBaseInfo CurSelectRole
    {
        get { return curSelectRole; }
        set { curSelectRole = value; }
    }

    protected void Start()
    {
        // Switches to the creation UI; Stop hides the same GUI type again.
        GameCenter.uIMng.SwitchToUI(GUIType.CREATE_CHAR);
    }

    public void Stop()
    {
        // The selection is cleared on leaving, so a later visit starts with no role chosen.
        curSelectRole = null;
        GameCenter.uIMng.HideGUI(GUIType.CREATE_CHAR);
    }
}
