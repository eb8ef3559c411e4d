/// <summary>
/// 副本阶段（enterDungeon 状态里挂上）：场景准备好后转到 runDungeon。
/// </summary>
public class DungeonStage : PlayGameStage
{
    protected override void OnEnterSceneSucceed()
    {
        GameCenter.instance.GoRunDungeon();
    }
}
