/// <summary>
/// 资源更新阶段（updateAsset 状态里挂上）：检查有没有要更新的资源。平台包要等 SDK 回调 OnMd5UrlInited
/// （每次进入这个状态都会重置）后才能检查。没有要更新的资源，就进入 initConfig。
/// </summary>
public class UpdateAssetStage : GameStage
{
    protected void Update()
    {
        if (GameCenter.instance.isPlatform && !GameCenter.instance.HasMd5UrlInited)
        {
            return;
        }
        GameCenter.instance.GoInitConfig();
    }
}
