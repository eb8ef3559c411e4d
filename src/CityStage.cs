/// <summary>
/// 城镇阶段（enterCity 状态里挂上）：场景准备好后转到 runCity。
/// </summary>
public class CityStage : PlayGameStage
{
    protected override void OnEnterSceneSucceed()
    {
        GameCenter.instance.GoRunCity();
    }
}
